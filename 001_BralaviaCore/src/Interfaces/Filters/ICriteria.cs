/*
 * Pairs a filter with an option object, each constrained to IFilter and IOption.
 */
using Bralavia.Core.Interfaces.Filter;

namespace Bralavia.Core.Interfaces.Filters
{
    public interface ICriteria<TFilter, TOption> where TFilter : IFilter where TOption : IOption
    {
        TFilter Filter { get; set; }
        TOption Option { get; set; }
    }
}
