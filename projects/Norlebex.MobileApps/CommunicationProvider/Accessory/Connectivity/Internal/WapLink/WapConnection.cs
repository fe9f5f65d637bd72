/*
 * Wraps an open device stream and the protocol master built on it as one connection that reports
 * loss of link once. Both objects raise Disconnected into the same handler, which clears the
 * connected flag and forwards a single event. After that, or after Dispose, reading the master
 * throws. Dispose clears the flag without raising Disconnected.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink
{
	public sealed class WapConnection : IWapConnection, IDisposable
	{
		private DeviceStream _stream;
		private IWapLinkPlusMaster _wapLinkPlusMaster;
		private bool _disposed;
		private bool _connected;

		public WapConnection(DeviceStream stream, IWapLinkPlusMaster wapLinkPlusMaster)
		{
			_stream = Guard.ArgumentNotNull(stream, "stream");
			_stream.Disconnected += OnDisconnected;

			_wapLinkPlusMaster = Guard.ArgumentNotNull(wapLinkPlusMaster, "wapLinkPlusMaster");
			_wapLinkPlusMaster.Disconnected += OnDisconnected;

			_connected = true;
		}

		public event EventHandler Disconnected;

		private void OnDisconnected(object sender, EventArgs e)
		{
			// Both the stream and the master can report loss, so only the first report is passed
			// on and any later one is ignored.
			if (!IsConnected)
			{
				return;
			}

			_connected = false;

			Disconnected.Notify(this, EventArgs.Empty);
		}


		public bool IsConnected
		{
			get { return _connected; }
		}

		public IWapLinkPlusMaster WapLinkPlusMaster
		{
			get
			{
				if (!IsConnected)
				{
					throw new InvalidOperationException("Connection closed");
				}

				return _wapLinkPlusMaster;
			}
		}

		public void Dispose()
		{
			if (_disposed)
			{
				return;
			}

			_disposed = true;

			_wapLinkPlusMaster.Dispose();
			_wapLinkPlusMaster = null;

			_stream.Dispose();
			_stream = null;

			_connected = false;
		}
	}
}
