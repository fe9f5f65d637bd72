/*
 * Base for features whose setting is one member of an enum T. It holds the current value, checked
 * with Guard.ArgumentIsDefined, and the sequence of allowed values, checked only against null.
 * Value is not tested against Range here.
 */
using System;
using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures
{
    public abstract class HiEnumFeature<T> : HiFeature, IHiEnumFeature<T> where T : struct
    {
        private readonly T _value;
        private readonly IEnumerable<T> _range;

        protected HiEnumFeature(HiFeatureConstraints hiFeatureConstraints, T value, IEnumerable<T> range) : base(hiFeatureConstraints)
        {
            _value = Guard.ArgumentIsDefined(value, "value");
            _range = Guard.ArgumentNotNull(range, "range");
        }

        public T Value
        {
            get { return _value; }
        }

        public IEnumerable<T> Range
        {
            get { return _range; }
        }
    }
}
