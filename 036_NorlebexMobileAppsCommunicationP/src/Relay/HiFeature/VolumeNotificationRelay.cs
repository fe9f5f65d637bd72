/*
 * Turns volume key presses reported by the accessory's RelayStreamer extension protocol into
 * VolumeChanged events carrying a VolumeDirection. The two protocol-update overrides detach the
 * key handler from Protocol and attach it again. As a result, events come from whatever instance
 * Protocol refers to after the update.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using RelayStreamer = Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Common;
using CommonModel = Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.HiFeature
{
    public sealed class VolumeNotificationRelay :
        SingleProtocolRelayBase<RelayStreamer.IRelayStreamerMasterExtension1>, IVolumeNotificationRelay
    {
        public VolumeNotificationRelay(IProtocolProvider<RelayStreamer.IRelayStreamerMasterExtension1> protocolProvider)
            : base(protocolProvider)
        {
        }

        public event EventHandler<EventArgs<CommonModel.VolumeDirection>> VolumeChanged;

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
            // Protocol can be null, since a provider may return default(TProtocol), so subscribing
            // is skipped rather than throwing.
            if (Protocol != null)
            {
                Protocol.KeyActionOccurred += OnKeyActionOccured;
            }
        }

        private void UnregisterProtocolEvents()
        {
            if (Protocol != null)
            {
                // Must remove the same handler that RegisterProtocolEvents added, or the old
                // instance keeps raising into this relay.
                Protocol.KeyActionOccurred -= OnKeyActionOccured;
            }
        }

        private void OnKeyActionOccured(object sender,
            EventArgs<Library.WapLinkPlus.Protocols.RelayStreamer.Types.KeyAction> keyAction)
        {
            // Only VolumeDown and VolumeUp are mapped; any other KeyAction falls through the
            // switch and raises nothing.
            switch (keyAction.Data)
            {
                case Library.WapLinkPlus.Protocols.RelayStreamer.Types.KeyAction.VolumeDown:
                    VolumeChanged.Notify(this,
                        new EventArgs<CommonModel.VolumeDirection>(CommonModel.VolumeDirection.Down));
                    break;
                case Library.WapLinkPlus.Protocols.RelayStreamer.Types.KeyAction.VolumeUp:
                    VolumeChanged.Notify(this,
                        new EventArgs<CommonModel.VolumeDirection>(CommonModel.VolumeDirection.Up));
                    break;
            }
        }
    }
}
