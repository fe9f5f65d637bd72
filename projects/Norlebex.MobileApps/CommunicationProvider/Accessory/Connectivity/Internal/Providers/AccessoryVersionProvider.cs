/*
 * Reads an accessory's API version over a WapLink Plus master through the RelayVersion protocol.
 * Support is checked first, and an unsupported protocol returns the unknown version info with only
 * a warning. Once the protocol is supported, a missing protocol instance or a failed query ends in
 * a WapLinkPlusException for the caller.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.ProductCatalog;
using Norlebex.MobileApps.WapLinkPlus;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.Providers
{
    public sealed class AccessoryVersionProvider : IAccessoryVersionProvider
    {
        public async Task<AccessoryVersionInfo> GetApiVersionAsync(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            AccessoryVersionInfo accessoryVersionInfo;
            Guard.ArgumentNotNull(wapLinkPlusMaster, "wapLinkPlusMaster");
            
            // This check runs before GetProtocolAsync, so a device without RelayVersion is
            // reported as unknown instead of failing.
            if (!wapLinkPlusMaster.IsProtocolSupported<WapLinkPlus.Protocols.RelayVersion.IRelayVersionMaster>())
            {
                LogService.Log(this, LogSeverity.Warning, "Protocol IRelayVersionMaster is not supported.");

                return AccessoryVersionInfo.UnknownVersionInfo;
            }
            
            var protocol = await wapLinkPlusMaster.GetProtocolAsync<WapLinkPlus.Protocols.RelayVersion.IRelayVersionMaster>();

            // A null instance here means the protocol was reported supported but could not be
            // obtained, so it is treated as an error.
            if (protocol == null)
            {
                throw new WapLinkPlusException("Unable to get the RelayVersion protocol required to get the accessory version.");
            }
            try
            {
                var version = await protocol.GetApiVersionAsync();
                accessoryVersionInfo = new AccessoryVersionInfo(true, version);
            }
            catch (WapLinkPlusException)
            {
                // The exception is logged and rethrown as is, keeping its stack trace; other
                // exception types pass through without a log entry.
                LogService.Log(this, LogSeverity.Error, "Exception occured in getting version.");

                throw;
            }

            return accessoryVersionInfo;
        }
    }
}
