/*
 * Client side of the streamer info protocol. Each request method checks the connection, logs, and
 * sends one request through the protector-wrapped endpoint with the configured timeout. A non-Ok
 * status is turned into a WapLinkPlusException before any response field is read. The endpoint,
 * shared lock and protector all go to the base class.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;
using static Norlebex.Wap.Papi.Protocols.RelayStreamerInfo;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamerInfo
{
    internal sealed class RelayStreamerInfoMaster : MasterProtocol<Norlebex.Wap.Papi.Protocols.IRelayStreamerInfoMaster, IProtocolCtrlCallbacks>, IRelayStreamerInfoMaster
    {
        public RelayStreamerInfoMaster(IEndpoint<Norlebex.Wap.Papi.Protocols.IRelayStreamerInfoMaster, IProtocolCtrlCallbacks> endpoint, AsyncLock wapLock, IProtocolExceptionProtector protector)
            : base(endpoint, wapLock, protector)
        {
        }

        public async Task<IStreamerType> GetTypeVersionAsync()
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Verbose, "Sending GetTypeVersion Request");

            var response = await ProtectAsync(
                p => p.SendGetTypeVersionReq(Configuration.WapLinkPlusTimeoutMilliseconds));
            // The status is checked before the type and version fields are read, so a failed reply
            // never yields a StreamerType.
            EnsureSuccessfulResult(response.status);

            return new StreamerType(response.ownType, response.ownVersion);
        }

        public async Task<byte[]> GetUniqueIdAsync()
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Verbose, "Sending GetUniqueId Request");

            var response = await ProtectAsync(
                p => p.SendGetUniqueIdReq(Configuration.WapLinkPlusTimeoutMilliseconds));
            EnsureSuccessfulResult(response.status);

            return response.uniqueID;
        }

        /// <summary>
        /// CallerMemberName fills callerName with the calling method, so a failed status in
        /// GetUniqueIdAsync throws "GetUniqueIdAsync responded with failure."
        /// </summary>
        private void EnsureSuccessfulResult(Result result, [System.Runtime.CompilerServices.CallerMemberName]string callerName = null)
        {
            Guard.ArgumentNotNull(callerName, "callerName");

            // Any status other than Result.Ok counts as a failure.
            if (result != Result.Ok)
            {
                throw new WapLinkPlusException(string.Format(CultureInfo.InvariantCulture, "{0} responded with failure.",
                    callerName));
            }
        }
    }
}
