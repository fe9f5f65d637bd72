using System;

namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client
{
    /// <summary>
    /// Reports devices that come into reach (DeviceDiscovered) and devices no longer seen (DeviceLost) while started.
    /// </summary>
    public interface IDiscoveryService
    {
        event EventHandler<DiscoveryEventArgs> DeviceDiscovered;

        event EventHandler<DiscoveryEventArgs> DeviceLost;

        void Start();

        void Stop();
    }
}
