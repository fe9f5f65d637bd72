/*
 * Receives Android profile-proxy callbacks and raises them again as .NET events. A connected proxy
 * is wrapped with its type in a BluetoothProfileProxy, and a disconnect passes only the type.
 * Deriving from Java.Lang.Object lets the connection manager hand this instance to
 * GetProfileProxy.
 */
using System;
using Android.Bluetooth;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth.Client.Profiles
{
  public sealed class BluetoothProfileServiceListener : Java.Lang.Object, IBluetoothProfileServiceListener, global::Android.Bluetooth.IBluetoothProfileServiceListener
  {
    public event EventHandler<EventArgs<BluetoothProfileProxy>> ProxyIsConnected;

    public event EventHandler<EventArgs<ProfileType>> ProxyIsDisconnected;

    public void OnServiceConnected(ProfileType profileType, IBluetoothProfile proxy)
    {
      // A null proxy is dropped without any event, so that profile type never becomes available to
      // the connection manager.
      if (proxy != null)
      {
        var bluetoothProfileProxy = new BluetoothProfileProxy(proxy, profileType);
        ProxyIsConnected.Notify(this, new EventArgs<BluetoothProfileProxy>(bluetoothProfileProxy));  
      }
    }

    public void OnServiceDisconnected(ProfileType profile)
    {
      ProxyIsDisconnected.Notify(this, new EventArgs<ProfileType>(profile));
    }
  }
}
