using System.IO;
using System.Threading;
using System.Threading.Tasks;

using Norlebex.MobileApps.Library.AccessoryBluetooth;
using Norlebex.MobileApps.Library.AccessoryBluetooth.Client;
using Norlebex.MobileApps.Library.WapLinkPlus;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink
{
    /// <summary>
    /// Creates an open <see cref="IWapConnection"/> object that is ready for session negotiation.
    /// </summary>
    public sealed class WapConnectionFactory : IWapConnectionFactory
    {
        private readonly IClientDeviceStreamFactory _streamFactory;

        /// <summary>
        /// Creates a new <see cref="IWapConnection"/> instance, using the given <see cref="IClientDeviceStreamFactory"/>.
        /// </summary>
        public WapConnectionFactory(IClientDeviceStreamFactory streamFactory)
        {
            _streamFactory = streamFactory;
        }

        /// <summary>
        /// Asynchronously opens a new <see cref="IWapConnection"/> to a device with the given Bluetooth address.
        /// </summary>
        /// <param name="accessoryAddress">The Bluetooth address.</param>
        /// <param name="token">The <see cref="CancellationToken"/> that can be used to abort the operation.</param>
        public async Task<IWapConnection> OpenConnection(string accessoryAddress, CancellationToken token)
        {
            // The stream is opened first because the WapLink master is built on top of it.
            DeviceStream stream = await _streamFactory.CreateDeviceStreamAsync(accessoryAddress, token).ConfigureAwait(continueOnCapturedContext: false);

            IWapLinkPlusMaster wapLinkPlusMaster = null;
            // If this connect fails or is cancelled, the exception propagates and the stream
            // opened above is not wrapped in a connection, so it and the master are disposed here.
            try
            {
                wapLinkPlusMaster = WapLinkPlusMasterFactory.Create(stream);
                await wapLinkPlusMaster.ConnectAsync(token).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch
            {
                (wapLinkPlusMaster as System.IDisposable)?.Dispose();
                ((object)stream as System.IDisposable)?.Dispose();
                throw;
            }

            // A connection is returned only after both the stream and the master have connected,
            // and the constructor marks it open.
            return new WapConnection(stream, wapLinkPlusMaster);
        }
    }
}
