/*
 * Data-contract DTO for one discovered device. DataContractSerializer fills it through the private
 * setters without running a constructor. DeviceName must appear in the XML, while IsDefault may be
 * left out and then stays false.
 */
using System.Runtime.Serialization;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Communication
{
    [DataContract]
    public sealed class DeviceDescription : IDeviceDescription
    {
        private DeviceDescription()
        {
        }

        [DataMember(IsRequired = true, Order = 0)]
        public string DeviceName { get; private set; }

        [DataMember(IsRequired = false, Order = 1)]
        public bool IsDefault { get; private set; }
    }
}
