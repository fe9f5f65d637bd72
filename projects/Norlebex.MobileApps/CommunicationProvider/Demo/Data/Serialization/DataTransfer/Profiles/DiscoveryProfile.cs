/*
 * Data-contract DTO for a demo discovery profile: whether it is the default, a description and the
 * devices it reports. Implementing ISerializableDemoData lets DemoDataSerializer read and write
 * it. The root contract name is DemoDiscoveryProfile, not the class name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Communication;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Profiles
{
    [DataContract(Name = "DemoDiscoveryProfile")]
    public sealed class DiscoveryProfile : IDiscoveryProfile, ISerializableDemoData
    {
        private DiscoveryProfile()
        {
        }

        [DataMember(IsRequired = true, Order = 0)]
        public bool IsDefault { get; private set; }

        [DataMember(IsRequired = true, Order = 1)]
        public string Description { get; private set; }

        public IEnumerable<IDeviceDescription> DiscoveredDeviceDescriptions
        {
            // Hands out the deserialized List<DeviceDescription> as
            // IEnumerable<IDeviceDescription> through interface covariance.
            get { return DiscoveredDeviceDescriptionsSerializedProperty; }
        }

        /// <summary>
        /// Stored in the XML under DiscoveredDevices, a different name from either property.
        /// </summary>
        [DataMember(Name="DiscoveredDevices", IsRequired = true, Order = 2)]
        public List<DeviceDescription> DiscoveredDeviceDescriptionsSerializedProperty { get; private set; }
  }
}
