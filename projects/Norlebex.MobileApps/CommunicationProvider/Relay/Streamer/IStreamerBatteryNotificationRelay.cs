/*
 * Relay that pushes each new streamer BatteryStatus through BatteryStatusChanged.
 */
using System;

using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Streamer;


namespace Norlebex.MobileApps.CommunicationProvider.Relay.Streamer
{
    public interface IStreamerBatteryNotificationRelay : IRelay
    {
        event EventHandler<EventArgs<BatteryStatus>> BatteryStatusChanged;
    }
}
