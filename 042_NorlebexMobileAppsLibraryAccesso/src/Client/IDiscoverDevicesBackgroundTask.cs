 /*
  * Contract for a background device discovery task: start it, stop it directly or awaitably, and
  * receive each discovered device.
  */
 using System;
 using System.Threading.Tasks;
 using Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client;

 namespace Norlebex.MobileApps.Library.AccessoryBluetooth.Client
{
    public interface IDiscoverDevicesBackgroundTask
    {
        void Start();

        void Stop();

        Task StopAsync();

        event EventHandler<DiscoveryEventArgs> DeviceDiscovered;
    }
}
