/*
 * Produces the version 1 remote-control extension from whichever remote-control protocol the
 * connected master exposes, preferring version 2 over version 1. IsProtocolExtensionSupported only
 * reports whether either protocol is supported. GetProtocolExtensionAsync tries the version 2
 * protocol first, falls back to version 1, and wraps the chosen protocol in the matching adapter
 * class. Unsupported protocols and WapLinkPlusException failures both end in a null result, so
 * callers must check for null.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2;
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1.Types;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl
{
    /// <summary>
    /// Provides a factory for creating instances of <see cref="IRelayHiRemoteControlMasterExtension1"/>.
    /// </summary>
    public sealed class RelayHiRemoteControlProtocolExtensionFactory : IProtocolExtensionFactory<IRelayHiRemoteControlMasterExtension1>
    {
        /// <inheritdoc />
        public bool IsProtocolExtensionSupported(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            //We support extension 1 if either master1 or master2 are supported, because extension1 is a gapped one
            return wapLinkPlusMaster.IsProtocolSupported<IRelayHiRemoteControlMaster2>()
                || wapLinkPlusMaster.IsProtocolSupported<IRelayHiRemoteControlMaster>();
        }

        /// <inheritdoc />
        public async Task<IRelayHiRemoteControlMasterExtension1> GetProtocolExtensionAsync(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            try
            {
                return await CreateProtocolExtensionAsync(wapLinkPlusMaster);
            }
            catch (WapLinkPlusException)
            {
                // Only WapLinkPlusException is caught and logged here; any other exception thrown
                // while fetching a protocol propagates to the caller.
                LogService.Log(this, LogSeverity.Error, "Failed to get protocol {0}", typeof(IRelayHiRemoteControlMasterExtension1));
            }
            return null;
        }

        private async Task<IRelayHiRemoteControlMasterExtension1> CreateProtocolExtensionAsync(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            // A master that supports both versions gets the version 2 based adapter; if version 2
            // is supported but GetProtocolAsync returns null, control falls through and version 1
            // is tried.
            if (wapLinkPlusMaster.IsProtocolSupported<IRelayHiRemoteControlMaster2>())
            {
                var protocol = await wapLinkPlusMaster.GetProtocolAsync<IRelayHiRemoteControlMaster2>();
                if (protocol != null)
                {
                    return new RelayHiRemoteControlMaster2BasedExtension1(protocol);
                }
            }

            if (wapLinkPlusMaster.IsProtocolSupported<IRelayHiRemoteControlMaster>())
            {
                var protocol = await wapLinkPlusMaster.GetProtocolAsync<IRelayHiRemoteControlMaster>();
                if (protocol != null)
                {
                    return new RelayHiRemoteControlMasterBasedExtension1(protocol);
                }
            }

            // Reached when neither protocol is supported or every supported fetch returned null;
            // this null passes straight through GetProtocolExtensionAsync without a second log
            // entry.
            LogService.Log(this, LogSeverity.Error, "Accessory does not support any RelayHiRemoteControlMaster protocol.");
            return null;
        }
    }
}
