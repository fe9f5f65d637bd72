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
    public sealed class MuteRelayProxy : RelayProxyBase<IMuteRelay>, IMuteRelay
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MuteRelayProxy" /> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        public MuteRelayProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.RelayProvider.HiFeatureRelayProvider.MuteRelay)
        {
        }

        /// <summary>
        /// Mute/unmute Hi and Cros devices.
        /// </summary>
        /// <param name="enableMute">Whether to mute or unmute.</param>
        /// <param name="side">The side.</param>
        /// <returns>Task.</returns>
        public Task MuteMicAsync(bool enableMute, ActionSide side = ActionSide.Both)
        {
            // The default ActionSide.Both is applied at this call site. Callers of the interface
            // get whatever default that interface declares.
            return Subject.MuteMicAsync(enableMute, side);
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
