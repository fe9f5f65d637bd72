/*
 * An immutable pair of a Bluetooth profile type and the broadcast action that signals its
 * connection-state changes, both checked at construction. Equals is not overridden, so two
 * descriptors are equal only if they are the same instance.
 */
using Android.Bluetooth;
using System.Globalization;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth.Client.Profiles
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
      get { return _profileType; }
    }

    public string ConnectionChangedIntent
    {
      get { return _connectionChangedIntent; }
    }

    public override string ToString()
    {
      // Gives, for example, "A2dp" followed by the action name; the connection manager uses this
      // text in its proxy-request log lines.
      return string.Format(CultureInfo.InvariantCulture, "{0} {1}", _profileType, _connectionChangedIntent);
    }
  }
}
