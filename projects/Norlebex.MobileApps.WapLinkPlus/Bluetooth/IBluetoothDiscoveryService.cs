using System;
using Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client;

namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth
{
    /// <summary>
    ///     <para>Scans for devices which support a certain Bluetooth service.</para>
    /// </summary>
    public interface IBluetoothDiscoveryService
    {
        #region Events

        /// <summary>
        ///     Triggered when a new device is discovered
        /// </summary>
        event EventHandler<DiscoveryEventArgs> DeviceDiscovered;

        #endregion

        #region IBluetoothDiscoveryService

        /// <summary>
        ///     Start scanning for devices
        /// </summary>
        void Start();

        /// <summary>
        ///     Stop scanning for devices
        /// </summary>
        void Stop();

        #endregion
    }
}
