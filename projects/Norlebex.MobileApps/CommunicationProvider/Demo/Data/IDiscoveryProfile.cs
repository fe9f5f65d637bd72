/*
 * A demo profile listing discovered device descriptions, alongside the default flag and
 * description text inherited from ISerializableDemoData.
 */
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer;
using System.Collections.Generic;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data
{
   public interface IDiscoveryProfile : ISerializableDemoData
   {
      #region Properties

      IEnumerable<IDeviceDescription> DiscoveredDeviceDescriptions { get; }

      #endregion
   }
}
