/*
 * Wraps a master connection's relay-streamer protocol in a single extension interface, preferring
 * IRelayStreamerMaster2 and falling back to IRelayStreamerMaster. IsProtocolExtensionSupported is
 * a quick check that either protocol is advertised. GetProtocolExtensionAsync calls
 * CreateProtocolExtensionAsync and turns a WapLinkPlusException into a logged error and a null
 * result, so callers must handle null.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer
{
    public sealed class RelayStreamerProtocolExtensionFactory : IProtocolExtensionFactory<IRelayStreamerMasterExtension1>
    {
        public bool IsProtocolExtensionSupported(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            // True if either protocol is advertised; this does not guarantee that GetProtocolAsync
            // will later return a non-null instance.
            return wapLinkPlusMaster.IsProtocolSupported<IRelayStreamerMaster2>() || wapLinkPlusMaster.IsProtocolSupported<IRelayStreamerMaster>();
        }

        public async Task<IRelayStreamerMasterExtension1> GetProtocolExtensionAsync(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            IRelayStreamerMasterExtension1 relayStreamerMasterExtension1;
            // Only WapLinkPlusException is caught here; any other exception reaches the caller.
            try
            {
                relayStreamerMasterExtension1 = await CreateProtocolExtensionAsync(wapLinkPlusMaster);
            }
            catch (WapLinkPlusException)
            {
                LogService.Log(this, LogSeverity.Error, "Failed to get protocol {0}", typeof(IRelayStreamerMasterExtension1));
                relayStreamerMasterExtension1 = null;
            }
            return relayStreamerMasterExtension1;
        }

        public async Task<IRelayStreamerMasterExtension1> CreateProtocolExtensionAsync(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            // The newer protocol is tried first, so the IRelayStreamerMaster2 adapter is chosen
            // when both are supported. A null result falls through to the older protocol rather
            // than failing.
            if (wapLinkPlusMaster.IsProtocolSupported<IRelayStreamerMaster2>())
            {
                IRelayStreamerMaster2 relayStreamerMaster2 = await wapLinkPlusMaster.GetProtocolAsync<IRelayStreamerMaster2>();
                if (relayStreamerMaster2 != null)
                {
                    return new RelayStreamerMaster2BasedExtension1(relayStreamerMaster2);
                }
            }
            if (wapLinkPlusMaster.IsProtocolSupported<IRelayStreamerMaster>())
            {
                IRelayStreamerMaster relayStreamerMaster = await wapLinkPlusMaster.GetProtocolAsync<IRelayStreamerMaster>();
                if (relayStreamerMaster != null)
                {
                    return new RelayStreamerMasterBasedExtension1(relayStreamerMaster);
                }
            }
            // Reached when neither protocol is supported or when each lookup returned null.
            LogService.Log(this, LogSeverity.Error, "Accessory does not support any RelayStreamerMaster protocol.");
            return null;
        }
    }
}
