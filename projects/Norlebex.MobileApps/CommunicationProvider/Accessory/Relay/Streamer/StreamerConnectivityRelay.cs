/*
 * Runs a streamer relay that needs two protocols from the device, a remote control extension and a
 * streamer extension, and reduces them to one RelayStatus. The constructor subscribes to each
 * provider's ProtocolUpdated event. Each handler recreates its protocol, stores it in its own
 * field and recomputes status from both fields, and the Status setter raises StatusChanged and
 * logs the change. The public requests first require Status to be Connected, then call the
 * matching stored protocol and rewrap WapLinkPlusException as RelayException.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Common;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Streamer
{
    public sealed class StreamerConnectivityRelay : IStreamerConnectivityRelay
    {
        /// <summary>
        /// Kept after construction because support queries and protocol creation both go through
        /// the providers on every update.
        /// </summary>
        private readonly IProtocolProvider<IRelayHiRemoteControlMasterExtension1> _remoteControlProtocolExtensionProvider;
        private readonly IProtocolProvider<IRelayStreamerMasterExtension1> _streamerProtocolProvider;

        /// <summary>
        /// Written only by the update handlers. It is null when the last creation threw, and it
        /// holds whatever the provider returned otherwise, including null.
        /// </summary>
        private IRelayHiRemoteControlMasterExtension1 _remoteControlProtocol;
        private IRelayStreamerMasterExtension1 _streamerProtocol;
        private RelayStatus _status;

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamerConnectivityRelay"/> class.
        /// </summary>
        /// <param name="remoteControlprotocolExtensionProvider"><see cref="IRelayHiRemoteControlMasterExtension1"/> provider.</param>
        /// <param name="streamerProtocolProvider"><see cref="IRelayStreamerMasterExtension1"/> provider</param>
        public StreamerConnectivityRelay(IProtocolProvider<IRelayHiRemoteControlMasterExtension1> remoteControlprotocolExtensionProvider, IProtocolProvider<IRelayStreamerMasterExtension1> streamerProtocolProvider)
        {
            _remoteControlProtocolExtensionProvider = Guard.ArgumentNotNull(remoteControlprotocolExtensionProvider, "remoteControlprotocolExtensionProvider");
            // Protocols are created only when a provider raises ProtocolUpdated. Nothing here
            // creates them eagerly, so Status keeps its default value until the first update
            // completes.
            _remoteControlProtocolExtensionProvider.ProtocolUpdated += OnRemoteControlProtocolUpdated;

            _streamerProtocolProvider = Guard.ArgumentNotNull(streamerProtocolProvider, "streamerProtocolProvider");
            _streamerProtocolProvider.ProtocolUpdated += OnStreamerProtocolUpdated;
        }

        /// <inheritdoc/>
        public RelayStatus Status
        {
            get
            {
                return _status;
            }

            private set
            {
                // The new value goes both into the field and into the event args, so handlers need
                // not read Status back.
                StatusChanged.ChangeAndNotify(ref _status, value, this, new EventArgs<RelayStatus>(value));
                LogService.Log(this, LogSeverity.Info, "Relay status was changed to {0}", value);
            }
        }

        /// <inheritdoc/>
        public async Task<bool> IsNeckloopPluggedInAsync()
        {
            // Connected is set only when both protocol fields are non-null, so this check guards
            // the dereference below.
            EnsureIsConnected();

            try
            {
                return await _streamerProtocol.IsNeckloopPluggedAsync();
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <inheritdoc/>
        public async Task SendBeepAsync(ActionSide side)
        {
            EnsureIsConnected();

            try
            {
                // The relay's ActionSide is converted to the protocol's side type before sending.
                await _remoteControlProtocol.SendBeepAsync(side.ToHiActionSide());
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <inheritdoc/>
        public event EventHandler<EventArgs<RelayStatus>> StatusChanged;

        /// <summary>
        /// Async void event handlers: a protocol that cannot be created, for example because the
        /// link dropped, counts as missing. Each handler replaces its own field and then recomputes
        /// status from both fields, so the last completed update wins.
        /// </summary>
        private async void OnRemoteControlProtocolUpdated(object sender, EventArgs e)
        {
            try
            {
                _remoteControlProtocol = await _remoteControlProtocolExtensionProvider.CreateProtocolAsync();
            }
            catch (Exception)
            {
                _remoteControlProtocol = null;
            }

            // Status is recomputed from both fields, so a failure here turns a Connected relay
            // into NotConnected even when the streamer protocol is still present.
            UpdateProtocolStatus();
        }

        private async void OnStreamerProtocolUpdated(object sender, EventArgs e)
        {
            try
            {
                _streamerProtocol = await _streamerProtocolProvider.CreateProtocolAsync();
            }
            catch (Exception)
            {
                _streamerProtocol = null;
            }

            UpdateProtocolStatus();
        }

        private void UpdateProtocolStatus()
        {
            // Support is checked before instances, so NotSupported outranks a missing protocol.
            // For example, with remote control supported, streamer unsupported and both fields
            // null, the result is NotSupported rather than NotConnected.
            if (!AreAllProtocolsSupported())
            {
                Status = RelayStatus.NotSupported;
            }
            else if (_remoteControlProtocol == null || _streamerProtocol == null)
            {
                Status = RelayStatus.NotConnected;
            }
            else
            {
                Status = RelayStatus.Connected;
            }
        }

        private bool AreAllProtocolsSupported()
        {
            bool isRelayHiRemoteControlMasterExtension1Supported;
            bool isRelayStreamerMasterExtension1Supported;

            // The && short-circuits: when the first provider's query fails, the second provider is
            // not asked.
            if (_remoteControlProtocolExtensionProvider.TryGetIsProtocolSupported(out isRelayHiRemoteControlMasterExtension1Supported)
                && _streamerProtocolProvider.TryGetIsProtocolSupported(out isRelayStreamerMasterExtension1Supported))
            {
                return isRelayHiRemoteControlMasterExtension1Supported && isRelayStreamerMasterExtension1Supported;
            }

            // When either support query fails, support is assumed, and the outcome then depends
            // only on whether the two protocol fields are null.
            return true;
        }

        private void EnsureIsConnected()
        {
            // Status is read at call time, so a request made while an update handler is still
            // awaiting creation uses the status from the last completed update.
            if (Status != RelayStatus.Connected)
            {
                throw new RelayException("No connection");
            }
        }
    }
}
