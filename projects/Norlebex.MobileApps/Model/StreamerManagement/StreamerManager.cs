/*
 * Tracks which streamer is current for the device connection and forwards streaming notifications.
 * The current streamer is created on first read and rebuilt on every connection state change. A
 * connected device gets a fresh streamer from the factory; any other state gets the one null
 * streamer created in the constructor. Each change disposes the outgoing real streamer, raises
 * CurrentStreamerChanged and then informs the state manager, in that order. Streaming enabled and
 * disabled events from the relay are logged to analytics before being raised again.
 */
using System;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Analytics;
using Norlebex.MobileApps.Model.Communication;

namespace Norlebex.MobileApps.Model.StreamerManagement
{
    public sealed class StreamerManager : IStreamerManager
    {
        private readonly IDeviceConnection _deviceConnection;
        private readonly IStreamerFactory _streamerFactory;
        private readonly ICurrentStreamerStateManager _currentStreamerStateManager;
        private readonly IStreamer _nullStreamer;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;
        
        private IStreamer _currentStreamer;

        public StreamerManager(
            IDeviceConnection deviceConnection,
            IStreamerFactory streamerFactory,
            IStreamNotificationRelay streamNotificationRelay,
            ICurrentStreamerStateManager currentStreamerManager,
            IDefaultAnalyticsLogger analyticsLogger)
        {
            _streamerFactory = Guard.ArgumentNotNull(streamerFactory, "streamerFactory");
            _deviceConnection = Guard.ArgumentNotNull(deviceConnection, "deviceConnection");
            // The relay is checked and subscribed to but not kept in a field.
            Guard.ArgumentNotNull(streamNotificationRelay, "streamNotificationRelay");
            _currentStreamerStateManager = Guard.ArgumentNotNull(currentStreamerManager, "currentStreamerManager");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");

            streamNotificationRelay.StreamingEnabled += OnStreamingEnabled;
            streamNotificationRelay.StreamingDisabled += OnStreamingDisabled;

            _deviceConnection.ConnectionStateChanged += OnConnectionStateChanged;
            // Created once and reused, so the reference comparison in the setter can recognise it
            // and skip disposing it.
            _nullStreamer = _streamerFactory.CreateNullStreamer();
        }

        public IStreamer CurrentStreamer
        {
            get
            {
                // The first read builds the streamer from the current connection state.
                if (_currentStreamer == null) {
                    UpdateCurrentStreamer();
                }

                return _currentStreamer;
            }
            private set
            {
                // Setting the same instance again, such as the null streamer twice while
                // disconnected, does nothing and raises no event.
                if (_currentStreamer == value) {
                    return;
                }

                // The outgoing streamer, unless it is the shared null streamer, is disposed before
                // listeners hear of the new one, so they must not keep using the old one.
                if (_currentStreamer != null && _currentStreamer != _nullStreamer) {
                    _currentStreamer.Dispose();
                }

                CurrentStreamerChanged.ChangeAndNotify(ref _currentStreamer, value, this, new EventArgs<IStreamer>(value));
                // The state manager hears of the change after the event listeners have.
                _currentStreamerStateManager.OnCurrentStreamerChanged(value);
            }
        }

        public event EventHandler<EventArgs<IStreamer>> CurrentStreamerChanged;
        public event EventHandler StreamingEnabled;
        public event EventHandler StreamingDisabled;

        private void OnConnectionStateChanged(object sender, EventArgs<IDeviceDescriptor> e)
        {
            UpdateCurrentStreamer();
        }

        private void OnStreamingEnabled(object sender, System.EventArgs e)
        {
            LogStreamingEnabledEvent();
            StreamingEnabled.Notify(this, e);
        }

        private void OnStreamingDisabled(object sender, System.EventArgs e)
        {
            LogStreamingDisabledEvent();
            StreamingDisabled.Notify(this, e);
        }

        private void UpdateCurrentStreamer()
        {
            // Both a current device and the Connected state are needed; a known device in any
            // other state yields the null streamer.
            if (_deviceConnection.CurrentDevice == null || _deviceConnection.ConnectionState != DeviceConnectionState.Connected) {
                CurrentStreamer = _nullStreamer;
                return;
            }

            // A new streamer is built on each call, even for the same device, so a repeated
            // Connected notification replaces and disposes the previous one.
            CurrentStreamer = _streamerFactory.CreateStreamer(_deviceConnection.CurrentDevice);
        }

        private void LogStreamingEnabledEvent()
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryNotification, AnalyticEventAction.Streaming, AnalyticEventLabel.Enabled, null);
        }

        private void LogStreamingDisabledEvent()
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryNotification, AnalyticEventAction.Streaming, AnalyticEventLabel.Disabled, null);
        }
    }
}
