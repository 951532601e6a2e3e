using System;
using System.Collections.Generic;

namespace ValraDor.CollectionExtensions
{
    public static class FormsCollectionExtensions
    {
        /// <summary>
        /// Runs the action on each item in order; an empty sequence does nothing.
        /// </summary>
        public static void ForEachExt<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }
    }
}
