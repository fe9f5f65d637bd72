/*
 * Describes a Bluetooth profile by its ProfileType and a ConnectionChangedIntent string.
 */
namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client.Profiles
{
    using Android.Bluetooth;

    public interface IBluetoothProfileDescriptor
    {
        ProfileType ProfileType { get; }

        string ConnectionChangedIntent { get; }
    }
}
