/*
 * Fetches fitting blob data, either the blob info or the blob itself, from a given master through
 * the relay streamer protocol extension. Both methods take the same path: ask the factory for the
 * extension, throw ProtocolNotAvailableException when it returns null, then await the request and
 * rewrap any WapLinkPlusException as RelayException with the original kept as the inner exception.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.MobileApps.WapLinkPlus.Protocols;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Common;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.Providers
{
    /// <summary>
    /// <see cref="IFittingBlobProvider"/> implementation.
    /// </summary>
    public sealed class FittingBlobProvider : IFittingBlobProvider
    {
        /// <summary>
        /// Shared by both methods. No extension instance is kept here, so each call resolves the
        /// extension anew for the master passed in.
        /// </summary>
        private readonly IProtocolExtensionFactory<IRelayStreamerMasterExtension1> _protocolExtensionFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="FittingBlobProvider"/> class.
        /// </summary>
        /// <param name="protocolExtensionFactory">The protocolexition factory.</param>
        public FittingBlobProvider(IProtocolExtensionFactory<IRelayStreamerMasterExtension1> protocolExtensionFactory)
        {
            // A null factory fails at construction instead of on the first request.
            _protocolExtensionFactory = Guard.ArgumentNotNull(protocolExtensionFactory, "protocolExtensionFactory");
        }

        /// <inheritdoc/>
        public async Task<byte[]> GetFittingBlobInfoAsync(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            var protocolExtension = await _protocolExtensionFactory.GetProtocolExtensionAsync(wapLinkPlusMaster);

            // A null result becomes an exception naming the interface type, so callers never
            // receive a null extension.
            if (protocolExtension == null)
            {
                throw new ProtocolNotAvailableException(typeof(IRelayStreamerMasterExtension1));
            }

            try
            {
                return await protocolExtension.GetFittingBlobInfoAsync();
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while getting blob info.", e);
            }
        }

        /// <inheritdoc/>
        public async Task<byte[]> GetFittingBlobAsync(IWapLinkPlusMaster wapLinkPlusMaster)
        {
            var protocolExtension = await _protocolExtensionFactory.GetProtocolExtensionAsync(wapLinkPlusMaster);

            if (protocolExtension == null)
            {
                throw new ProtocolNotAvailableException(typeof(IRelayStreamerMasterExtension1));
            }

            try
            {
                return await protocolExtension.GetFittingBlobAsync();
            }
            catch (WapLinkPlusException e)
            {
                // Same translation as the blob info request, including the same message text.
                throw new RelayException("Error while getting blob info.", e);
            }
        }
    }
}
