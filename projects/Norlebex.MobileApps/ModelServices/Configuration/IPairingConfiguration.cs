using System;

namespace Norlebex.MobileApps.ModelServices.Configuration
{
    /// <summary>
    /// Access specific configuration for pairing steps
    /// </summary>
    public interface IPairingConfiguration
    {
        /// <summary>
        /// Gets the accessory discovery timeout.
        /// </summary>
        /// <value>
        /// The accessory discovery timeout.
        /// </value>
        TimeSpan AccessoryDiscoveryTimeout { get; }
    }
}
