/*
 * Sends volume step and absolute volume requests to an accessory through the hi remote control
 * protocol held by the relay base. Both methods validate their enum arguments and call
 * EnsureIsConnected before touching Protocol. They convert model enums to protocol enums and
 * rewrap WapLinkPlusException as RelayException.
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
    public sealed class VolumeRelay : SingleProtocolRelayBase<IRelayHiRemoteControlMasterExtension1>, IVolumeRelay
    {
        #region Constructors and Destructors

        public VolumeRelay(IProtocolProvider<IRelayHiRemoteControlMasterExtension1> protocolExtensionProvider)
            : base(protocolExtensionProvider)
        {
        }

        #endregion

        #region Public Methods and Operators

        public async Task ChangeVolumeAsync(VolumeDirection direction, ActionSide side = ActionSide.All)
        {
            Guard.ArgumentIsDefined(direction, "direction");
            Guard.ArgumentIsDefined(side, "side");
            // Both enums are checked before the connection check, so invalid arguments fail
            // whatever the connection state is.
            EnsureIsConnected();

            try
            {
                // The direction and the side are each converted to the protocol's own enum types
                // before sending.
                await Protocol.ChangeVolumeAsync(direction.ToWapLinkPlusVolumeDirection(), side.ToHiActionSide());
            }
            catch (WapLinkPlusException exception)
            {
                throw new RelayException("Error while sending request.", exception);
            }
        }

        /// <summary>
        /// The volume value is passed to the protocol unchecked, so any range rule for this signed
        /// byte is enforced, if at all, by the protocol.
        /// </summary>
        public async Task SetVolumeAsync(sbyte volume, ActionSide side = ActionSide.All)
        {
            Guard.ArgumentIsDefined(side, "side");
            EnsureIsConnected();

            try
            {
                await Protocol.SetVolumeAsync(volume, side.ToHiActionSide());
            }
            catch (WapLinkPlusException exception)
            {
                throw new RelayException("Error while sending request.", exception);
            }
        }

        #endregion
    }
}
