using System;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink
{
    /// <summary>
    /// Device connection that also exposes the underlying link master and announces which device it
    /// connected to.
    /// </summary>
    public interface IWapDeviceConnection : IDeviceConnection
    {
        /// <summary>
        /// Gets the wap link plus master.
        /// </summary>
        /// <value>
        /// The wap link plus master.
        /// </value>
        IWapLinkPlusMaster WapLinkPlusMaster { get; }

        /// <summary>
        /// Occurs when [connection established].
        /// </summary>
        event EventHandler<EventArgs<IDeviceDescriptor>> ConnectionMade;
    }
}
