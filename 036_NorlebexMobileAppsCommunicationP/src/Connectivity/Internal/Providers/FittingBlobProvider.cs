/*
 * Reads fitting blob data from a device through the relay streamer protocol extension, with one
 * method for the blob info and one for the blob itself. Each call resolves the extension again for
 * the given master. A null extension becomes ProtocolNotAvailableException, and a
 * WapLinkPlusException from the device call is rethrown as RelayException.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.Providers
{
    using System;
    using System.Threading.Tasks;

    using Norlebex.MobileApps.CommunicationProvider.Relay;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Library.WapLinkPlus;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Common;

    public sealed class FittingBlobProvider : IFittingBlobProvider
    {
        /// <summary>
        /// The factory is the only state kept; no extension instance is cached, so every call works
        /// against the master passed in.
        /// </summary>
        private readonly IProtocolExtensionFactory<IRelayStreamerMasterExtension1> _protocolExtensionFactory;

        public FittingBlobProvider(IProtocolExtensionFactory<IRelayStreamerMasterExtension1> protocolExtensionFactory)
        {
            this._protocolExtensionFactory = Guard.ArgumentNotNull(protocolExtensionFactory, nameof(protocolExtensionFactory));
        }

        public async Task<byte[]> GetFittingBlobInfoAsync(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            var protocol = await this._protocolExtensionFactory.GetProtocolExtensionAsync(wapLinkPlusMaster).ConfigureAwait(false);
            // A null extension is turned into an exception, so the method never completes with a
            // null array for that reason.
            if (protocol == null)
            {
                throw new ProtocolNotAvailableException(typeof(IRelayStreamerMasterExtension1));
            }

            try
            {
                // Only WapLinkPlusException is wrapped, and it is kept as the inner exception; any
                // other exception passes through unchanged.
                return await protocol.GetFittingBlobInfoAsync().ConfigureAwait(false);
            }
            catch (WapLinkPlusException ex)
            {
                throw new RelayException("Error while getting blob info.", ex);
            }
        }

        public async Task<byte[]> GetFittingBlobAsync(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            // Follows the same resolve, check and wrap steps as GetFittingBlobInfoAsync, but asks
            // the extension for the blob itself.
            var protocol = await this._protocolExtensionFactory.GetProtocolExtensionAsync(wapLinkPlusMaster).ConfigureAwait(false);
            if (protocol == null)
            {
                throw new ProtocolNotAvailableException(typeof(IRelayStreamerMasterExtension1));
            }

            try
            {
                return await protocol.GetFittingBlobAsync().ConfigureAwait(false);
            }
            catch (WapLinkPlusException ex)
            {
                throw new RelayException("Error while getting blob info.", ex);
            }
        }
    }
}
