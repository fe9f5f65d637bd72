/*
 * Keeps one accessory device connected by driving a background task that does the actual
 * connecting, while watching the connectivity state. Connect records the device and then either
 * starts the task or, if connectivity is disabled, waits in Connecting. A connectivity listener
 * then restarts or stops the task as the radio comes and goes. The task's property changes feed
 * the state and the link master exposed here, and its made and failed events are re-raised to
 * subscribers. Disconnect removes the listener and stops the task; it also runs on a failure or
 * when connectivity becomes unsupported.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Library.AccessoryBluetooth.Client;
using Norlebex.MobileApps.Library.WapLinkPlus;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.DataAccess;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAudioStreamRecorder.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayAudioSource.Common;
using Norlebex.MobileApps.Model.Communication;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    #region Device Connection

    public sealed class DeviceConnection : IWapDeviceConnection
    {
        private readonly IConnectivityMonitor _connectivityMonitor;
        private readonly IMaintainConnectionBackgroundTask _backgroundTask;
        /// <summary>
        /// Changed only through the ConnectionState setter, so each real change raises
        /// ConnectionStateChanged.
        /// </summary>
        private DeviceConnectionState _deviceConnectionState;
        /// <summary>
        /// Tracks the StateUpdated subscription. Connect subscribes only once, and Disconnect
        /// removes only a handler that was added, so repeated Connect calls don't stack handlers.
        /// </summary>
        private bool _listeningForConnectivity;
        private IWapLinkPlusMaster _wapLinkPlusMaster;
        /// <summary>
        /// Remembered so the task can be restarted when connectivity returns; CurrentDevice hides
        /// it while Disconnected.
        /// </summary>
        private IAccessoryDeviceDescriptor _currentDevice;

        public DeviceConnection(IMaintainConnectionBackgroundTask backgroundTask, IConnectivityMonitor connectivityMonitor)
        {
            _connectivityMonitor = Guard.ArgumentNotNull(connectivityMonitor, "connectivityMonitor");
            _backgroundTask = Guard.ArgumentNotNull(backgroundTask, "backgroundTask");

            // These handlers are attached for the object's lifetime; nothing here detaches them.
            _backgroundTask.ConnectionFailed += OnConnectionFailed;
            _backgroundTask.ConnectionMade += OnConnectionMade;
            _backgroundTask.PropertyChanged += OnMaintainConnectionPropertyChanged;
        }

        #region Public methods

        public bool CanConnect(IDeviceDescriptor deviceDescriptor)
        {
            var descriptor = deviceDescriptor as IAccessoryDeviceDescriptor;
            // Gives false for a non-accessory descriptor or when connectivity is NotSupported. A
            // disabled radio still counts as connectable, because Connect then waits for it.
            return descriptor != null && _connectivityMonitor.ConnectivityState != ConnectivityState.NotSupported;
        }

        public IDeviceDescriptor CurrentDevice
        {
            get
            {
                // Returns null while Disconnected even though the field keeps the last device. The
                // ConnectionState setter reads this after storing the new state, so a change to
                // Disconnected is announced with a null device.
                if (ConnectionState == DeviceConnectionState.Disconnected)
                {
                    return null;
                }
                else
                {
                    return _currentDevice;
                }
            }
        }

        public void Connect(IDeviceDescriptor deviceDescriptor)
        {
            // Null throws through Guard; a descriptor of any other type throws ArgumentException.
            var descriptor = Guard.ArgumentNotNull(deviceDescriptor, "device") as IAccessoryDeviceDescriptor;
            if (descriptor == null)
            {
                throw new ArgumentException("Invalid concrete type", "deviceDescriptor");
            }

            LogService.Log(this, LogSeverity.Info, "Starting connection to {0}", deviceDescriptor);

            // Any earlier connection is torn down first, which stops the old task and drops the
            // listener before the new device is stored; the listener is added again below.
            if (ConnectionState != DeviceConnectionState.Disconnected)
            {
                Disconnect();
            }

            _currentDevice = descriptor;

            // Enabled starts the task now. Disabled marks Connecting without a task, and
            // OnConnectivityStateUpdated starts the task once connectivity is enabled.
            switch (_connectivityMonitor.ConnectivityState)
            {
                case (ConnectivityState.Enabled):
                    _backgroundTask.Start(_currentDevice);
                    break;
                case (ConnectivityState.Disabled):
                    LogService.Log(this, LogSeverity.Info, "Waiting for Connectivity...");
                    ConnectionState = DeviceConnectionState.Connecting;
                    break;
                case (ConnectivityState.NotSupported):
                    throw new ConnectionException("Connectivity not supported.");
                default:
                    throw new InvalidDataException("Unknown connectivity state");
            }

            // The subscription comes after the switch, so a NotSupported or unknown state throws
            // before any listener is attached.
            if (!_listeningForConnectivity)
            {
                _connectivityMonitor.StateUpdated += OnConnectivityStateUpdated;
                _listeningForConnectivity = true;
            }
        }

        public void Disconnect()
        {
            LogService.Log(this, LogSeverity.Info, "Disconnecting...");

            if (_listeningForConnectivity)
            {
                _connectivityMonitor.StateUpdated -= OnConnectivityStateUpdated;
                _listeningForConnectivity = false;
            }
            // State is mostly left to the background task, which reports it through property changes;
            // a wait for the radio, which the task never saw, is ended here.
            _backgroundTask.Stop();
            if (_backgroundTask.ConnectionState == DeviceConnectionState.Disconnected)
            {
                ConnectionState = DeviceConnectionState.Disconnected;
            }
        }

        public bool IsConnected
        {
            get { return ConnectionState == DeviceConnectionState.Connected; }
        }

        public async Task PingAsync()
        {
            try
            {
                // The getter throws ConnectionException when not Connected. That is not a
                // WapLinkPlusException, so it passes through unwrapped, while link errors are
                // wrapped.
                await WapLinkPlusMaster.PingAsync();
            }
            catch (WapLinkPlusException e)
            {
                throw new ConnectionException("Error while sending request.", e);
            }
        }

        #endregion

        #region Event handling

        public event EventHandler<EventArgs<IDeviceDescriptor>> ConnectionMade;
        public event EventHandler<EventArgs<ConnectionFailure>> ConnectionFailed;
        public event EventHandler<EventArgs<IDeviceDescriptor>> ConnectionStateChanged;

        #endregion

        #region Private methods

        /// <summary>
        /// Readable only while Connected; it is assigned from the background task when a connection
        /// is made or when the task reports a new master.
        /// </summary>
        public IWapLinkPlusMaster WapLinkPlusMaster
        {
            get
            {
                if (ConnectionState != DeviceConnectionState.Connected)
                {
                    throw new ConnectionException("Not connected");
                }
                return _wapLinkPlusMaster;
            }
            private set { _wapLinkPlusMaster = value; }
        }

        public DeviceConnectionState ConnectionState
        {
            get { return _deviceConnectionState; }
            private set
            {
                if (_deviceConnectionState != value)
                {
                    _deviceConnectionState = value;
                    // Raised only on an actual change; the argument is CurrentDevice as seen after
                    // the update.
                    ConnectionStateChanged.Notify(this, new EventArgs<IDeviceDescriptor>(CurrentDevice));
                }
            }
        }

        private void OnMaintainConnectionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "WapLinkPlusMaster")
            {
                WapLinkPlusMaster = _backgroundTask.WapLinkPlusMaster;
            }
            else if (e.PropertyName == "ConnectionState")
            {
                var connectionState = _backgroundTask.ConnectionState;
                // The connection may be waiting for the radio: state Connecting, still listening,
                // and connectivity Disabled. In that case Connecting is kept, so stopping the task
                // doesn't read as a drop. Example: the radio goes off mid-connect and the task
                // reports Disconnected; the state stays Connecting. In every other case it becomes
                // Disconnected.
                if (connectionState == DeviceConnectionState.Disconnected)
                {
                    ConnectionState = ConnectionState == DeviceConnectionState.Connecting &&
                                      _listeningForConnectivity &&
                                      _connectivityMonitor.ConnectivityState == ConnectivityState.Disabled ?
                                      DeviceConnectionState.Connecting :
                                      DeviceConnectionState.Disconnected;
                }
                else
                {
                    // Any other task state, such as Connecting or Connected, is mirrored directly.
                    ConnectionState = _backgroundTask.ConnectionState;
                }
            }
        }

        void OnConnectionMade(object sender, EventArgs<IDeviceDescriptor> e)
        {
            // The link master is copied before subscribers hear of the connection.
            WapLinkPlusMaster = _backgroundTask.WapLinkPlusMaster;
            ConnectionMade.Notify(this, e);
        }

        void OnConnectionFailed(object sender, EventArgs<ConnectionFailure> e)
        {
            // Disconnect runs first, so the listener is removed and the state settled before
            // ConnectionFailed subscribers react.
            Disconnect();
            ConnectionFailed.Notify(this, e);
        }

        void OnConnectivityStateUpdated(object sender, EventArgs<ConnectivityState> e)
        {
            // The state is read from the sender, not from the event arguments.
            switch (((IConnectivityMonitor)sender).ConnectivityState)
            {
                case (ConnectivityState.Enabled):
                    LogService.Log(this, LogSeverity.Info, "Connectivity re-enabled.");
                    // Restarts with the last device passed to Connect.
                    _backgroundTask.Start(_currentDevice);
                    break;
                case (ConnectivityState.NotSupported):
                    Disconnect();
                    break;
                case (ConnectivityState.Disabled):
                    LogService.Log(this, LogSeverity.Info, "Connectivity disabled.");
                    // Stopping the task and marking Connecting lets a later Enabled update
                    // reconnect, and the property handler keeps Connecting while connectivity
                    // stays disabled.
                    _backgroundTask.Stop();
                    ConnectionState = DeviceConnectionState.Connecting;
                    break;
                default:
                    throw new ArgumentException();
            }
        }

        #endregion
    }

    #endregion
}
