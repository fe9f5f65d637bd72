/*
 * An immutable value that carries a profile proxy with its profile type from the service listener
 * to the connection manager. The constructor rejects a null proxy and an undefined type, but
 * default(BluetoothProfileProxy) bypasses these checks and holds null.
 */
using Android.Bluetooth;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth.Client.Profiles
{
  public struct BluetoothProfileProxy
  {
    private readonly IBluetoothProfile _bluetoothProfile;
    private readonly ProfileType _profileType;

    public BluetoothProfileProxy(IBluetoothProfile bluetoothProfile, ProfileType profileType)
      : this()
    {
      _bluetoothProfile = Guard.ArgumentNotNull(bluetoothProfile, "bluetoothProfile");
      _profileType = Guard.ArgumentIsDefined(profileType, "profileType");
    }

    public IBluetoothProfile BluetoothProfile
    {
      get { return _bluetoothProfile; }
    }

    public ProfileType ProfileType
    {
      get { return _profileType; }
    }
  }
}
