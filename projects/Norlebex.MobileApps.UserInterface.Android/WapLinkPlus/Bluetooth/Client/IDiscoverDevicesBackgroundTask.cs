/*
 * Contract for a discovery task that raises DeviceDiscovered between Start and either Stop or
 * awaitable StopAsync.
 */
namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client
{
    using System;
    using System.Threading.Tasks;

    public interface IDiscoverDevicesBackgroundTask
    {
        event EventHandler<DiscoveryEventArgs> DeviceDiscovered;

        void Start();

        void Stop();

        Task StopAsync();
    }
}
