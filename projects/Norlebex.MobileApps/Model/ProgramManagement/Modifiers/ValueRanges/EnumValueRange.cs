/*
 * Holds a fixed set of allowed struct values, a default chosen from that set, and a mutable
 * current value. The value-taking constructor checks that the set is non-null and non-empty and
 * that it contains the default. It then marks the range valid and starts the current value at the
 * default. The parameterless constructor produces an invalid range with no values, whose default
 * and current value are default(T). A shared instance of that invalid range is exposed as
 * NullInstance. ResetState returns the current value to the default.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges
{
    public sealed class EnumValueRange<T> : IEnumValueRange<T> where T : struct
    {
        private readonly Boolean _isValid;
        private readonly IEnumerable<T> _range;
        private readonly T _defaultValue;

        private T _currentValue;

        private static readonly EnumValueRange<T> NullInstanceBackingValue;

        static EnumValueRange()
        {
            NullInstanceBackingValue = new EnumValueRange<T>();
        }
        
        public EnumValueRange()
        {
            _isValid = false;
            _range = Enumerable.Empty<T>();
            _defaultValue = default(T);
            CurrentValue = default(T);
        }

        /// <summary>
        /// Both checks run before any field is set, so a failing range throws
        /// InvalidOperationException and no object is produced. The enumerable is stored as given
        /// and enumerated again by each check.
        /// </summary>
        public EnumValueRange(IEnumerable<T> range, T defaultValue)
        {
            EnsureValidRange(range);
            EnsureDefaultIsInRange(range, defaultValue);

            _isValid = true;
            _range = range;
            _defaultValue = defaultValue;
            CurrentValue = defaultValue;
        }

        public Boolean IsValid => _isValid;

        public IEnumerable<T> Range => _range;

        public T DefaultValue => _defaultValue;

        /// <summary>
        /// The setter accepts any T, so CurrentValue is not checked against Range.
        /// </summary>
        public T CurrentValue
        {
            get { return _currentValue; }
            set { _currentValue = value; }
        }

        public void ResetState()
        {
            CurrentValue = DefaultValue;
        }
        
        public static EnumValueRange<T> NullInstance => NullInstanceBackingValue;

        private static void EnsureValidRange(IEnumerable<T> range)
        {
            // A null range and an empty range fail the same way.
            if (range == null || !range.Any())
            {
                throw new InvalidOperationException("Range cannot be empty.");
            }
        }

        private static void EnsureDefaultIsInRange(IEnumerable<T> range, T defaultValue)
        {
            // Membership uses the default equality comparer for T.
            if (!range.Contains(defaultValue))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid default value {0}.  The default was not contained within the range {1}", defaultValue, range));
            }
        }
    }
}
