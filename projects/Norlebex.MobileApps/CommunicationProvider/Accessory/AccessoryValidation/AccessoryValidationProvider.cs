namespace Norlebex.MobileApps.CommunicationProvider.Accessory.AccessoryValidation
{
    #region Namespace

    using System.Collections.Generic;
    using System.Linq;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting;
    using Norlebex.MobileApps.CommunicationProvider.Fitting;
    using Norlebex.MobileApps.Model.Common;

    #endregion

    /// <summary>
    /// This class represents the functionality to validate accessories.
    /// </summary>
    public sealed class AccessoryValidationProvider : IAccessoryValidationProvider
    {
        #region Fields

        /// <summary>
        /// Contains the list of the supported private labels.
        /// </summary>
        private static readonly IEnumerable<PrivateLabel> SupportedPrivateLabel = new List<PrivateLabel>
                                                                                      {
                                                                                          PrivateLabel.Elroto, 
                                                                                          PrivateLabel.Alreza
                                                                                      };

        #endregion

        #region Methods

        /// <summary>
        /// Checks whether the accessory is supported.
        /// </summary>
        /// <param name="rcAppBlobContainer">
        /// The blob container (Contains the fitting configuration).
        /// </param>
        /// <returns>
        /// True if the accessory is supported otherwise false.
        /// </returns>
        public bool IsAccessorySupported(RcAppBlobContainer rcAppBlobContainer)
        {
            // Null configuration entries are skipped, so they neither block nor grant support. All
            // returns true for an empty sequence, so a fitting with no devices, or only null
            // entries, counts as supported. A device whose label is not Elroto or Alreza makes
            // the result false. A null container or a null configuration collection throws rather
            // than returning false.
            return rcAppBlobContainer.HiFittingConfigurations.Where(c => c != null).All(c => SupportedPrivateLabel.Contains(c.PrivateLabel));
        }

        #endregion
    }
}
