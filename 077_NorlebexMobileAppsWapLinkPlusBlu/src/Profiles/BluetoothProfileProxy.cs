/*
 * Value type that carries a profile proxy delivered by the platform together with the profile type
 * it serves, so a single event argument can pass both on.
 */
using Android.Bluetooth;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client.Profiles
{
    /// <summary>
    /// Because this is a struct, a default instance skips the constructor's checks and holds a null
    /// profile.
    /// </summary>
    public struct BluetoothProfileProxy
    {
        private readonly IBluetoothProfile _bluetoothProfile;

        private readonly ProfileType _profileType;

        public BluetoothProfileProxy(IBluetoothProfile bluetoothProfile, ProfileType profileType)
        {
            _bluetoothProfile = Guard.ArgumentNotNull(bluetoothProfile, "bluetoothProfile");
            _profileType = Guard.ArgumentIsDefined(profileType, "profileType");
        }

        public IBluetoothProfile BluetoothProfile
        {
            get
            {
                return _bluetoothProfile;
            }
        }

        public ProfileType ProfileType
        {
            get
            {
                return _profileType;
            }
        }
    }
}
