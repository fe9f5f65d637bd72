using System;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    /// <summary>
    /// Keeps a connection to one accessory alive and reports its state; implements property-change
    /// notification so ConnectionState and WapLinkPlusMaster changes can be observed.
    /// </summary>
    public interface IMaintainConnectionBackgroundTask : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the connection state.
        /// </summary>
        /// <value>
        /// The connection state.
        /// </value>
        DeviceConnectionState ConnectionState { get; }

        /// <summary>
        /// Gets the wap link plus master.
        /// </summary>
        /// <value>
        /// The wap link plus master.
        /// </value>
        IWapLinkPlusMaster WapLinkPlusMaster { get; }

        /// <summary>
        /// Starts the process of maintaining the specified device's connection.
        /// </summary>
        /// <param name="device">The device.</param>
        void Start(IAccessoryDeviceDescriptor device);

        /// <summary>
        /// Stops the connection.
        /// </summary>
        void Stop();

        /// <summary>
        /// Occurs when [connection established].
        /// </summary>
        event EventHandler<EventArgs<IDeviceDescriptor>> ConnectionMade;

        /// <summary>
        /// Occurs when [connection failed].
        /// </summary>
        event EventHandler<EventArgs<ConnectionFailure>> ConnectionFailed;
    }
}
