using System;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy;
using Norlebex.MobileApps.Model.Streamer;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Relay.Streamer
{
    /// <summary>
    /// Transparently retrieves the Relay from the active communication provider.
    /// Implements buffering and event translation.
    /// </summary>
    public sealed class StreamerBatteryNotificationRelayProxy : RelayProxyBase<IStreamerBatteryNotificationRelay>, IStreamerBatteryNotificationRelay
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StreamerBatteryNotificationRelayProxy" /> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        public StreamerBatteryNotificationRelayProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.RelayProvider.StreamerRelayProvider.StreamerBatteryNotificationRelay)
        {
            // The add and remove lambdas read Subject each time they run, so the base class can
            // attach this handler to whichever relay is current and detach it from the previous
            // one when the active provider changes.
            ProxyEvent<EventArgs<BatteryStatus>>(
                h => Subject.BatteryStatusChanged += h,
                h => Subject.BatteryStatusChanged -= h,
                OnBatteryStatusChanged);
        }

        /// <summary>
        /// Occurs when the battery level has been changed.
        /// </summary>
        public event EventHandler<EventArgs<BatteryStatus>> BatteryStatusChanged;

        /// <summary>
        /// Called when the battery level has been changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs{BatteryStatus}"/> instance containing the event data.</param>
        private void OnBatteryStatusChanged(object sender, EventArgs<BatteryStatus> e)
        {
            // Subscribers only ever see this proxy as the sender, never the underlying relay. They
            // therefore keep one stable source across provider switches.
            BatteryStatusChanged.Notify(this, e);
        }
        #region IRelay mapping

        /// <summary>
        /// Gets the status of the proxied Getter.
        /// </summary>
        RelayStatus IRelay.Status
        {
            // The IRelay status is the proxy's own status from the base class, not a direct read
            // of the current relay.
            get { return Status; }
        }

        /// <summary>
        /// Occurs when the status of the Getter has changed.
        /// </summary>
        event EventHandler<EventArgs<RelayStatus>> IRelay.StatusChanged
        {
            // Handlers attach to the base class's StatusChanged, so they stay registered on the
            // proxy when the underlying relay is replaced.
            add
            {
                StatusChanged += value;
            }
            // Removal must go through the same base event that add used, or a handler added
            // through IRelay could not be detached.
            remove
            {
                StatusChanged -= value;
            }
        }

        #endregion IRelay mapping
    }
}
