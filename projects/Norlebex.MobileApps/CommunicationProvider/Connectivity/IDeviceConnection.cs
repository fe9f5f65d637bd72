/*
 * Declares the contract for a connection to one device. A caller can check CanConnect, then call
 * Connect with a descriptor and later Disconnect, and can read the state through IsConnected,
 * ConnectionState and CurrentDevice. Connect and Disconnect return nothing, so their outcomes only
 * reach the caller through the two events and the state properties, while PingAsync is the one
 * operation that can be awaited.
 */
using System;
using System.Threading.Tasks;

using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Communication;


namespace Norlebex.MobileApps.CommunicationProvider.Connectivity
{
    public interface IDeviceConnection
    {
        //------------------------------------------------------------------------------------------------
        //  Events
        //------------------------------------------------------------------------------------------------
        #region Events

        event EventHandler<EventArgs<ConnectionFailure>> ConnectionFailed;


        /// <summary>
        /// The payload is a device descriptor, not a state value, so handlers read ConnectionState
        /// to learn the new state.
        /// </summary>
        event EventHandler<EventArgs<IDeviceDescriptor>> ConnectionStateChanged;
        #endregion

        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        bool IsConnected { get; }


        DeviceConnectionState ConnectionState { get; }


        IDeviceDescriptor CurrentDevice { get; }
        #endregion

        //------------------------------------------------------------------------------------------------
        //  Methods
        //------------------------------------------------------------------------------------------------
        #region Methods

        bool CanConnect(IDeviceDescriptor deviceDescriptor);


        void Connect(IDeviceDescriptor deviceDescriptor);


        void Disconnect();


        Task PingAsync();
        #endregion
    }
}
