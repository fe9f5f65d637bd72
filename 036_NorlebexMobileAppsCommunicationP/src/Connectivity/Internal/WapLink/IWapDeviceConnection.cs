/*
 * Extends the general device connection with the WapLinkPlus master and a ConnectionMade event
 * carrying the descriptor; DeviceConnection serves both interfaces in this container.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink
{
    using System;
    using Norlebex.MobileApps.Core.Common.Events;
    using Norlebex.MobileApps.CommunicationProvider.Connectivity;
    using Norlebex.MobileApps.Library.WapLinkPlus;

    public interface IWapDeviceConnection : IDeviceConnection
    {
        IWapLinkPlusMaster WapLinkPlusMaster { get; }

        event EventHandler<EventArgs<IDeviceDescriptor>> ConnectionMade;
    }
}
