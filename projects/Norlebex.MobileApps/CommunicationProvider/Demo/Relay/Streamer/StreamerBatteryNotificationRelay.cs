/*
 * Demo relay that exposes BatteryStatusChanged to subscribers, with an argument carrying a
 * BatteryStatus. It passes the device connection on to RelayBase and holds no battery state of its
 * own.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Model.Streamer;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Relay.Streamer
{
    public sealed class StreamerBatteryNotificationRelay : RelayBase, IStreamerBatteryNotificationRelay
    {
        public event EventHandler<EventArgs<BatteryStatus>> BatteryStatusChanged;

        public StreamerBatteryNotificationRelay(IDeviceConnection deviceConnection) : base(deviceConnection)
        {
        }
    }
}
