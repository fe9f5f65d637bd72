namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client.Profiles
{
    using System;

    using global::Android.Bluetooth;
    using Core.Common.Events;

    /// <summary>
    /// Bluetooth profile service listener interface.
    /// </summary>
    internal interface IBluetoothProfileServiceListener : global::Android.Bluetooth.IBluetoothProfileServiceListener
    {
        /// <summary>
        /// The proxy is connected event.
        /// </summary>
        event EventHandler<EventArgs<BluetoothProfileProxy>> ProxyIsConnected;

        /// <summary>
        /// The proxy is disconnected event.
        /// </summary>
        event EventHandler<EventArgs<ProfileType>> ProxyIsDisconnected;
    }
}
