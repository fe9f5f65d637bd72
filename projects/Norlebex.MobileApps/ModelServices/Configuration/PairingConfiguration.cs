/*
 * Supplies a fixed pairing setting: the accessory discovery timeout is always 90 seconds, held in
 * a readonly field and exposed through the IPairingConfiguration interface.
 */
namespace Norlebex.MobileApps.ModelServices.Configuration
{
    using System;

    #region Usings



    #endregion

    #region Class

    public sealed class PairingConfiguration : IPairingConfiguration
    {
        #region Fields

        private readonly TimeSpan _accessoryDiscoveryTimeout = TimeSpan.FromSeconds(90);

        #endregion

        #region Constructors

        #endregion

        #region Properties

        public TimeSpan AccessoryDiscoveryTimeout
        {
            get { return _accessoryDiscoveryTimeout; }
        }

        #endregion
    }

    #endregion
}
