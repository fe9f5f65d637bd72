/*
 * Data-contract DTO for a mute feature, one of the subclasses HiFeature registers as a known type.
 * CanMicBeMuted must be present in the XML and is set only by the serializer.
 */
using System.Runtime.Serialization;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Fitting.HiFeatures
{
    [DataContract]
    public sealed class MuteFeature : HiFeature, IMuteFeature
    {
        private MuteFeature()
        {
        }

        [DataMember(IsRequired = true, Order = 0)]
        public bool CanMicBeMuted { get; private set; }
    }
}
