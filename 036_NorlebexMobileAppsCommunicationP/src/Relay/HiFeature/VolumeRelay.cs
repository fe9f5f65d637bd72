/*
 * Changes accessory volume through the RelayHiRemoteControl extension protocol, for one or both
 * sides. It can either step the volume in a direction or set an absolute level. Both methods
 * follow the same order: validate enum arguments, call EnsureIsConnected, send the request, and
 * wrap any WapLinkPlusException in a RelayException that keeps it as the inner exception.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.WapLinkPlus;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using CommonModel = Norlebex.MobileApps.Model.Common;
using RelayHiRemoteControl = Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.HiFeature
{
    public sealed class VolumeRelay : SingleProtocolRelayBase<RelayHiRemoteControl.IRelayHiRemoteControlMasterExtension1>
        , IVolumeRelay
    {
        public VolumeRelay(IProtocolProvider<RelayHiRemoteControl.IRelayHiRemoteControlMasterExtension1>
            protocolExtensionProvider) : base(protocolExtensionProvider)
        {
        }

        public async Task ChangeVolumeAsync(CommonModel.VolumeDirection direction,
            CommonModel.ActionSide side = CommonModel.ActionSide.Both)
        {
            Guard.ArgumentIsDefined(direction, "direction");
            Guard.ArgumentIsDefined(side, "side");

            EnsureIsConnected();

            try
            {
                // Only side is converted with ToHiActionSide; direction is passed as the model
                // VolumeDirection.
                await Protocol.ChangeVolumeAsync(direction, side.ToHiActionSide());
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request.", e);
            }
        }

        /// <summary>
        /// volume is an sbyte, from -128 to 127, and this method makes no range check; only side is
        /// validated.
        /// </summary>
        public async Task SetVolumeAsync(sbyte volume,
            CommonModel.ActionSide side = CommonModel.ActionSide.Both)
        {
            Guard.ArgumentIsDefined(side, "side");

            EnsureIsConnected();

            try
            {
                await Protocol.SetVolumeAsync(volume, side.ToHiActionSide());
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request.", e);
            }
        }
    }
}
