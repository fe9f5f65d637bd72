/*
 * Relay that sends a balance position to the connected remote-control protocol. It fails with
 * RelayException when the relay isn't Connected, and wraps protocol errors in RelayException.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Library.WapLinkPlus;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.HiFeature
{
    public sealed class CrosBalanceRelay : SingleProtocolRelayBase<IRelayHiRemoteControlMaster2>, ICrosBalanceRelay
    {
        public CrosBalanceRelay(IProtocolProvider<IRelayHiRemoteControlMaster2> protocolProvider)
            : base(protocolProvider)
        {
        }

        /// <summary>
        /// The byte is passed through unchanged; no range check happens here.
        /// </summary>
        public async Task SetBalancePositionAsync(byte balancePosition)
        {
            // Because the method is async, a missing connection faults the returned task before
            // anything is sent.
            EnsureIsConnected();
            try
            {
                await Protocol.SetBalanceIndexAsync(balancePosition);
            }
            catch (WapLinkPlusException e)
            {
                // Only WapLinkPlusException is wrapped; any other exception propagates unchanged.
                throw new RelayException("Error while sending request.", e);
            }
        }
    }
}
