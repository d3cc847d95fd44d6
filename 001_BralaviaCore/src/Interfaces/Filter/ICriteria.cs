namespace Bralavia.Core.Interfaces.Filter
{
    /// <summary>
    /// Pairs a filter with its options so queries take one criteria object.
    /// </summary>
    public interface ICriteria<TOne, TTwo>
         where TOne : IFilter
         where TTwo : IOption
    {
        TOne Filter { get; set; }
        TTwo Option { get; set; }
    }
}
