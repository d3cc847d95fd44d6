/*
 * Windows console control codes delivered to a registered handler routine, using the numeric
 * values Windows sends.
 */
namespace Bralavia.Core.Services.Enums
{
    /// <summary>
    /// Control Types
    /// </summary>
    public enum CtrlType
    {
        CTRL_C_EVENT = 0,
        CTRL_BREAK_EVENT = 1,
        CTRL_CLOSE_EVENT = 2,
        CTRL_LOGOFF_EVENT = 5,
        CTRL_SHUTDOWN_EVENT = 6
    }
}
