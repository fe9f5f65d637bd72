/*
 * Supplies a typed WapLink Plus protocol from the device connection held by the base class.
 * Creation returns default(TProtocol), which is null for reference types, when the device is not
 * connected, when the protocol is unsupported, or when the master throws WapLinkPlusException.
 * Callers must therefore test the result instead of relying on an exception.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.WapLinkPlus;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider
{
    public abstract class ProtocolProvider<TProtocol> : ProtocolProviderBase<TProtocol> where TProtocol : IMasterProtocol
    {
        protected ProtocolProvider(IWapDeviceConnection wapDeviceConnection)
            : base(wapDeviceConnection)
        {
        }

        /// <summary>
        /// The return value tells whether the question could be answered. On a ConnectionException
        /// the method returns false and sets isProtocolSupported to false, so a false return means
        /// unknown, not unsupported.
        /// </summary>
        public override bool TryGetIsProtocolSupported(out bool isProtocolSupported)
        {
            try
            {
                isProtocolSupported = IsProtocolSupported();
                return true;
            }
            catch( Connectivity.ConnectionException )
            {
                isProtocolSupported = false;
                return false;
            }
        }

        protected override async Task<TProtocol> CreateProtocolInstanceAsync()
        {
            // The connection state is tested first, and || short-circuits, so a master that is not
            // connected is never asked about protocol support.
            if (WapDeviceConnection.ConnectionState != Model.Communication.DeviceConnectionState.Connected || !IsProtocolSupported())
            {
                return default(TProtocol);
            }

            try
            {
                return await WapDeviceConnection.WapLinkPlusMaster.GetProtocolAsync<TProtocol>();
            }
            catch (WapLinkPlusException)
            {
                LogService.Log(this, LogSeverity.Warning, "Failed to create protocol {0}", typeof(TProtocol));
                return default(TProtocol);
            }
        }

        private bool IsProtocolSupported()
        {
            return WapDeviceConnection.WapLinkPlusMaster.IsProtocolSupported<TProtocol>();
        }
    }
}
