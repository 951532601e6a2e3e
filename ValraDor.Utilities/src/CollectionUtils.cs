using System.Collections;

namespace ValraDor.Utilities
{
    public static class CollectionUtils
    {
        /// <summary>True for a null list or a list without items.</summary>
        public static bool IsNullOrEmptyIList(this IList list) => list == null || list.Count == 0;
    }
}
