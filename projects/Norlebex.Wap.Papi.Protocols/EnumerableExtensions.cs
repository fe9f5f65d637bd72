using System;
using System.Collections.Generic;

namespace Norlebex.Wap.Papi
{
    /// <summary>
    /// Defines helpful extension methods for <see cref="IEnumerable{T}"/> methods.
    /// </summary>
    internal static class EnumerableExtensions
    {
        /// <summary>
        /// Gets the index of a certain item in an enumerable.
        /// </summary>
        /// <typeparam name="T">Type of items in enumerable.</typeparam>
        /// <param name="list">Enumerable/list.</param>
        /// <param name="value">Value to search for.</param>
        /// <returns>Index or -1 if not found.</returns>
        public static int IndexOf<T>(this IEnumerable<T> list, T value)
        {
            Guard.ArgumentNotNull(list, nameof(list));
            int idx = 0;
            // The default comparer handles null items and a null value, and uses IEquatable<T>
            // when T implements it.
            var comparer = EqualityComparer<T>.Default;
            foreach (T t in list)
            {
                if (comparer.Equals(t, value))
                {
                    return idx;
                }
                // The index counts items in enumeration order and the first match wins. For
                // example, searching 7 in {3, 7, 7} returns 1.
                idx++;
            }
            return -1;
        }
    }
}
