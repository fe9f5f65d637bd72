/*
 * Demo relay that exposes the VolumeChanged event to subscribers, with an argument carrying a
 * VolumeDirection. It passes the device connection on to RelayBase.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Relay.HiFeature
{
    public sealed class VolumeNotificationRelay : RelayBase, IVolumeNotificationRelay
    {
        public event EventHandler<EventArgs<VolumeDirection>> VolumeChanged;

        public VolumeNotificationRelay(IDeviceConnection deviceConnection) : base(deviceConnection)
        {
        }
    }
}
