/*
 * Pairs a filter with an option object; both are settable and each is constrained to its own
 * interface.
 */
namespace Bralavia.Core.Interfaces.Filter
{
    public interface ICriteria<TFilter, TOption>
         where TFilter : IFilter
         where TOption : IOption
    {
        TFilter Filter { get; set; }
        TOption Option { get; set; }
    }
}
