/*
 * Mutes one side by setting the balance index to a preset position read from the protocol.
 * MuteHiAsync uses HiMuteBalancePosition and MuteCrosAsync uses CrosMuteBalancePosition. Both
 * follow the same sequence: check the connection, send the request, then turn WapLinkPlusException
 * into RelayException.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Library.WapLinkPlus;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.HiFeature
{
    public sealed class CrosMuteRelay : SingleProtocolRelayBase<IRelayHiRemoteControlMaster2>, ICrosMuteRelay
    {
        public CrosMuteRelay(IProtocolProvider<IRelayHiRemoteControlMaster2> protocolProvider)
            : base(protocolProvider)
        {
        }

        public async Task MuteHiAsync()
        {
            EnsureIsConnected();
            try
            {
                // The preset is read from the current Protocol at call time, not cached by the
                // relay.
                await Protocol.SetBalanceIndexAsync(Protocol.HiMuteBalancePosition);
            }
            catch (WapLinkPlusException e)
            {
                // The original protocol exception is kept as the inner exception; other exception
                // types pass through unwrapped.
                throw new RelayException("Error while sending request.", e);
            }
        }

        public async Task MuteCrosAsync()
        {
            EnsureIsConnected();
            try
            {
                await Protocol.SetBalanceIndexAsync(Protocol.CrosMuteBalancePosition);
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request.", e);
            }
        }
    }
}
