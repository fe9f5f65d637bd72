/*
 * Turns volume key presses reported by the streamer protocol into VolumeChanged events expressed
 * in model terms. The key-action handler is attached to the current Protocol in OnProtocolUpdated
 * and detached in OnProtocolUpdating. That way a protocol instance that is being replaced stops
 * forwarding key actions.
 */
using System;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Common;
using WapLinkPlusTypes = Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.HiFeature
{
    public sealed class VolumeNotificationRelay : SingleProtocolRelayBase<IRelayStreamerMasterExtension1>, IVolumeNotificationRelay
    {
        public VolumeNotificationRelay(IProtocolProvider<IRelayStreamerMasterExtension1> protocolProvider)
            : base(protocolProvider)
        {
        }

        public event EventHandler<EventArgs<VolumeDirection>> VolumeChanged;

        /// <summary>
        /// Detaching here, before the protocol changes, keeps the old instance from raising
        /// VolumeChanged alongside the new one.
        /// </summary>
        protected override void OnProtocolUpdating()
        {
            UnregisterProtocolEvents();
        }

        protected override void OnProtocolUpdated()
        {
            RegisterProtocolEvents();
        }

        private void RegisterProtocolEvents()
        {
            // Protocol can be null, since a provider may return no instance, and then no handler
            // is attached.
            if( Protocol != null )
            {
                Protocol.KeyActionOccurred += OnKeyActionOccured;
            }
        }

        private void UnregisterProtocolEvents()
        {
            if( Protocol != null )
            {
                Protocol.KeyActionOccurred -= OnKeyActionOccured;
            }
        }

        private void OnKeyActionOccured(object sender, EventArgs<WapLinkPlusTypes.KeyAction> e)
        {
            // Only VolumeUp and VolumeDown are mapped, to Louder and Quieter; every other key
            // action falls through the switch and raises no event.
            switch (e.Data)
            {
                case WapLinkPlusTypes.KeyAction.VolumeUp:
                    VolumeChanged.Notify(this, new EventArgs<VolumeDirection>(VolumeDirection.Louder));
                    break;
                case WapLinkPlusTypes.KeyAction.VolumeDown:
                    VolumeChanged.Notify(this, new EventArgs<VolumeDirection>(VolumeDirection.Quieter));
                    break;
            }
        }

    }
}
