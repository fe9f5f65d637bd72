/*
 * Adapts the platform's profile-service callbacks into two .NET events. One carries the new proxy
 * paired with its profile type; the other carries only the type that lost its proxy.
 */
using System;
using Android.Bluetooth;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client.Profiles
{
    public sealed class BluetoothProfileServiceListener : Java.Lang.Object, IBluetoothProfileServiceListener
    {
        public event EventHandler<EventArgs<BluetoothProfileProxy>> ProxyIsConnected;

        public event EventHandler<EventArgs<ProfileType>> ProxyIsDisconnected;

        public void OnServiceConnected(ProfileType profileType, IBluetoothProfile proxy)
        {
            // A null proxy raises no event, so subscribers never receive a struct wrapping null.
            if (proxy == null)
            {
                return;
            }

            var profileProxy = new BluetoothProfileProxy(proxy, profileType);
            ProxyIsConnected.Notify(this, new EventArgs<BluetoothProfileProxy>(profileProxy));
        }

        public void OnServiceDisconnected(ProfileType profile)
        {
            ProxyIsDisconnected.Notify(this, new EventArgs<ProfileType>(profile));
        }
    }
}
