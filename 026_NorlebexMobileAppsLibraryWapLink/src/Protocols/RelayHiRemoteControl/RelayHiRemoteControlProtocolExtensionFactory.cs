/*
 * Builds an IRelayHiRemoteControlMasterExtension1 adapter over whichever RelayHiRemoteControl
 * master protocol an IWapLinkPlusMaster offers, preferring IRelayHiRemoteControlMaster2 and
 * falling back to IRelayHiRemoteControlMaster. IsProtocolExtensionSupported answers the same
 * question without creating anything. GetProtocolExtensionAsync wraps the creation path and
 * returns null when no adapter could be built.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl
{
    #region Class RelayHiRemoteControlProtocolExtensionFactory

    public sealed class RelayHiRemoteControlProtocolExtensionFactory : IProtocolExtensionFactory<IRelayHiRemoteControlMasterExtension1>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayHiRemoteControlProtocolExtensionFactory"/> class.
        /// </summary>
        public RelayHiRemoteControlProtocolExtensionFactory()
        {
        }

        #endregion

        #region IProtocolExtensionFactory Members

        /// <summary>
        /// Queries if protocol extension is supported by <paramref name="wapLinkPlusMaster"/>.
        /// </summary>
        public bool IsProtocolExtensionSupported(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            // The method returns true if either protocol is supported, matching the two branches
            // CreateProtocolExtensionAsync can take.
            return wapLinkPlusMaster.IsProtocolSupported<IRelayHiRemoteControlMaster2>() ||
                   wapLinkPlusMaster.IsProtocolSupported<IRelayHiRemoteControlMaster>();
        }

        /// <summary>
        /// Gets an protocol extension of <see cref="IRelayHiRemoteControlMasterExtension1"/> if protocol is supported by <paramref name="wapLinkPlusMaster"/>, return <c>null</c> otherwise.
        /// </summary>
        public async Task<IRelayHiRemoteControlMasterExtension1> GetProtocolExtensionAsync(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            // Only WapLinkPlusException is caught and logged here; any other exception from the
            // protocol lookups propagates to the caller.
            try
            {
                return await CreateProtocolExtensionAsync(wapLinkPlusMaster);
            }
            catch (WapLinkPlusException)
            {
                LogService.Log(this, LogSeverity.Error, "Failed to get protocol {0}", typeof(IRelayHiRemoteControlMasterExtension1), default(CallerInformationSeparator), nameof(GetProtocolExtensionAsync));
            }
            // This line is reached only after a caught WapLinkPlusException, so callers see null
            // for both failure and lack of support.
            return null;
        }

        private async Task<IRelayHiRemoteControlMasterExtension1> CreateProtocolExtensionAsync(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            // When both protocols are supported, the IRelayHiRemoteControlMaster2 branch is tried
            // first and wins.
            if (wapLinkPlusMaster.IsProtocolSupported<IRelayHiRemoteControlMaster2>())
            {
                var master2 = await wapLinkPlusMaster.GetProtocolAsync<IRelayHiRemoteControlMaster2>();
                // If GetProtocolAsync returns null despite reported support, control falls through
                // to try IRelayHiRemoteControlMaster.
                if (master2 != null)
                {
                    return new RelayHiRemoteControlMaster2BasedExtension1(master2);
                }
            }
            if (wapLinkPlusMaster.IsProtocolSupported<IRelayHiRemoteControlMaster>())
            {
                var master1 = await wapLinkPlusMaster.GetProtocolAsync<IRelayHiRemoteControlMaster>();
                if (master1 != null)
                {
                    return new RelayHiRemoteControlMasterBasedExtension1(master1);
                }
            }
            // This is reached when neither protocol is supported or every supported lookup
            // returned null.
            LogService.Log(this, LogSeverity.Error, "Accessory does not support any RelayHiRemoteControlMaster protocol.", default(CallerInformationSeparator), nameof(CreateProtocolExtensionAsync));
            return null;
        }

        #endregion

    }

    #endregion
}
