/*
 * Raises BatteryStatusChanged with a model BatteryStatus whenever the accessory's RelayStreamer2
 * protocol reports a battery change. Library statuses are converted through ToBatteryStatus. The
 * handler is detached in OnProtocolUpdating and attached again in OnProtocolUpdated, so only the
 * current Protocol instance feeds the event.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using LibraryHidden = Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2;
using RelayStreamer = Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types;
using StreamerModel = Norlebex.MobileApps.Model.Streamer;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Streamer
{
    public sealed class StreamerBatteryNotificationRelay : SingleProtocolRelayBase<LibraryHidden.IRelayStreamerMaster2>, IStreamerBatteryNotificationRelay
    {
        public StreamerBatteryNotificationRelay(IProtocolProvider<LibraryHidden.IRelayStreamerMaster2> protocolProvider) : base(protocolProvider)
        {
        }

        public event EventHandler<EventArgs<StreamerModel.BatteryStatus>> BatteryStatusChanged;

        protected override void OnProtocolUpdating()
        {
            UnregisterProtocolEvents();
        }

        protected override void OnProtocolUpdated()
        {
            RegisterProtocolEvents();
        }

        private void OnBatteryStatusChanged(
            object sender, EventArgs<RelayStreamer.BatteryStatus> e)
        {
            // ToBatteryStatus throws ArgumentException for a battery state it cannot map. That
            // exception is not caught here and leaves this handler while the protocol is raising
            // its event.
            BatteryStatusChanged.Notify(this,
                new EventArgs<StreamerModel.BatteryStatus>(e.Data.ToBatteryStatus()));
        }

        private void RegisterProtocolEvents()
        {
            // A null Protocol is skipped, leaving the relay with no subscription until a later
            // update supplies an instance.
            if (Protocol != null)
            {
                Protocol.BatteryChanged += OnBatteryStatusChanged;
            }
        }

        private void UnregisterProtocolEvents()
        {
            if (Protocol != null)
            {
                Protocol.BatteryChanged -= OnBatteryStatusChanged;
            }
        }
    }
}
