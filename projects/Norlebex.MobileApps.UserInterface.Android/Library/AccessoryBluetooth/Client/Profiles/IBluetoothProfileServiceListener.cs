/*
 * Listener for profile service connections that raises events when a profile proxy connects or a
 * profile disconnects.
 */
using System;
using Android.Bluetooth;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth.Client.Profiles
{
    public interface IBluetoothProfileServiceListener : IDisposable, Android.Bluetooth.IBluetoothProfileServiceListener
    {
        event EventHandler<EventArgs<BluetoothProfileProxy>> ProxyIsConnected;

        event EventHandler<EventArgs<ProfileType>> ProxyIsDisconnected;
    }
}
