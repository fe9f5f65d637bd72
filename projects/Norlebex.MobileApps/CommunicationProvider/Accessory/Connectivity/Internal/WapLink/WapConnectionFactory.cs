using System.Threading;
using System.Threading.Tasks;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink
{
	public sealed class WapConnectionFactory : IWapConnectionFactory
	{
		private readonly IClientDeviceStreamFactory _streamFactory;

		public WapConnectionFactory(IClientDeviceStreamFactory streamFactory)
		{
			_streamFactory = streamFactory;
		}

		/// <summary>
		/// The device stream is opened first because the link master is built on top of it, and the
		/// connect handshake has to finish before the connection is handed out.
		/// </summary>
		public async Task<IWapConnection> OpenConnection(string accessoryAddress, CancellationToken token)
		{
			var deviceStream = await _streamFactory.CreateDeviceStreamAsync(accessoryAddress, token);

			var wapLinkPlusMaster = WapLinkPlusMasterFactory.Create(deviceStream);
			// If ConnectAsync throws or is cancelled, the master and the device stream opened above
			// are disposed, so a retry does not leave them open.
			try
			{
				await wapLinkPlusMaster.ConnectAsync(token);
			}
			catch
			{
				wapLinkPlusMaster.Dispose();
				deviceStream.Dispose();
				throw;
			}

			return new WapConnection(deviceStream, wapLinkPlusMaster);
		}
	}
}
