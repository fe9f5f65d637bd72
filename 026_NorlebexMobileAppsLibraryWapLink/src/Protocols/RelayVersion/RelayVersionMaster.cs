/*
 * Asks the connected relay for its API version and turns the major, minor and patch fields of the
 * reply into a System.Version.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Utilities;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Protocols.RelayVersion;


namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayVersion
{
    #region Protocol
    internal sealed class RelayVersionMaster : MasterProtocol<Norlebex.Wap.Papi.Protocols.IRelayVersionMaster, IProtocolCtrlCallbacks>, IRelayVersionMaster
    {
        public RelayVersionMaster(IEndpoint<Norlebex.Wap.Papi.Protocols.IRelayVersionMaster, IProtocolCtrlCallbacks> endpoint, AsyncLock wapLock, IProtocolExceptionProtector protector)
            : base(endpoint, wapLock, protector)
        {
        }

        public async Task<Version> GetApiVersionAsync()
        {
            // Runs before the request is logged or sent, so the connection check happens ahead of
            // any traffic.
            EnsureConnected();
            LogService.Log(this, LogSeverity.Debug, "Sending GetApiVersionAsync Request");
            // The request goes through ProtectAsync with the timeout in milliseconds taken from
            // Configuration.
            var rsp = await ProtectAsync(p => p.SendGetApiVersionReq(Configuration.WapLinkPlusTimeoutMilliseconds));
            // Build is fixed at 0 and patch goes into the fourth (revision) slot, so a reply of
            // major 2, minor 5, patch 3 gives 2.5.0.3.
            return new Version((int)rsp.major, (int)rsp.minor, 0, (int)rsp.patch);
        }
    }
    #endregion

}
