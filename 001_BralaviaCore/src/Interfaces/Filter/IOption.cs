/*
 * Carries an optional result limit; a null Limit leaves it unset.
 */
namespace Bralavia.Core.Interfaces.Filter
{
    public interface IOption
    {
        int? Limit { get; set; }
    }
}
