using System.Threading.Tasks;

using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.WapLinkPlus;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.HiFeature
{
    /// <summary>
    /// An implementation of the <see cref="IZoomRelay"/>.
    /// </summary>
    public sealed class ZoomRelay : SingleProtocolRelayBase<IRelayHiRemoteControlMasterExtension1>, IZoomRelay
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ZoomRelay"/>.
        /// </summary>
        /// <param name="protocolExtensionProvider">The protocol extension provider used to provide the WapLink master protocol.</param>
        public ZoomRelay(IProtocolProvider<IRelayHiRemoteControlMasterExtension1> protocolExtensionProvider)
            : base(protocolExtensionProvider)
        {
        }

        /// <summary>
        /// An asynchronous method for setting the <see cref="ZoomPosition"/> of the hearing device.
        /// </summary>
        /// <param name="zoomPosition">The zoom position to set.</param>
        public async Task SetZoomPositionAsync(ZoomPosition zoomPosition)
        {
            // Values outside the enum are rejected before any connection check or device traffic.
            Guard.ArgumentIsDefined(zoomPosition, "zoomPosition");

            // Checked before sending so that a closed link fails here rather than inside the
            // protocol call.
            EnsureIsConnected();

            try
            {
                await Protocol.SetZoomAsync(zoomPosition).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (WapLinkPlusException e)
            {
                // Protocol errors are wrapped so callers only have to handle RelayException; other
                // exception types pass through unchanged.
                throw new RelayException("Error while sending request.", e);
            }
        }
    }
}
