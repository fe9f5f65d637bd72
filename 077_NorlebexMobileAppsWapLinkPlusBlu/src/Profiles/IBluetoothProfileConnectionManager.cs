/*
 * Declares the contract for listing the supported profile descriptors and attempting to connect
 * one profile to a given device.
 */
namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client.Profiles
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Android.Bluetooth;

    internal interface IBluetoothProfileConnectionManager
    {
        IEnumerable<IBluetoothProfileDescriptor> SupportedProfileProxies { get; }

        /// <summary>
        /// The task's bool reports whether the connection attempt succeeded.
        /// </summary>
        Task<bool> TryConnectProfileAsync(IBluetoothProfileDescriptor profileDescriptor, BluetoothDevice device);
    }
}
