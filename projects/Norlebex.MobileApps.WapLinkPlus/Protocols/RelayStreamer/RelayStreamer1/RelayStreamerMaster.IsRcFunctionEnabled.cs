/*
 * Asks the connected relay streamer whether its RC function is enabled and returns the flag from
 * the response.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1
{
    internal sealed partial class RelayStreamerMaster
    {
        public async Task<bool> IsRcFunctionEnabledAsync()
        {
            this.EnsureConnected();

            LogService.Log(this, LogSeverity.Info, "Sending IsRcFunctionEnabled Request");

            // The request goes through ProtectAsync with the configured WapLinkPlus timeout, and
            // EnsureSuccessfulResult checks the status before the flag is returned.
            var rsp = await this.ProtectAsync(p => p.SendIsRcFunctionEnabledReq(Configuration.WapLinkPlusTimeoutMilliseconds));

            this.EnsureSuccessfulResult(rsp.status);
            return rsp.enabled;
        }
    }
}
