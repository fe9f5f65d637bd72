using System.Diagnostics;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2;
using RelayException = Norlebex.MobileApps.CommunicationProvider.Relay.RelayException;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.HiFeature
{
    /// <summary>
    /// CrosMuteRelay for sending mute commands.
    /// </summary>
    public sealed class CrosMuteRelay : SingleProtocolRelayBase<IRelayHiRemoteControlMaster2>, ICrosMuteRelay
    {
        #region constructors + destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CrosMuteRelay"/> class.
        /// </summary>
        /// <param name="protocolProvider">Provider for <see cref="IRelayHiRemoteControlMaster2"/>.</param>
        public CrosMuteRelay(ProtocolProvider.IProtocolProvider<IRelayHiRemoteControlMaster2> protocolProvider)
            : base(protocolProvider)
        {
        }

        #endregion

        #region public/external methods

        /// <summary>
        /// Mutes the Hi, by setting the Hi balance position to the mute position.
        /// </summary>
        /// <returns>Async Task.</returns>
        [DebuggerStepThrough]
        public async Task MuteHiAsync()
        {
            // Muting needs a connected relay; otherwise a RelayException is thrown before any
            // request.
            EnsureIsConnected();
            try
            {
                // The mute position comes from the current protocol instance, so it follows
                // whichever device protocol is active.
                await Protocol.SetBalanceIndexAsync(Protocol.HiMuteBalancePosition);
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request.", e);
            }
        }

        /// <summary>
        /// Mutes the Cros, by setting the Cros balance position to the mute position.
        /// </summary>
        /// <returns>Async Task.</returns>
        [DebuggerStepThrough]
        public async Task MuteCrosAsync()
        {
            EnsureIsConnected();
            try
            {
                // Cros is muted with the same balance request as Hi, only with the Cros mute
                // position, so the two mutes replace each other's balance setting.
                await Protocol.SetBalanceIndexAsync(Protocol.CrosMuteBalancePosition);
            }
            catch (WapLinkPlusException e)
            {
                // As in MuteHiAsync, protocol failures surface as RelayException.
                throw new RelayException("Error while sending request.", e);
            }
        }

        #endregion
    }
}
