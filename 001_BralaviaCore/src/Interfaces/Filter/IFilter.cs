namespace Bralavia.Core.Interfaces.Filter
{
    /// <summary>
    /// Marks the filter part of a criteria; each query defines its own fields.
    /// </summary>
    public interface IFilter
    {
    }
}
