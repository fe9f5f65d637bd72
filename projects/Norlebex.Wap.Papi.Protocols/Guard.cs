using System;
using System.Collections.Generic;

namespace Norlebex.Wap.Papi
{
    /// <summary>
    /// Defines helpful extension methods for argument checks (guards).
    /// </summary>
    internal static class Guard
    {
        /// <summary>
        /// Checks the passed <paramref name="instance"/> against <c>null</c>.
        /// </summary>
        /// <typeparam name="T">Type of the argument.</typeparam>
        /// <param name="instance">Instance to validate.</param>
        /// <param name="argumentName">Name of the arguement.</param>
        /// <returns>Returns <paramref name="instance"/> if the guard passed.</returns>
        public static T ArgumentNotNull<T>(this T instance, string argumentName) where T : class
        {
            if (instance == null)
            {
                throw new ArgumentNullException(argumentName);
            }
            // Returning the instance lets callers check and assign in one expression, as the
            // protocol controller constructor does.
            return instance;
        }

        /// <summary>Validates offset and length. <c>length</c> is implicitly specified by <c>this</c>.</summary>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when error occurs.</exception>
        public static void ArgumentValidRange<T>(this IList<T> array, int offset, int length)
        {
            ArgumentNotNull(array, nameof(array));

            var countInList = array.Count;
            // Offset 0 is always accepted, so an empty list passes with offset 0 and length 0. Any
            // other offset must index an existing element.
            if (offset < 0 || ((offset != 0) && (offset >= countInList)))
            {
                throw new ArgumentOutOfRangeException(nameof(offset));
            }
            // The range may end exactly at Count. With Count 10, offset 4 and length 6 pass, while
            // length 7 throws.
            if (length < 0 || (offset + length > countInList))
            {
                throw new ArgumentOutOfRangeException(nameof(length));
            }
        }
    }
}
