/*
 * Mutes or unmutes the accessory microphone on one or both sides through the RelayHiRemoteControl
 * extension protocol supplied by a protocol provider. The side is validated and the connection
 * checked before the request is sent. A library WapLinkPlusException is rethrown as a
 * RelayException with the original kept as the inner exception.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.WapLinkPlus;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using CommonModel = Norlebex.MobileApps.Model.Common;
using LibraryHidden = Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.HiFeature
{
    public sealed class MuteRelay : SingleProtocolRelayBase<LibraryHidden.IRelayHiRemoteControlMasterExtension1>, IMuteRelay
    {
        public MuteRelay(IProtocolProvider<LibraryHidden.IRelayHiRemoteControlMasterExtension1>
            protocolExtensionProvider) : base(protocolExtensionProvider)
        {
        }

        public async Task MuteMicAsync(bool enableMute,
            CommonModel.ActionSide side = CommonModel.ActionSide.Both)
        {
            // The side defaults to Both and is validated before EnsureIsConnected, so an undefined
            // value fails before any request.
            Guard.ArgumentIsDefined(side, "side");

            EnsureIsConnected();

            try
            {
                await Protocol.MuteMicAsync(enableMute, side.ToHiActionSide());
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request.", e);
            }
        }
    }
}
