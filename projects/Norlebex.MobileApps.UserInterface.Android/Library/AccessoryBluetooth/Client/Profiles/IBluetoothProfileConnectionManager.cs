/*
 * Connects a device over each supported Bluetooth profile. Each attempt reports success as a bool
 * instead of throwing.
 */
using System.Collections.Generic;
using Android.Bluetooth;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth.Client.Profiles
{
    public interface IBluetoothProfileConnectionManager
    {
        Task<bool> TryConnectProfileAsync(IBluetoothProfileDescriptor profileDescriptor, BluetoothDevice device);

        IEnumerable<IBluetoothProfileDescriptor> SupportedProfileProxies { get; }
    }
}
