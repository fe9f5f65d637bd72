/*
 * Mutes or unmutes an accessory's microphone by passing the request to the hi remote control
 * protocol held by the relay base. The model side is translated into the protocol's action side on
 * the way. A WapLinkPlusException from the protocol reaches callers as a RelayException, with the
 * original as the inner exception.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Extensions;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.HiFeature
{
    public sealed class MuteRelay : SingleProtocolRelayBase<IRelayHiRemoteControlMasterExtension1>, IMuteRelay
    {
        #region Constructors and Destructors

        public MuteRelay(IProtocolProvider<IRelayHiRemoteControlMasterExtension1> protocolExtensionProvider)
            : base(protocolExtensionProvider)
        {
        }

        #endregion

        #region Public Methods and Operators

        public async Task MuteMicAsync(bool enableMute, ActionSide side = ActionSide.All)
        {
            Guard.ArgumentIsDefined(side, "side");
            // The side is validated before the connection check, so an undefined value fails even
            // when disconnected; EnsureIsConnected runs before Protocol is used.
            EnsureIsConnected();

            try
            {
                await Protocol.MuteMicAsync(enableMute, side.ToHiActionSide());
            }
            catch (WapLinkPlusException exception)
            {
                // Callers see one exception type for transport failures, and the protocol error
                // stays available as the inner exception.
                throw new RelayException("Error while sending request.", exception);
            }
        }


        #endregion
    }
}
