/*
 * Exposes pairing settings through IPairingConfiguration; the discovery timeout is fixed when the
 * object is created and can only be read.
 */
using System;
using System.Threading;


namespace Norlebex.MobileApps.ModelServices.Configuration
{
    public sealed class PairingConfiguration : IPairingConfiguration
    {
        #region Constructors

        public PairingConfiguration()
        {
        }

        #endregion


        #region Fields

        /// <summary>
        /// Timeout.InfiniteTimeSpan is minus one millisecond, which .NET wait APIs treat as no time
        /// limit.
        /// </summary>
        private readonly TimeSpan _accessoryDiscoveryTimeout = Timeout.InfiniteTimeSpan;

        #endregion


        #region Properties

        public TimeSpan AccessoryDiscoveryTimeout
        {
            get { return _accessoryDiscoveryTimeout; }
        }

        #endregion
    }
}
