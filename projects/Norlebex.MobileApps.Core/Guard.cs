using System;
using System.Diagnostics;
using System.Globalization;

namespace Norlebex.MobileApps.Core
{
    /// <summary>
    ///     Provides guard clauses for checking method arguments and class instances.
    /// </summary>
    public static class Guard
    {
        /// <summary>
        ///     Ensures the object is not null.
        /// </summary>
        /// <typeparam name="T">The type of the object.</typeparam>
        /// <param name="this">The object to check for null.</param>
        /// <param name="argumentName">The name of the object to show in the <see cref="ArgumentNullException" />.</param>
        /// <returns>The original object.</returns>
        /// <exception cref="ArgumentNullException">If the specified object was null.</exception>
        [DebuggerStepThrough]
        public static T ArgumentNotNull<T>(this T @this, string argumentName) where T : class
        {
            // Only reference types are accepted, so this comparison never boxes and a null value
            // always reaches the throw.
            if (@this == null)
            {
                throw new ArgumentNullException(argumentName);
            }

            // The argument is returned so the check can be chained inline in an assignment, as in
            // field = value.ArgumentNotNull("value").
            return @this;
        }

        /// <summary>
        ///     Throws an <see cref="ArgumentException" /> if the given string argument is null or empty.
        /// </summary>
        /// <param name="argumentValue">The argument value.</param>
        /// <param name="argumentName">Name of the argument.</param>
        /// <returns>If it passes the check then returns the argument value</returns>
        [DebuggerStepThrough]
        public static string ArgumentNotNullOrEmpty(this string argumentValue, string argumentName)
        {
            // A null string gets ArgumentNullException here, so the ArgumentException below only
            // ever reports the empty string.
            ArgumentNotNull(argumentValue, argumentName);

            if (string.IsNullOrEmpty(argumentValue))
            {
                throw new ArgumentException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "The provided string argument {0} must not be Null or Empty.",
                        argumentName),
                    argumentName);
            }

            return argumentValue;
        }

        /// <summary>
        ///     Checks whether a given offset / count pair is within valid bounds for an array.
        /// </summary>
        [DebuggerStepThrough]
        public static void ArgumentIncludesRange(this Array @this, int offset, int count)
        {
            // A null array fails as an AssertionException, not an ArgumentNullException, because
            // this is treated as a caller bug rather than bad input.
            Assert(@this != null);
            // An offset equal to Length is allowed, so an empty range at the very end passes; for
            // a 10-element array, offset 10 with count 0 is valid.
            if (offset < 0 || offset > @this.Length)
            {
                throw new ArgumentOutOfRangeException("offset");
            }

            // Writing Length - offset instead of offset + count avoids int overflow; offset is
            // already known to be within 0..Length here.
            if ((count < 0) || (count > @this.Length - offset))
            {
                throw new ArgumentOutOfRangeException("count");
            }
        }

        /// <summary>
        ///     Ensures that an enum has a valid value.
        /// </summary>
        /// <typeparam name="T">The Enum type.</typeparam>
        /// <param name="this">The Enum to check.</param>
        /// <param name="argumentName">Name of the argument.</param>
        /// <returns>The original Enum.</returns>
        /// <exception cref="ArgumentException">If the enum has an undefined value.</exception>
        [DebuggerStepThrough]
        public static T ArgumentIsDefined<T>(this T @this, string argumentName) where T : struct
        {
            // IsDefined checks exact declared values only, so a combination of [Flags] members
            // that is not itself declared will throw. Because T is only constrained to struct, a
            // non-enum type makes IsDefined throw ArgumentException before this check.
            if (!Enum.IsDefined(@this.GetType(), @this))
            {
                throw new ArgumentException("Undefined enum value", argumentName);
            }

            return @this;
        }

        /// <summary>
        ///     Evaluates a condition and throws an exception if the condition is <c>false</c>.
        /// </summary>
        /// <param name="condition">The condition to evaluate.</param>
        [DebuggerStepThrough]
        public static void Assert(bool condition)
        {
            if (!condition)
            {
                throw new AssertionException();
            }
        }

        /// <summary>
        ///     Evaluates a condition and throws an exception if the objects are not equal.
        /// </summary>
        /// <param name="a">The first object.</param>
        /// <param name="b">The second object.</param>
        [DebuggerStepThrough]
        public static void AssertEquals(object a, object b)
        {
            // The static object.Equals is used, so two nulls count as equal and a null on either
            // side does not throw.
            Assert(Equals(a, b));
        }

        /// <summary>
        ///     Evaluates a condition and throws an exception if the object is not <c>null</c>.
        /// </summary>
        /// <param name="target">The object to check for null.</param>
        [DebuggerStepThrough]
        public static void AssertNull<T>(T target) where T : class
        {
            Assert(target == null);
        }

        /// <summary>
        ///     Evaluates a condition and throws an exception if the object is <c>null</c>.
        /// </summary>
        /// <param name="target">The object to check for null.</param>
        [DebuggerStepThrough]
        public static void AssertNotNull<T>(T target) where T : class
        {
            Assert(target != null);
        }
    }
}
