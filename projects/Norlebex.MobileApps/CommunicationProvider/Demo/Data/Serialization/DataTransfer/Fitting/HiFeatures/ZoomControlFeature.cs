/*
 * Data-contract DTO for a zoom control feature: the current ZoomPosition plus the positions it may
 * take. The range is serialized as a concrete list under the element name Range and exposed as a
 * sequence that is never null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Fitting.HiFeatures
{
    [DataContract]
    public sealed class ZoomControlFeature : HiFeature, IZoomControlFeature
    {
        private ZoomControlFeature()
        {
        }

        [DataMember(IsRequired = true, Order = 0)]
        public ZoomPosition Value { get; private set; }

        public IEnumerable<ZoomPosition> Range 
        {
            // An empty sequence stands in for a null list, so enumerating Range never throws.
            get { return RangeSerializedProperty ?? Enumerable.Empty<ZoomPosition>(); }
        }

        /// <summary>
        /// Named "Range" in the XML so the payload matches the public property, while the
        /// serializer fills this concrete list.
        /// </summary>
        [DataMember(Name="Range", IsRequired = true, Order = 1)]
        public List<ZoomPosition> RangeSerializedProperty { get; private set; }
    }
}
