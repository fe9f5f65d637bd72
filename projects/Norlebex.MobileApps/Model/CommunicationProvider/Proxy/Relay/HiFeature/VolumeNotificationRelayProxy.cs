using System;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Relay.HiFeature
{
    /// <summary>
    /// Transparently retrieves the Relay from the active communication provider.
    /// Implements buffering and event translation.
    /// </summary>
    public sealed class VolumeNotificationRelayProxy : RelayProxyBase<IVolumeNotificationRelay>, IVolumeNotificationRelay
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VolumeNotificationRelayProxy" /> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        public VolumeNotificationRelayProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.RelayProvider.HiFeatureRelayProvider.VolumeNotificationRelay)
        {
            // The lambdas read Subject when they run, so the base class can move the volume
            // subscription to the relay of each newly active provider.
            ProxyEvent<EventArgs<VolumeDirection>>(
                h => Subject.VolumeChanged += h, 
                h => Subject.VolumeChanged -= h, 
                OnVolumeChanged);
        }

        /// <summary>
        /// Occurs when the volume has been changed.
        /// </summary>
        public event EventHandler<EventArgs<VolumeDirection>> VolumeChanged;

        /// <summary>
        /// Called when the volume has been changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs{VolumeDirection}"/> instance containing the event data.</param>
        private void OnVolumeChanged(object sender, EventArgs<VolumeDirection> e)
        {
            // The event is re-raised with this proxy as sender, hiding which relay produced it.
            VolumeChanged.Notify(this, e);
        }

        #region IRelay mapping

        /// <summary>
        /// Gets the status of the proxied Getter.
        /// </summary>
        RelayStatus IRelay.Status
        {
            // The IRelay status is the proxy's own status from the base class.
            get { return Status; }
        }

        /// <summary>
        /// Occurs when the status of the Getter has changed.
        /// </summary>
        event EventHandler<EventArgs<RelayStatus>> IRelay.StatusChanged
        {
            // Handlers are stored on the base event and survive provider switches.
            add
            {
                StatusChanged += value;
            }
            // Removal uses the same base event that add used.
            remove
            {
                StatusChanged -= value;
            }
        }

        #endregion IRelay mapping
    }
}
