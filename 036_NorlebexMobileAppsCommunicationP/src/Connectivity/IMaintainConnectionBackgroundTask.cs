/*
 * Declares a background task for one accessory device, started and stopped by the caller, that
 * reports its connection state through INotifyPropertyChanged. It exposes the WapLinkPlus master
 * and raises ConnectionMade with a descriptor or ConnectionFailed with a ConnectionFailure.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    using System;
    using System.ComponentModel;
    using Norlebex.MobileApps.Core.Common.Events;
    using Norlebex.MobileApps.CommunicationProvider.Connectivity;
    using Norlebex.MobileApps.Library.WapLinkPlus;
    using Norlebex.MobileApps.Model.Communication;

    public interface IMaintainConnectionBackgroundTask : INotifyPropertyChanged
    {
        DeviceConnectionState ConnectionState { get; }
        IWapLinkPlusMaster WapLinkPlusMaster { get; }

        /// <summary>
        /// Takes the accessory descriptor, which carries the address, while ConnectionMade reports
        /// the general IDeviceDescriptor.
        /// </summary>
        void Start(IAccessoryDeviceDescriptor device);

        void Stop();

        event EventHandler<EventArgs<IDeviceDescriptor>> ConnectionMade;

        event EventHandler<EventArgs<ConnectionFailure>> ConnectionFailed;
    }
}
