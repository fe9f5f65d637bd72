using System;
using System.Globalization;

namespace Norlebex.MobileApps.FittingSerialization.Data.Utility
{
    /// <summary>
    /// Convenience class to reduce standard null and enum checks from polluting other code.
    /// </summary>
    internal static class Guard
    {
        /// <summary>
        /// Use in a chained manner before anything sets the value to guard against a null.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        internal static T ArgumentNotNull<T>(this T argumentValue, string argumentName)
            where T: class
        {
            // For a value type T this check never throws; the class constraint rules that out.
            if (argumentValue == null)
            {
                throw new ArgumentNullException(argumentName);
            }

            return argumentValue;
        }

        /// <summary>
        /// Validates that if any passed value is outside of its defined range it will throw a well defined exception.
        /// </summary>
        internal static TEnum EnumIsDefined<TEnum>(this TEnum enumValue, string enumName)
            where TEnum: struct
        {
            // The struct constraint lets any value type through at compile time, so whether it is
            // an enum is checked at run time.
            if (!typeof (TEnum).IsEnum)
            {
                throw new ArgumentException(
                    string.Format(CultureInfo.InvariantCulture, "Invalid use of EnumIsDefined method, argument must be an Enum.  Argument is {0}.", enumName));
            }

            // For flags enums, Enum.IsDefined rejects combined values that are not named members
            // themselves.
            if (!Enum.IsDefined(typeof (TEnum), enumValue))
            {
                throw new ArgumentOutOfRangeException(
                    string.Format(CultureInfo.InvariantCulture, "The value {0} is not a valid value for the enum type {1}.  Argument is {2}.", enumValue, typeof (TEnum), enumName), innerException: null);
            }

            return enumValue;
        }
    }
}
