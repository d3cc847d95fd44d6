/*
 * Carries an optional limit, nullable so that it can stay unset.
 */
using Bralavia.Core.Interfaces.Filter;

namespace Bralavia.Core.Entities.Filter
{
    public class Option : IOption
    {
        public int? Limit { get; set; }
    }
}
