/*
 * Wraps whichever relay streaming protocol the accessory offers in one extension object,
 * preferring IRelayStreamerMaster2 over IRelayStreamerMaster. IsProtocolExtensionSupported is true
 * when either protocol is supported. GetProtocolExtensionAsync calls CreateProtocolExtensionAsync
 * and turns a WapLinkPlusException into a logged error and a null result.
 * CreateProtocolExtensionAsync tries the newer protocol first and falls back to the older one when
 * the newer is unsupported or comes back null.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer
{
    /// <summary>
    /// Protocol extension factory for Relay Streaming Protocol. Extension with full support of 
    /// the protocol
    /// </summary>
    public sealed class RelayStreamerProtocolExtensionFactory : IProtocolExtensionFactory<IRelayStreamerMasterExtension1>
    {
        /// <inheritdoc />
        public bool IsProtocolExtensionSupported(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            return wapLinkPlusMaster.IsProtocolSupported<IRelayStreamerMaster2>()
                   || wapLinkPlusMaster.IsProtocolSupported<IRelayStreamerMaster>();
        }

        /// <inheritdoc />
        public async Task<IRelayStreamerMasterExtension1> GetProtocolExtensionAsync(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            try
            {
                return await CreateProtocolExtensionAsync(wapLinkPlusMaster);
            }
            catch (WapLinkPlusException)
            {
                // Only WapLinkPlusException is caught here, so any other exception from the
                // creation path still reaches the caller.
                LogService.Log(this, LogSeverity.Error, "Failed to get protocol {0}",
                    typeof(IRelayStreamerMasterExtension1));

                return null;
            }
        }

        /// <inheritdoc />
        public async Task<IRelayStreamerMasterExtension1> CreateProtocolExtensionAsync(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            if (wapLinkPlusMaster.IsProtocolSupported<IRelayStreamerMaster2>())
            {
                var relayStreamerMaster2 = await wapLinkPlusMaster.GetProtocolAsync<IRelayStreamerMaster2>();

                // A null from GetProtocolAsync is not treated as an error; control falls through
                // to the older protocol check.
                if (relayStreamerMaster2 != null)
                {
                    return new RelayStreamerMaster2BasedExtension1(relayStreamerMaster2);
                }
            }

            if (wapLinkPlusMaster.IsProtocolSupported<IRelayStreamerMaster>())
            {
                var relayStreamerMaster = await wapLinkPlusMaster.GetProtocolAsync<IRelayStreamerMaster>();

                if (relayStreamerMaster != null)
                {
                    return new RelayStreamerMasterBasedExtension1(relayStreamerMaster);
                }
            }

            // Reached when neither protocol is supported or both fetches returned null, so callers
            // get null here rather than an exception.
            LogService.Log(this, LogSeverity.Error, "Accessory does not support any RelayStreamerMaster protocol.");
            return null;
        }
    }
}
