/*
 * Pairs an optional filter with optional options; each constructor sets only what it receives and
 * leaves the other null.
 */
using Bralavia.Core.Interfaces.Filter;

namespace Bralavia.Core.Entities.Filter
{
    public class Criteria: ICriteria<IFilter, IOption>
    {
        public IFilter Filter { get; set; }

        public IOption Option { get; set; }

        public Criteria()
        {
            
        }

        public Criteria(IFilter filter)
        {
            Filter = filter;
        }

        public Criteria(IOption option)
        {
            Option = option;
        }

        /// <summary>
        /// Neither argument is checked, so either may be null.
        /// </summary>
        public Criteria(IFilter filter,IOption option):this(filter)
        {
            Option = option;
        }
    }
}
