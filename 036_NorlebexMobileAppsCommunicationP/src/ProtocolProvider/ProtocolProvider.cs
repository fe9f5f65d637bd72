/*
 * Supplies a TProtocol instance from the device connection's WapLinkPlus master and answers
 * whether that protocol is supported. Creation returns default(TProtocol) in three cases: the
 * device is not Connected, the protocol is unsupported, or GetProtocolAsync throws
 * WapLinkPlusException. The support query turns a ConnectionException into a false return instead
 * of letting it propagate.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Library.WapLinkPlus;
using Norlebex.MobileApps.Model.Communication;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider
{
    public abstract class ProtocolProvider<TProtocol> : ProtocolProviderBase<TProtocol>
        where TProtocol : IMasterProtocol
    {
        protected ProtocolProvider(IWapDeviceConnection wapDeviceConnection) : base(wapDeviceConnection)
        {
        }

        /// <summary>
        /// The return value says whether the question could be answered, and isProtocolSupported
        /// carries the answer. For example, a ConnectionException gives false with
        /// isProtocolSupported false, so a caller can tell an unanswerable query from an
        /// unsupported protocol.
        /// </summary>
        public override bool TryGetIsProtocolSupported(out bool isProtocolSupported)
        {
            try
            {
                isProtocolSupported = IsProtocolSupported();
                return true;
            }
            catch (ConnectionException)
            {
                isProtocolSupported = false;
                return false;
            }
        }

        protected override async Task<TProtocol> CreateProtocolInstanceAsync()
        {
            TProtocol protocol;

            // The connection state is tested first, and || short-circuits, so the master is never
            // asked about support while the device is not Connected.
            if (WapDeviceConnection.ConnectionState != DeviceConnectionState.Connected || !IsProtocolSupported())
            {
                protocol = default(TProtocol);
            }
            else
            {
                try
                {
                    protocol = await WapDeviceConnection.WapLinkPlusMaster.GetProtocolAsync<TProtocol>();
                }
                catch (WapLinkPlusException)
                {
                    // The failure is logged as a warning only; the caller just receives
                    // default(TProtocol).
                    LogService.Log(this, LogSeverity.Warning, "Failed to create protocol {0}", typeof(TProtocol));
                    protocol = default(TProtocol);
                }
            }

            return protocol;
        }

        private bool IsProtocolSupported()
        {
            return WapDeviceConnection.WapLinkPlusMaster.IsProtocolSupported<TProtocol>();
        }
    }
}
