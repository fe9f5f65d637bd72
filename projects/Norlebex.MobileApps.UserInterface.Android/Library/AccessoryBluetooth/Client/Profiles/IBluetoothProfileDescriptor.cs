/*
 * Identifies a Bluetooth profile and its connection-changed intent action.
 */
using Android.Bluetooth;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth.Client.Profiles
{
    public interface IBluetoothProfileDescriptor
    {
        ProfileType ProfileType { get; }

        string ConnectionChangedIntent { get; }
    }
}
