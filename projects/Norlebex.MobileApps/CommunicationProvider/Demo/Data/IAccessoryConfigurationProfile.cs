/*
 * Wraps an accessory configuration description as a demo profile that inherits the default flag
 * and description text from ISerializableDemoData.
 */
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data
{
   public interface IAccessoryConfigurationProfile : ISerializableDemoData
   {
      #region Properties

      IAccessoryConfigurationDescription AccessoryConfigurationDescription { get; }

      #endregion
   }
}
