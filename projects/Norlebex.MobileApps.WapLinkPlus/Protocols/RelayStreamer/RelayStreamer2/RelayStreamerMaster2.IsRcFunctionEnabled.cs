/*
 * Asks the relay streamer over protocol version 2 whether its RC function is enabled, and returns
 * the response's flag after checking its status.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2
{
    internal sealed partial class RelayStreamerMaster2
    {
        public async Task<bool> IsRcFunctionEnabledAsync()
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Verbose, "Sending IsRcFunctionEnabled Request");

            // ConfigureAwait(false) lets the status check and the return run on any thread, not on
            // the caller's captured context.
            var response = await ProtectAsync(p => p.SendIsRcFunctionEnabledReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);

            EnsureSuccessfulResult(response.status);

            return response.enabled;
        }
    }
}
