using System.Diagnostics;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2;
using RelayException = Norlebex.MobileApps.CommunicationProvider.Relay.RelayException;

using System.Threading.Tasks;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.HiFeature
{
    /// <summary>
    /// CrosBalanceRelay for reading and writing Cros balance volume.
    /// </summary>
    public sealed class CrosBalanceRelay : SingleProtocolRelayBase<IRelayHiRemoteControlMaster2>, ICrosBalanceRelay
    {
        #region constructors + destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CrosBalanceRelay"/> class.
        /// </summary>
        /// <param name="protocolProvider">Provider for <see cref="IRelayHiRemoteControlMaster2"/>.</param>
        public CrosBalanceRelay(ProtocolProvider.IProtocolProvider<IRelayHiRemoteControlMaster2> protocolProvider)
            : base(protocolProvider)
        {
        }

        #endregion

        #region public/external methods

        /// <summary>
        /// Sets cros balance position.
        /// </summary>
        /// <param name="balancePosition">The cros balance position.</param>
        /// <returns>Async Task.</returns>
        [DebuggerStepThrough]
        public async Task SetBalancePositionAsync(byte balancePosition)
        {
            // Throws a RelayException when the relay status is not Connected, before anything is
            // sent.
            EnsureIsConnected();

            try
            {
                // The position is passed on unchanged; this method does no range check of its own.
                await Protocol.SetBalanceIndexAsync(balancePosition);
            }
            catch (WapLinkPlusException e)
            {
                // Protocol errors are wrapped so callers only need to handle RelayException.
                throw new RelayException("Error while sending request.", e);
            }
        }

        #endregion
    }
}
