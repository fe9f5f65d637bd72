/*
 * Base for protocol providers that get their protocol as an extension from a factory instead of
 * building it directly. It answers support queries and creates instances from the connection's
 * WapLinkPlusMaster. Connection and protocol errors become plain results instead of exceptions.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider 
{
    using System;
    using System.Threading.Tasks;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Logging;
    using Norlebex.MobileApps.Library.WapLinkPlus;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols;

    public abstract class ProtocolExtensionProvider<TProtocolExtension> : ProtocolProviderBase<TProtocolExtension>
    {
        private readonly IProtocolExtensionFactory<TProtocolExtension> _protocolExtensionFactory;

        protected ProtocolExtensionProvider(
            IWapDeviceConnection wapDeviceConnection, 
            IProtocolExtensionFactory<TProtocolExtension> protocolExtensionFactory) 
            : base(wapDeviceConnection)
        {
            this._protocolExtensionFactory = Guard.ArgumentNotNull(protocolExtensionFactory, nameof(protocolExtensionFactory));
        }

        /// <summary>
        /// Returns false only when the support query throws ConnectionException, and then sets
        /// isProtocolSupported to false. A true result means the out value is the factory's answer.
        /// Other exceptions are not caught.
        /// </summary>
        public override bool TryGetIsProtocolSupported(out bool isProtocolSupported)
        {
            try
            {
                isProtocolSupported = this._protocolExtensionFactory.IsProtocolExtensionSupported(this.WapDeviceConnection.WapLinkPlusMaster);
                return true;
            }
            catch (ConnectionException)
            {
                isProtocolSupported = false;
                return false;
            }
        }

        protected override async Task<TProtocolExtension> CreateProtocolInstanceAsync()
        {
            // In any connection state other than Connected, the factory is not called and the
            // default value is returned, which is null for reference types.
            if (this.WapDeviceConnection.ConnectionState != MobileApps.Model.Communication.DeviceConnectionState.Connected)
            {
                return default(TProtocolExtension);
            }

            try
            {
                return await this._protocolExtensionFactory.GetProtocolExtensionAsync(this.WapDeviceConnection.WapLinkPlusMaster).ConfigureAwait(false);
            }
            catch (WapLinkPlusException)
            {
                // A protocol failure is logged as a warning and ends in the default value instead
                // of propagating.
                LogService.Log(this, LogSeverity.Warning, "Failed to create protocol {0}", typeof(TProtocolExtension));
            }

            return default(TProtocolExtension);
        }
    }
}
