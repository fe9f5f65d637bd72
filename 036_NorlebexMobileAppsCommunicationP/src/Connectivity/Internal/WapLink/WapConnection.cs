using System;

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.AccessoryBluetooth;
using Norlebex.MobileApps.Library.WapLinkPlus;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink
{
    /// <summary>
    /// Represents a connection to a device, backed by a WapLink connection.
    /// </summary>
    public sealed class WapConnection : IWapConnection
    {
        /// <summary>
        /// Set to null by Dispose, so any member that reads it after disposal sees null rather than
        /// the old stream.
        /// </summary>
        private DeviceStream _stream;
        private IWapLinkPlusMaster _wapLinkPlusMaster;
        private bool _disposed;
        private bool _connected;

        /// <summary>
        /// Creates a new <see cref="WapConnection"/> instance, using the given stream and WapLink master.
        /// </summary>
        public WapConnection(DeviceStream stream, IWapLinkPlusMaster wapLinkPlusMaster)
        {
            // The null check runs before the handler is attached, so a null stream fails with the
            // argument name instead of a null dereference.
            _stream = stream.ArgumentNotNull("stream");
            _stream.Disconnected += OnDisconnected;

            _wapLinkPlusMaster = wapLinkPlusMaster.ArgumentNotNull("wapLinkPlusMaster");
            // Both the stream and the master report loss through the same handler; whichever fires
            // first closes the connection and the second is ignored.
            _wapLinkPlusMaster.Disconnected += OnDisconnected;

            _connected = true;
        }

        /// <summary>
        /// Is raised when the connection to the device gets lost.
        /// </summary>
        public event EventHandler Disconnected;

        private void OnDisconnected(object sender, EventArgs e)
        {
            // Guards against a double notification when both sources report loss, or when loss
            // follows Dispose, which already cleared the flag.
            if (!IsConnected)
            {
                // Already closed.
                return;
            }

            _connected = false;
            // The flag is cleared before subscribers run, so a handler that reads IsConnected or
            // WapLinkPlusMaster already sees a closed connection.
            Disconnected.Notify(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets whether the connection to the device is open (<code>true</code>) or closed (<code>false</code>).
        /// </summary>
        public bool IsConnected { get { return _connected; } }

        /// <summary>
        /// Gets the WapLink Master instance.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">
        /// Throws a <see cref="System.InvalidOperationException"/> if the connection is not open.
        /// </exception>
        public IWapLinkPlusMaster WapLinkPlusMaster
        {
            get
            {
                // Once the link is lost or disposed, callers get an exception here instead of a
                // master that can no longer talk to the device.
                if (!IsConnected)
                {
                    throw new InvalidOperationException("Connection closed");
                }

                return _wapLinkPlusMaster;
            }
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        public void Dispose()
        {
            // Repeated calls return early, so the master and stream are disposed only once.
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            // The master is disposed before the stream it was created on.
            _wapLinkPlusMaster.Dispose();
            _wapLinkPlusMaster = null;

            _stream.Dispose();
            _stream = null;

            // Dispose clears the flag without raising Disconnected, so subscribers are only told
            // about lost links, not deliberate closes.
            _connected = false;
        }
    }
}
