/*
 * Adapts a relay AIS control protocol to the stream control, notification and query relay
 * interfaces. Each request method follows one pattern: check the connection, forward the call to
 * Protocol with arguments converted to protocol types, and rethrow any WapLinkPlusException as a
 * RelayException. Protocol events are re-raised as stream events with this relay as sender,
 * translating AIS types to stream types on the way. The update hooks detach handlers from Protocol
 * before an update, attach them afterwards and then query the streaming flag. That flag is
 * combined with the base check in IsProtocolConnected, so the relay reports connected only while
 * streaming is enabled.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Stream
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Extensions;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
    using Norlebex.MobileApps.CommunicationProvider.Relay;
    using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Common.Events;
    using Norlebex.MobileApps.Core.Logging;
    using Norlebex.MobileApps.Model.Common;
    using Norlebex.MobileApps.Model.Streaming;
    using Norlebex.MobileApps.WapLinkPlus;
    using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl;
    using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types;

    public sealed class StreamRelay : SingleProtocolRelayBase<IRelayAisControlMaster>, IStreamControlRelay,
        IStreamNotificationRelay, IStreamQueryRelay
    {
        #region Fields

        #region AIS Control Fields

        /// <summary>
        /// Set by the query in OnProtocolUpdatedAsync and by the StreamingEnabled and
        /// StreamingDisabled handlers. While false, IsProtocolConnected returns false whatever the
        /// base class reports.
        /// </summary>
        private bool _isStreamingEnabled;

        #endregion

        #endregion

        #region Ctors

        #region AIS Control Constructors

        public StreamRelay(IProtocolProvider<IRelayAisControlMaster> protocolProvider)
            : base(protocolProvider)
        {
        }

        #endregion

        #endregion

        #region Methods

        #region AIS Control Methods

        /// <summary>
        /// The identifier byte is passed on unchanged; no range check is made here.
        /// </summary>
        public async Task ActivateStreamAsync(byte streamIdentifier)
        {
            EnsureIsConnected();

            try
            {
                await Protocol.ActivateAisAsync(streamIdentifier);
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request.", e);
            }
        }

        public async Task DeactivateStreamAsync()
        {
            EnsureIsConnected();

            try
            {
                await Protocol.DeactivateAisAsync();
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request.", e);
            }
        }

        public async Task InitiatePhoneCallActionAsync(byte streamIdentifier, PhoneStreamCallAction action)
        {
            // The enum check runs before the connection check, so an undefined action is rejected
            // even when nothing is connected.
            Guard.ArgumentIsDefined(action, "action");
            EnsureIsConnected();

            try
            {
                await Protocol.InitiatePhoneCallActionAsync(streamIdentifier, action.ToPhoneCallAction());
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request.", e);
            }
        }

        public async Task ChangeVolumeAsync(VolumeDirection volumeDirection)
        {
            EnsureIsConnected();

            try
            {
                // Unlike the phone call action, the direction is converted without a Guard check
                // first.
                await Protocol.ChangeVolumeAsync(volumeDirection.ToWapLinkPlusVolumeDirection());
            }
            // provide a custom exception that is specific to the relay layer. The received wap error shall not be presented directly
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request.", e);
            }
        }

        public event EventHandler<EventArgs<byte>> StreamSourceAdded;

        public event EventHandler<EventArgs<byte>> StreamSourceRemoved;

        public event EventHandler<EventArgs<IStreamCapabilitiesDescriptor>> StreamCapabilitiesChanged;

        public event EventHandler<EventArgs<IStreamStateDescriptor>> StreamStateChanged;

        public event EventHandler MaximumBluetoothDevicesExceeded;

        public event EventHandler StreamingEnabled;

        public event EventHandler StreamingDisabled;

        public async Task<IEnumerable<IStreamDescriptor>> GetInfoForAllStreamsAsync()
        {
            EnsureIsConnected();

            try
            {
                IEnumerable<IAisDescriptor> availableAisDescriptors = await Protocol.GetInfoForAllAisAsync();
                // Select is lazy, so each descriptor is converted only when the caller enumerates
                // the result, which happens after this try block has been left.
                return availableAisDescriptors.Select(ad => ad.ToStreamDescriptor());
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request.", e);
            }
        }

        #endregion

        public async Task<string> GetStreamNameAsync(byte streamIdentifier)
        {
            EnsureIsConnected();

            try
            {
                // The name is returned exactly as the protocol delivers it.
                return await Protocol.GetAisNameAsync(streamIdentifier);
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request.", e);
            }
        }

        public async Task<IStreamDescriptor> GetInfoForSingleStreamAsync(byte streamIdentifier)
        {
            EnsureIsConnected();

            try
            {
                IAisDescriptor aisDescriptor = await Protocol.GetInfoForSingleAisAsync(streamIdentifier);
                return aisDescriptor.ToStreamDescriptor();
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request.", e);
            }
        }

        /// <summary>
        /// Unsubscribes from the current Protocol so its handlers are not left attached once the
        /// update replaces it.
        /// </summary>
        protected override void OnProtocolUpdating()
        {
            UnregisterForProtocolEvents();
        }

        /// <summary>
        /// Subscribes to the Protocol now in place. If this ran without the matching unregister,
        /// every handler would be attached twice and each event would be raised twice.
        /// </summary>
        protected override void OnProtocolUpdated()
        {
            RegisterForProtocolEvents();
        }

        protected override async Task OnProtocolUpdatedAsync()
        {
            // The flag is re-read for each new protocol. If no protocol is present or the query
            // fails, the result is false, which makes the relay report disconnected.
            _isStreamingEnabled = await IsStreamingEnableAsync();
        }

        protected override bool IsProtocolConnected()
        {
            // Both conditions must hold: for example, a connected link with streaming disabled
            // still yields false.
            return _isStreamingEnabled && base.IsProtocolConnected();
        }

        private void RegisterForProtocolEvents()
        {
            // With no protocol there is nothing to attach to, so the method returns without
            // effect.
            if (Protocol == null)
            {
                return;
            }

            Protocol.AisAdded += OnAisAdded;
            Protocol.AisRemoved += OnAisRemoved;
            Protocol.AisCapabilityChanged += OnAisCapabilityChanged;
            Protocol.AisStateChanged += OnAisStateChanged;
            Protocol.MaximumBluetoothDevicesExceeded += OnMaximumBluetoothDevicesExceeded;
            Protocol.StreamingEnabled += OnStreamingEnabled;
            Protocol.StreamingDisabled += OnStreamingDisabled;
        }

        private void UnregisterForProtocolEvents()
        {
            if (Protocol == null)
            {
                return;
            }

            Protocol.AisAdded -= OnAisAdded;
            Protocol.AisRemoved -= OnAisRemoved;
            Protocol.AisCapabilityChanged -= OnAisCapabilityChanged;
            Protocol.AisStateChanged -= OnAisStateChanged;
            Protocol.MaximumBluetoothDevicesExceeded -= OnMaximumBluetoothDevicesExceeded;
            Protocol.StreamingEnabled -= OnStreamingEnabled;
            Protocol.StreamingDisabled -= OnStreamingDisabled;
        }

        private void OnAisAdded(object sender, EventArgs<byte> e)
        {
            // The event is re-raised with this relay as sender and the stream identifier from the
            // protocol event passed through unchanged.
            StreamSourceAdded.Notify(this, e);
        }

        private void OnAisRemoved(object sender, EventArgs<byte> e)
        {
            StreamSourceRemoved.Notify(this, e);
        }

        /// <summary>
        /// The protocol event carries only the stream identifier. The handler fetches the full
        /// descriptor through GetInfoForSingleStreamAsync, which also checks the connection, then
        /// builds a capabilities descriptor from the identifier and the capabilities. The
        /// identifier is read by casting the descriptor to IStreamStateDescriptor.
        /// </summary>
        private async void OnAisCapabilityChanged(object sender, EventArgs<byte> e)
        {
            try
            {
                IStreamDescriptor streamDescriptor = await GetInfoForSingleStreamAsync(e.Data);
                StreamCapabilitiesDescriptor streamCapabilitiesDescriptor = new StreamCapabilitiesDescriptor(
                    ((IStreamStateDescriptor)streamDescriptor).Identifier, streamDescriptor.Capabilities);
                StreamCapabilitiesChanged.Notify(this, new EventArgs<IStreamCapabilitiesDescriptor>(streamCapabilitiesDescriptor));
            }
            catch (RelayException)
            {
                // A failed query or connection check is logged, and the event is dropped instead
                // of being raised with stale capabilities.
                LogService.Log(this, LogSeverity.Error,
                "Querying for new Capabilities failed, ignoring AisCapabilityChanged event."); 
            }
        }

        private void OnAisStateChanged(object sender, EventArgs<IAisStateDescriptor> e)
        {
            // The AIS state descriptor is converted to its stream form before subscribers see it.
            StreamStateChanged.Notify(this, new EventArgs<IStreamStateDescriptor>(e.Data.ToStreamStateDescriptor()));
        }

        private void OnMaximumBluetoothDevicesExceeded(object sender, EventArgs e)
        {
            MaximumBluetoothDevicesExceeded.Notify(this, e);
        }

        private void OnStreamingEnabled(object sender, EventArgs e)
        {
            // The flag is set before UpdateProtocolStatus so that any status read through
            // IsProtocolConnected sees streaming as enabled. Subscribers are notified last, after
            // the status has been updated.
            _isStreamingEnabled = true;
            UpdateProtocolStatus();
            StreamingEnabled.Notify(this, e);
        }

        private void OnStreamingDisabled(object sender, EventArgs e)
        {
            // This mirrors the enabling handler in the same order: clear the flag, update the
            // status, then notify subscribers.
            _isStreamingEnabled = false;
            UpdateProtocolStatus();
            StreamingDisabled.Notify(this, e);
        }

        private async Task<bool> IsStreamingEnableAsync()
        {
            // Without a protocol, streaming counts as disabled.
            if (Protocol == null)
            {
                return false;
            }

            try
            {
                return await Protocol.IsStreamingEnabledAsync();
            }
            catch (WapLinkPlusException e)
            {
                // A protocol error is logged and treated as streaming disabled, so this method
                // does not throw on WapLinkPlusException.
                LogService.Log(this, LogSeverity.Error, "Protocol exception: {0}", e);
                return false;
            }
        }

        #endregion
    }
}
