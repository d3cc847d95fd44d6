using Bralavia.Core.Interfaces.Filter;

namespace Bralavia.Core.Interfaces.Filters
{
    /// <summary>
    /// Pairs a filter with its option, such as a limit.
    /// </summary>
    public interface ICriteria<TOne, TTwo> where TOne : IFilter where TTwo : IOption
    {
        TOne Filter { get; set; }
        TTwo Option { get; set; }
    }
}
