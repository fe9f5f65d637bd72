/*
 * Reads an accessory's API version through the RelayVersion protocol of a WapLinkPlus master. If
 * the protocol is unsupported, the method logs a warning and returns UnknownVersionInfo. If the
 * protocol is supported but cannot be obtained, or the read fails, the caller gets a
 * WapLinkPlusException. On success the version is wrapped in an AccessoryVersionInfo whose first
 * argument is true.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Library.WapLinkPlus;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayVersion;
using Norlebex.MobileApps.ProductCatalog;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.Providers
{
    public sealed class AccessoryVersionProvider : IAccessoryVersionProvider
    {
        public async Task<AccessoryVersionInfo> GetApiVersionAsync(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            AccessoryVersionInfo result;
            Guard.ArgumentNotNull(wapLinkPlusMaster, "wapLinkPlusMaster");

            // The support check comes before GetProtocolAsync so a missing protocol gives the
            // unknown-version result rather than an exception.
            if (!wapLinkPlusMaster.IsProtocolSupported<IRelayVersionMaster>())
            {
                LogService.Log(this, LogSeverity.Warning, "Protocol IRelayVersionMaster is not supported.");
                result = AccessoryVersionInfo.UnknownVersionInfo;
            }
            else
            {
                var versionRelay = await wapLinkPlusMaster.GetProtocolAsync<IRelayVersionMaster>();
                // A supported protocol that still comes back null counts as an error, unlike the
                // unsupported case above.
                if (versionRelay == null)
                {
                    throw new WapLinkPlusException("Unable to get the RelayVersion protocol required to get the accessory version.");
                }

                try
                {
                    var apiVersion = await versionRelay.GetApiVersionAsync();
                    result = new AccessoryVersionInfo(true, apiVersion);
                }
                catch (WapLinkPlusException)
                {
                    // Only WapLinkPlusException is logged, and it is rethrown unchanged.
                    LogService.Log(this, LogSeverity.Error, "Exception occured in getting version.");
                    throw;
                }
            }

            return result;
        }
    }
}
