/*
 * A generic base for features whose value comes from a set of struct values. It holds the current
 * Value as field 4 and the allowed Range, which is serialized as RangeList, field 5.
 * ZoomControlFeature is the subtype registered here, under include tag 13.
 */
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;
using Norlebex.MobileApps.FittingSerialization.Data.Utility;

namespace Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal
{
    [ProtoContract]
    [ProtoInclude(13, typeof(ZoomControlFeature))]
    internal abstract class HiEnumFeature<T> : HiFeature, IHiEnumFeature<T> where T : struct
    {
        protected HiEnumFeature()
        {
        }

        protected HiEnumFeature(HiFeatureConstraints hiFeatureConstraints, T value, IEnumerable<T> range)
            : base(hiFeatureConstraints)
        {
            // The value goes through Guard.EnumIsDefined, so T is used as an enum even though the
            // constraint only asks for a struct.
            Value = Guard.EnumIsDefined(value, "value");
            Range = Guard.ArgumentNotNull(range, "range");
        }

        [ProtoMember(4)]
        public T Value { get; set; }

        /// <summary>
        /// Range itself is not a protobuf member. Its getter returns RangeList directly, and its
        /// setter copies the given sequence into a new list, so later changes to the caller's
        /// collection do not show up here.
        /// </summary>
        public IEnumerable<T> Range
        {
            get { return RangeList; }
            set { RangeList = value.ToList(); }
        }

        [ProtoMember(5)]
        internal IList<T> RangeList { get; set; }
    }
}
