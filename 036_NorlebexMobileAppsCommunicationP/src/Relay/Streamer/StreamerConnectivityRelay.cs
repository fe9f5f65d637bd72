/*
 * Offers two streamer operations on a device, a neckloop-plugged query and a beep. These need both
 * the relay streamer extension and the remote control extension. Each provider's ProtocolUpdated
 * event makes the relay fetch a fresh instance from that provider and recompute Status from both
 * support answers and both current instances. Operations throw RelayException unless Status is
 * Connected, and protocol errors during a call are rewrapped the same way. Nothing is fetched in
 * the constructor, so Status keeps its default value until the first update event.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Streamer
{
    using System;
    using System.Diagnostics;

    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Common;
    using Norlebex.MobileApps.Core.Common.Events;
    using Norlebex.MobileApps.Core.Logging;
    using Norlebex.MobileApps.Model.Common;
    using Norlebex.MobileApps.Library.WapLinkPlus;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Common;
    using Norlebex.MobileApps.CommunicationProvider.Relay;
    using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
    using ProtocolProvider;
    using System.Threading.Tasks;

    public sealed class StreamerConnectivityRelay : IStreamerConnectivityRelay, IRelay
    {
        private readonly IProtocolProvider<IRelayHiRemoteControlMasterExtension1> _remoteControlProtocolExtensionProvider;
        private readonly IProtocolProvider<IRelayStreamerMasterExtension1> _streamerProtocolProvider;

        /// <summary>
        /// Replaced on every update event from the matching provider; a null value in either field
        /// leads to ConnectionLost.
        /// </summary>
        private IRelayHiRemoteControlMasterExtension1 _remoteControlProtocol;
        private IRelayStreamerMasterExtension1 _streamerProtocol;

        private RelayStatus _status;

        public StreamerConnectivityRelay(
           IProtocolProvider<IRelayHiRemoteControlMasterExtension1> remoteControlprotocolExtensionProvider,
           IProtocolProvider<IRelayStreamerMasterExtension1> streamerProtocolProvider)
        {
            this._remoteControlProtocolExtensionProvider = Guard.ArgumentNotNull(remoteControlprotocolExtensionProvider, nameof(remoteControlprotocolExtensionProvider));
            this._remoteControlProtocolExtensionProvider.ProtocolUpdated += this.OnRemoteControlProtocolUpdated;
            this._streamerProtocolProvider = Guard.ArgumentNotNull(streamerProtocolProvider, nameof(streamerProtocolProvider));
            this._streamerProtocolProvider.ProtocolUpdated += this.OnStreamerProtocolUpdated;
        }

        public RelayStatus Status
        {
            get { return this._status; }
            private set
            {
                // The debug log line is written on every assignment, including one that repeats
                // the current value.
                this.StatusChanged.ChangeAndNotify(ref this._status, value, this, new EventArgs<RelayStatus>(value));
                LogService.Log(this, LogSeverity.Debug, "Relay status was changed to {0}", value);
            }
        }

        #region Status

        public event EventHandler<EventArgs<RelayStatus>> StatusChanged;

        #endregion

        #region IStreamerConnectivityRelay

        public async Task<bool> IsNeckloopPluggedInAsync()
        {
            // Connected is set only after both instances were found non-null at the last update,
            // so this check comes before any use of them.
            this.EnsureIsConnected();
            try
            {
                return await this._streamerProtocol.IsNeckloopPluggedAsync().ConfigureAwait(false);
            }
            catch (WapLinkPlusException ex)
            {
                throw new RelayException("Error while sending request", ex);
            }
        }

        public async Task SendBeepAsync(ActionSide side)
        {
            this.EnsureIsConnected();
            try
            {
                await this._remoteControlProtocol.SendBeepAsync(side.ToHiActionSide()).ConfigureAwait(false);
            }
            catch (WapLinkPlusException ex)
            {
                throw new RelayException("Error while sending request", ex);
            }
        }

        #endregion

        #region Protocols

        /// <summary>
        /// The instance is swapped only after the await completes, so the status is recomputed with
        /// the new value in place.
        /// </summary>
        private async void OnRemoteControlProtocolUpdated(object sender, EventArgs e)
        {
            this._remoteControlProtocol = await this._remoteControlProtocolExtensionProvider.CreateProtocolAsync().ConfigureAwait(false);
            this.UpdateProtocolStatus();
        }

        private async void OnStreamerProtocolUpdated(object sender, EventArgs e)
        {
            this._streamerProtocol = await this._streamerProtocolProvider.CreateProtocolAsync().ConfigureAwait(false);
            this.UpdateProtocolStatus();
        }

        private void UpdateProtocolStatus()
        {
            // Unsupported wins over missing: a null instance is reported as ConnectionLost only
            // when both protocols are supported or their support cannot be determined.
            if (!AreAllProtocolsSupported())
            {
                this.Status = RelayStatus.NotSupported;
                return;
            }

            if (this._remoteControlProtocol == null || this._streamerProtocol == null)
            {
                this.Status = RelayStatus.ConnectionLost;
                return;
            }

            this.Status = RelayStatus.Connected;
        }

        private bool AreAllProtocolsSupported()
        {
            bool isSupported;
            bool isRolledOutProtocol;

            // If either TryGet call fails, the left side is true and support is assumed, which
            // leaves the decision to the null checks. If both succeed, the answers decide: remote
            // control supported and streamer not gives false || (true && false), so NotSupported.
            // The streamer provider is not asked when the first call fails.
            return !(this._remoteControlProtocolExtensionProvider.TryGetIsProtocolSupported(out isSupported) &&
                     this._streamerProtocolProvider.TryGetIsProtocolSupported(out isRolledOutProtocol)) ||
                   isSupported && isRolledOutProtocol;
        }

        #endregion

        private void EnsureIsConnected()
        {
            if (this.Status != RelayStatus.Connected)
            {
                throw new RelayException("No connection");
            }
        }
    }
}
