/*
 * Declares an empty class with no members of its own.
 */
namespace Bralavia.Core.UseCases.Dtos
{
    public class OutputDto
    {
    }
}
