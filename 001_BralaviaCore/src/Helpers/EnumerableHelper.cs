using System;
using System.Collections.Generic;

namespace Bralavia.Core.Helpers
{
    /// <summary>
    /// Runs an action on each item of a sequence, such as the pairs of a dictionary.
    /// </summary>
    public static class EnumerableHelper
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }
    }
}
