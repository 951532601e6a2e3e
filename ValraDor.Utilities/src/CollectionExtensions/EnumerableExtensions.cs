using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ValraDor.CollectionExtensions
{
    public static class EnumerableExtensions
    {
        /// <summary>True for a list that holds at least one item; false for null.</summary>
        public static bool IsNotNullOrEmptyIList(this IList list) => !Utilities.CollectionUtils.IsNullOrEmptyIList(list);

        /// <summary>True for a sequence that holds at least one item; false for null.</summary>
        public static bool IsNotEmpty<T>(this IEnumerable<T> items) => items != null && items.Any();

        /// <summary>True for null or a sequence without items.</summary>
        public static bool IsEmpty<T>(this IEnumerable<T> items) => !items.IsNotEmpty();
    }
}
