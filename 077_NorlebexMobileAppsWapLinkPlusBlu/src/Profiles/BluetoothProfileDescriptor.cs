/*
 * Immutable pairing of a Bluetooth profile type with the broadcast action that announces
 * connection changes for that profile; the connection manager listens for this action while
 * connecting. Both values are checked on construction and never change afterwards.
 */
using System.Globalization;
using Android.Bluetooth;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client.Profiles
{
    public sealed class BluetoothProfileDescriptor : IBluetoothProfileDescriptor
    {
        private readonly ProfileType _profileType;

        private readonly string _connectionChangedIntent;

        public BluetoothProfileDescriptor(ProfileType profileType, string connectionChangedIntent)
        {
            _profileType = Guard.ArgumentIsDefined(profileType, "profileType");
            _connectionChangedIntent = Guard.ArgumentNotNull(connectionChangedIntent, "connectionChangedIntent");
        }

        public ProfileType ProfileType
        {
            get
            {
                return _profileType;
            }
        }

        public string ConnectionChangedIntent
        {
            get
            {
                return _connectionChangedIntent;
            }
        }

        public override string ToString()
        {
            // Joins the profile type and the action string with a single space, using invariant
            // culture.
            return string.Format(CultureInfo.InvariantCulture, "{0} {1}", _profileType, _connectionChangedIntent);
        }
    }
}
