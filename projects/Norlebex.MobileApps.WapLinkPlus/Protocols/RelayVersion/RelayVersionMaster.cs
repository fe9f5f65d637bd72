/*
 * Asks the connected relay for its API version over the relay-version master protocol and returns
 * it as a System.Version; connection checks, locking and exception handling come from the
 * MasterProtocol base that the constructor feeds.
 */
namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayVersion
{
    using System;
    using System.Threading.Tasks;

    using Norlebex.MobileApps.Core.Logging;
    using Norlebex.MobileApps.Core.Threading;
    using Norlebex.Wap.Papi.Protocols;
    using static Norlebex.Wap.Papi.Protocols.RelayVersion;

    using RelayVersionMasterProtocol = Norlebex.Wap.Papi.Protocols.IRelayVersionMaster;

	internal sealed class RelayVersionMaster : MasterProtocol<RelayVersionMasterProtocol, Norlebex.Wap.Papi.Protocols.Common.IProtocolCtrlCallbacks>, IRelayVersionMaster 
    {
        public RelayVersionMaster(
            IEndpoint<RelayVersionMasterProtocol, Norlebex.Wap.Papi.Protocols.Common.IProtocolCtrlCallbacks> endpoint,
            AsyncLock wapLock,
            IProtocolExceptionProtector protector)
            : base(endpoint, wapLock, protector)
        {
        }

        public async Task<Version> GetApiVersionAsync()
        {
            // Checked before anything is logged or sent, so no request goes out from this method
            // when the check fails.
            this.EnsureConnected();

            LogService.Log(this, LogSeverity.Debug, "Sending GetApiVersionAsync Request");
            var response = await this.ProtectAsync(p => p.SendGetApiVersionReq(Configuration.WapLinkPlusTimeoutMilliseconds));
            // The patch number lands in Revision and Build is fixed at 0, so major 2, minor 5,
            // patch 3 gives 2.5.0.3.
            return new Version(response.major, response.minor, 0, response.patch);
        }
    }
}
