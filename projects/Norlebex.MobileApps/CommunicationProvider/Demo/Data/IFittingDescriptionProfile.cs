/*
 * A demo profile pairing one device description with its fitting description.
 * FittingDescriptionProfile implements it by returning its concrete serialized members through
 * these interface-typed properties.
 */
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data
{
   public interface IFittingDescriptionProfile : ISerializableDemoData
   {
      #region Properties

      IDeviceDescription DeviceData { get; }

      IFittingDescription FittingDescription { get; }

      #endregion
   }
}
