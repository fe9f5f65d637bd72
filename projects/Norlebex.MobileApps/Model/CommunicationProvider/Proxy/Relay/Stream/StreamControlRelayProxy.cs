using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Streaming;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Relay.Stream
{
    /// <summary>
    /// Transparently retrieves the Relay from the active communication provider.
    /// Implements buffering and event translation.
    /// </summary>
    public sealed class StreamControlRelayProxy : RelayProxyBase<IStreamControlRelay>, IStreamControlRelay
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StreamControlRelayProxy" /> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        public StreamControlRelayProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.RelayProvider.StreamRelayProvider.StreamControlRelay)
        {
        }

        /// <summary>
        /// Activates given stream source.
        /// </summary>
        /// <param name="streamIdentifier">The stream identifier.</param>
        /// <returns></returns>
        public Task ActivateStreamAsync(byte streamIdentifier)
        {
            // The stream identifier is a raw byte passed through without checks. Its meaning is
            // defined by the relay.
            return Subject.ActivateStreamAsync(streamIdentifier);
        }

        /// <summary>
        /// Stops streaming.
        /// </summary>
        /// <returns></returns>
        public Task DeactivateStreamAsync()
        {
            // This takes no identifier. It stops whatever stream the current relay has active.
            return Subject.DeactivateStreamAsync();
        }

        /// <summary>
        /// Sends a phone call action to the device specified by the stream identifier.
        /// </summary>
        /// <param name="streamIdentifier">The identifier of the active stream</param>
        /// <param name="action">The PhoneStreamCallAction to perform</param>
        /// <returns></returns>
        public Task InitiatePhoneCallActionAsync(byte streamIdentifier, PhoneStreamCallAction action)
        {
            // The identifier should name the active stream, but the proxy does not verify this.
            return Subject.InitiatePhoneCallActionAsync(streamIdentifier, action);
        }

        /// <summary>
        /// Changes the volume level for stream transmissions.
        /// </summary>
        /// <param name="volumeDirection">The volume direction.</param>
        /// <returns></returns>
        public Task ChangeVolumeAsync(VolumeDirection volumeDirection)
        {
            // This changes the volume of stream transmissions only. Device volume is handled by
            // VolumeRelayProxy. This overload has no side parameter.
            return Subject.ChangeVolumeAsync(volumeDirection);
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
