/*
 * A demo profile pairing one device description with a stream query description, plus the default
 * flag and description text from ISerializableDemoData.
 */
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Stream;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data
{
   public interface IStreamProfile : ISerializableDemoData
   {
      #region Properties

      IDeviceDescription DeviceData { get; }

      IStreamQueryDescription StreamQueryDescription { get; }

      #endregion
   }
}
