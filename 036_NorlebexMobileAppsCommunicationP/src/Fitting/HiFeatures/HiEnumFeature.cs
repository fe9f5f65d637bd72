using System.Collections.Generic;

using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures
{
    /// <summary>
    /// Abstract class for List based Hi-Features
    /// </summary>
    /// <typeparam name="T">Type of Hi-Value (like Microphone Direction)</typeparam>
    public abstract class HiEnumFeature<T> : HiFeature, IHiEnumFeature<T> where T : struct
    {
        /// <summary>
        /// Field that stores the value of <see cref="Value"/> property.
        /// </summary>
        private readonly T _value;

        /// <summary>
        /// Field that stores the value of <see cref="Range"/> property.
        /// </summary>
        private readonly IEnumerable<T> _range;

        /// <summary>
        /// Initializes a new instance of the <see cref="HiEnumFeature{T}"/> class.
        /// </summary>
        /// <param name="hiFeatureConstraints">The HiFeatureConstraints instance.</param>
        /// <param name="value">The feature state</param>
        /// <param name="range">The supported feature values</param>
        protected HiEnumFeature(HiFeatureConstraints hiFeatureConstraints, T value, IEnumerable<T> range)
            : base(hiFeatureConstraints)
        {
            // Only defined values of T are accepted as the selected value.
            _value = value.ArgumentIsDefined("value");
            // Range must not be null but may be empty. The constructor does not check that Value
            // is contained in Range.
            _range = range.ArgumentNotNull("range");
        }

        /// <summary>
        /// Gets the selected value.
        /// </summary>
        public T Value { get { return _value; } }

        /// <summary>
        /// Gets the range of available, selectable values.
        /// </summary>
        public IEnumerable<T> Range { get { return _range; } }
    }
}
