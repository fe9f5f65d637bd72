/*
 * Raises BatteryStatusChanged, carrying the model battery status, each time the streamer protocol
 * reports a battery change. As in the other notification relays, the handler moves from the old
 * Protocol to the new one through the OnProtocolUpdating and OnProtocolUpdated hooks. A null
 * Protocol leaves nothing attached.
 */
using System;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Streamer;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2;
using RelayStreamer2 = Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2;
using WapLinkPlusTypes = Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Streamer
{
    public sealed class StreamerBatteryNotificationRelay : SingleProtocolRelayBase<IRelayStreamerMaster2>, IStreamerBatteryNotificationRelay
    {
        #region Constructors and Destructors

        public StreamerBatteryNotificationRelay(IProtocolProvider<IRelayStreamerMaster2> protocolProvider) 
            : base(protocolProvider)
        {
        }

        #endregion

        #region Public Events

        public event EventHandler<EventArgs<BatteryStatus>> BatteryStatusChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Detaching before the protocol changes stops a replaced instance from still raising
        /// battery events through this relay.
        /// </summary>
        protected override void OnProtocolUpdating()
        {
            UnregisterProtocolEvents();
        }

        protected override void OnProtocolUpdated()
        {
            RegisterProtocolEvents();
        }

        #endregion

        #region Event Handling

        private void OnBatteryStatusChanged(object sender, EventArgs<WapLinkPlusTypes.BatteryStatus> e)
        {
            // The conversion runs inside the protocol's event. A state that ToBatteryStatus cannot
            // map throws ArgumentException here, and no event is raised for that report.
            BatteryStatusChanged.Notify(this, new EventArgs<BatteryStatus>(e.Data.ToBatteryStatus()));
        }

        #endregion

        private void RegisterProtocolEvents()
        {
            // A null Protocol, for example when a provider returned no instance, leaves the relay
            // silent until a later update attaches a handler.
            if( Protocol != null )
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
