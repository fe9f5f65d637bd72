/*
 * Republishes stream notifications from the active communication provider through one object that
 * callers can subscribe to. The constructor gives the base class a selector that walks from a
 * provider to its stream notification relay. It then registers each of the seven relay events as a
 * pair of subscribe and unsubscribe lambdas against Subject, plus a private forwarding handler.
 * When the relay raises an event, the matching handler re-raises the public event of the same
 * name, with the proxy as sender and the arguments passed through.
 */
using System;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Relay.Stream
{
    #region Using

    #endregion

    /// <summary>
    /// Implements the same interface it wraps, so consumers can depend on IStreamNotificationRelay
    /// and receive this proxy instead of a relay tied to one provider.
    /// </summary>
    public sealed class StreamNotificationRelayProxy : RelayProxyBase<IStreamNotificationRelay>, IStreamNotificationRelay
    {
        #region Constructors

        /// <summary>
        /// The selector lambda is not run here; it is only handed to the base class, and it reads
        /// RelayProvider, then StreamRelayProvider, then StreamNotificationRelay from whatever
        /// provider it is given.
        /// </summary>
        public StreamNotificationRelayProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.RelayProvider.StreamRelayProvider.StreamNotificationRelay)
        {
            // Subject is read each time one of these lambdas runs, not when the lambda is created,
            // so the same pair can attach to or detach from whichever relay Subject returns at
            // that moment.
            ProxyEvent<EventArgs<byte>>(
                h => Subject.StreamSourceAdded += h,
                h => Subject.StreamSourceAdded -= h,
                OnStreamSourceAdded);

            ProxyEvent<EventArgs<byte>>(
                h => Subject.StreamSourceRemoved += h,
                h => Subject.StreamSourceRemoved -= h,
                OnStreamSourceRemoved);

            ProxyEvent<EventArgs<IStreamStateDescriptor>>(
                h => Subject.StreamStateChanged += h,
                h => Subject.StreamStateChanged -= h,
                OnStreamStateChanged);

            ProxyEvent<EventArgs<IStreamCapabilitiesDescriptor>>(
                h => Subject.StreamCapabilitiesChanged += h,
                h => Subject.StreamCapabilitiesChanged -= h,
                OnStreamCapabilitiesChanged);

            // The last three events use plain EventHandler, so these registrations use the
            // ProxyEvent form without a type argument.
            ProxyEvent(
                h => Subject.StreamingEnabled += h,
                h => Subject.StreamingEnabled -= h,
                OnStreamingEnabled);

            ProxyEvent(
                h => Subject.StreamingDisabled += h,
                h => Subject.StreamingDisabled -= h,
                OnStreamingDisabled);

            ProxyEvent(
                h => Subject.MaximumBluetoothDevicesExceeded += h,
                h => Subject.MaximumBluetoothDevicesExceeded -= h,
                OnMaximumBluetoothDevicesExceeded);
        }

        #endregion

        #region Methods

        #endregion

        #region Event Handling

        /// <summary>
        ///     The stream source added event
        /// </summary>
        public event EventHandler<EventArgs<byte>> StreamSourceAdded;

        /// <summary>
        ///     The stream source removed event
        /// </summary>
        public event EventHandler<EventArgs<byte>> StreamSourceRemoved;

        /// <summary>
        ///     The stream state changed event
        /// </summary>
        public event EventHandler<EventArgs<IStreamStateDescriptor>> StreamStateChanged;

        /// <summary>
        ///     The stream capabilities changed event
        /// </summary>
        public event EventHandler<EventArgs<IStreamCapabilitiesDescriptor>> StreamCapabilitiesChanged;

        /// <summary>
        ///     The streaming enabled event
        /// </summary>
        public event EventHandler StreamingEnabled;

        /// <summary>
        ///     The streaming disabled event
        /// </summary>
        public event EventHandler StreamingDisabled;

        /// <summary>
        ///     The maximum bluetooth devices exceeded event
        /// </summary>
        public event EventHandler MaximumBluetoothDevicesExceeded;

        #endregion

        #region Event Processing

        /// <summary>
        /// Each forwarding handler discards the relay's sender and passes this instead, so
        /// subscribers see the proxy as the source while the event arguments reach them as the
        /// relay sent them.
        /// </summary>
        private void OnMaximumBluetoothDevicesExceeded(object sender, EventArgs e)
        {
            MaximumBluetoothDevicesExceeded.Notify(this, e);
        }

        private void OnStreamingDisabled(object sender, EventArgs e)
        {
            StreamingDisabled.Notify(this, e);
        }

        private void OnStreamingEnabled(object sender, EventArgs e)
        {
            StreamingEnabled.Notify(this, e);
        }

        private void OnStreamCapabilitiesChanged(object sender, EventArgs<IStreamCapabilitiesDescriptor> e)
        {
            StreamCapabilitiesChanged.Notify(this, e);
        }

        private void OnStreamStateChanged(object sender, EventArgs<IStreamStateDescriptor> e)
        {
            StreamStateChanged.Notify(this, e);
        }

        private void OnStreamSourceRemoved(object sender, EventArgs<byte> e)
        {
            StreamSourceRemoved.Notify(this, e);
        }

        private void OnStreamSourceAdded(object sender, EventArgs<byte> e)
        {
            StreamSourceAdded.Notify(this, e);
        }

        #endregion
    }
}
