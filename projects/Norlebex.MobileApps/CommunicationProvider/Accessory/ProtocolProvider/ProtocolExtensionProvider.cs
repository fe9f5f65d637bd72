using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.MobileApps.WapLinkPlus.Protocols;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider
{
    /// <summary>
    /// Base class for all <see cref="IProtocolProvider{TProtocol}"/> implementations.
    /// </summary>
    /// <typeparam name="TProtocolExtension">Type of the protocol extension.</typeparam>
    /// <remarks>
    /// This class supports any master protocol which uses a protocol extension interface (server).
    /// </remarks>
    public abstract class ProtocolExtensionProvider<TProtocolExtension> : ProtocolProviderBase<TProtocolExtension>
    {
        private readonly IProtocolExtensionFactory<TProtocolExtension> _protocolExtensionFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtocolExtensionProvider{TProtocolExtension}"/> class.
        /// </summary>
        /// <param name="wapDeviceConnection">The <see cref="IWapDeviceConnection"/>.</param>
        /// <param name="protocolExtensionFactory">The factory for protocol extensions.</param>
        protected ProtocolExtensionProvider(IWapDeviceConnection wapDeviceConnection, IProtocolExtensionFactory<TProtocolExtension> protocolExtensionFactory)
            : base(wapDeviceConnection)
        {
            _protocolExtensionFactory = Guard.ArgumentNotNull(protocolExtensionFactory, "protocolExtensionFactory");
        }

        /// <inheritdoc/>
        public override bool TryGetIsProtocolSupported(out bool isProtocolSupported)
        {
            // Returns false instead of throwing when the connection is unavailable, so callers can
            // tell "unknown" apart from "not supported".
            try
            {
                isProtocolSupported = _protocolExtensionFactory.IsProtocolExtensionSupported(WapDeviceConnection.WapLinkPlusMaster);
                return true;
            }
            catch (ConnectionException)
            {
                // The out value must be assigned on every path; false here carries no meaning
                // because the method returns false.
                isProtocolSupported = false;
                return false;
            }
        }

        /// <inheritdoc/>
        protected override async Task<TProtocolExtension> CreateProtocolInstanceAsync()
        {
            // No factory call is made unless the device connection is Connected; the result is
            // then the default, which is null for reference types.
            if (WapDeviceConnection.ConnectionState != DeviceConnectionState.Connected)
            {
                return default(TProtocolExtension);
            }

            try
            {
                return await _protocolExtensionFactory.GetProtocolExtensionAsync(WapDeviceConnection.WapLinkPlusMaster);
            }
            catch (WapLinkPlusException)
            {
                // A WapLinkPlusException is logged and swallowed, so a creation failure looks the
                // same to callers as a missing protocol: the default value.
                LogService.Log(this, LogSeverity.Error, "Failed to create protocol {0}", typeof(TProtocolExtension));
            }

            return default(TProtocolExtension);
        }
    }
}
