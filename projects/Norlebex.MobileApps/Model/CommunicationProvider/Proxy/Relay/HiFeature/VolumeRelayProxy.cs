using System;
using System.Threading.Tasks;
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
    public sealed class VolumeRelayProxy : RelayProxyBase<IVolumeRelay>, IVolumeRelay
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VolumeRelayProxy" /> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        public VolumeRelayProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.RelayProvider.HiFeatureRelayProvider.VolumeRelay)
        {
        }

        /// <summary>
        /// Changes volume one step in either direction.
        /// </summary>
        /// <param name="direction">Determines in which direction the volume adjustment shall be applied.</param>
        /// <param name="side">The side.</param>
        public Task ChangeVolumeAsync(VolumeDirection direction, ActionSide side = ActionSide.Both)
        {
            // This method moves the volume one step relative to the current level, while
            // SetVolumeAsync sets an absolute level. Both default to ActionSide.Both.
            return Subject.ChangeVolumeAsync(direction, side);
        }

        /// <summary>
        /// Sets the volume to the given value.
        /// </summary>
        /// <param name="volume">The volume value.</param>
        /// <param name="side">The side.</param>
        /// <returns></returns>
        public Task SetVolumeAsync(sbyte volume, ActionSide side = ActionSide.Both)
        {
            // The signed byte is passed through without range checks, so negative values reach the
            // relay as given.
            return Subject.SetVolumeAsync(volume, side);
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
