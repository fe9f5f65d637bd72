/*
 * Exposes the four kinds of demo profiles, namely fitting, discovery, accessory configuration and
 * stream, each as a sequence a consumer can choose from.
 */
using System.Collections.Generic;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data
{
   public interface IDemoDataProvider
   {
      #region Properties

      IEnumerable<IFittingDescriptionProfile> FittingDescriptionProfiles { get; }

      IEnumerable<IDiscoveryProfile> DiscoveryProfiles { get; }

      IEnumerable<IAccessoryConfigurationProfile> AccessoryConfigurationProfiles { get; }

      IEnumerable<IStreamProfile> StreamProfiles { get; }

      #endregion
   }
}
