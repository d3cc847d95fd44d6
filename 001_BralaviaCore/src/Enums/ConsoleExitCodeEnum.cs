/*
 * Negative console exit codes: -1 for an invalid execution token, -2 when deployment cannot go
 * ahead.
 */
namespace Bralavia.Core.Enums
{
    public enum ConsoleExitCodeEnum
    {
        TOKEN_EXECUTION_INVALID = -1,
        CAN_NOT_DEPLOY = -2
    }
}
