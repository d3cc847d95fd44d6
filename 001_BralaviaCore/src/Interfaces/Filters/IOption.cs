/*
 * Carries an optional Limit, nullable so it can be left unset.
 */
namespace Bralavia.Core.Interfaces.Filters
{
    public interface IOption
    {
        int? Limit { get; set; }
    }
}
