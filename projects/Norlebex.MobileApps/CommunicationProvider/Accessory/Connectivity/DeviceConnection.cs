/*
 * Tracks the connection to one accessory by combining a background task that does the connecting
 * with a monitor of device connectivity. Connect records the device and either starts the task or,
 * while connectivity is disabled, waits in Connecting; later monitor updates restart or stop the
 * task. The task's property changes are copied into ConnectionState, whose setter notifies
 * ConnectionStateChanged only when the value really changes. A task failure first runs Disconnect,
 * then forwards ConnectionFailed.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;

using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client;

using IWapDeviceConnection = Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink.IWapDeviceConnection;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    public sealed class DeviceConnection : IWapDeviceConnection
    {
        private readonly IConnectivityMonitor _connectivityMonitor;
        private readonly IMaintainConnectionBackgroundTask _backgroundTask;
        /// <summary>
        /// Written only through the ConnectionState setter, so that every change notifies
        /// ConnectionStateChanged.
        /// </summary>
        private DeviceConnectionState _deviceConnectionState;
        /// <summary>
        /// Keeps StateUpdated from being subscribed twice when Connect is called more than once.
        /// </summary>
        private bool _listeningForConnectivity;
        private IWapLinkPlusMaster _wapLinkPlusMaster;
        /// <summary>
        /// Kept after Disconnect but hidden by CurrentDevice while Disconnected;
        /// OnConnectivityStateUpdated reuses it to restart the task.
        /// </summary>
        private IAccessoryDeviceDescriptor _currentDevice;

        public DeviceConnection(IMaintainConnectionBackgroundTask backgroundTask, IConnectivityMonitor connectivityMonitor)
        {
            _connectivityMonitor = Guard.ArgumentNotNull(connectivityMonitor, "connectivityMonitor");
            _backgroundTask = Guard.ArgumentNotNull(backgroundTask, "backgroundTask");
            _backgroundTask.ConnectionFailed += OnConnectionFailed;
            _backgroundTask.ConnectionMade += OnConnectionMade;
            _backgroundTask.PropertyChanged += OnMaintainConnectionPropertyChanged;
        }

        public event EventHandler<EventArgs<IDeviceDescriptor>> ConnectionMade;
        public event EventHandler<EventArgs<ConnectionFailure>> ConnectionFailed;
        public event EventHandler<EventArgs<IDeviceDescriptor>> ConnectionStateChanged;

        /// <summary>
        /// Accepts any accessory descriptor unless connectivity is Unsupported; Disabled still
        /// counts, because Connect then waits in Connecting.
        /// </summary>
        public bool CanConnect(IDeviceDescriptor deviceDescriptor)
        {
            IAccessoryDeviceDescriptor accessoryDeviceDescriptor = deviceDescriptor as IAccessoryDeviceDescriptor;
            if (accessoryDeviceDescriptor == null)
            {
                return false;
            }
            return !(_connectivityMonitor.ConnectivityState == ConnectivityState.Unsupported);
        }

        public IWapLinkPlusMaster WapLinkPlusMaster
        {
            get
            {
                // Throws ConnectionException whenever the state is not Connected, even if the
                // field was already set from the task.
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
                // Writing the same state again returns early, so subscribers see no duplicate
                // notifications.
                if (_deviceConnectionState == value)
                {
                    return;
                }

                _deviceConnectionState = value;
                // CurrentDevice is read after the new state is stored, so a change to Disconnected
                // reports null.
                ConnectionStateChanged.Notify(this,
                    new EventArgs<IDeviceDescriptor>(CurrentDevice));
            }
        }

        public IDeviceDescriptor CurrentDevice
        {
            get { return ConnectionState == DeviceConnectionState.Disconnected ? null : _currentDevice; }
        }

        public void Connect(IDeviceDescriptor deviceDescriptor)
        {
            // A null argument is rejected by Guard under the name "device"; a non-accessory
            // descriptor throws ArgumentException.
            var accessoryDeviceDescriptor =
                Guard.ArgumentNotNull(deviceDescriptor, "device") as IAccessoryDeviceDescriptor;
            if (accessoryDeviceDescriptor == null)
            {
                throw new ArgumentException("Invalid concrete type", "deviceDescriptor");
            }

            LogService.Log(this, LogSeverity.Debug, "Starting connection to {0}", deviceDescriptor);

            // Any existing connection or wait is torn down first, which also unsubscribes from
            // connectivity; the subscription is restored at the end.
            if (ConnectionState != DeviceConnectionState.Disconnected)
            {
                Disconnect();
            }

            _currentDevice = accessoryDeviceDescriptor;

            switch (_connectivityMonitor.ConnectivityState)
            {
                case ConnectivityState.Enabled:
                    _backgroundTask.Start(_currentDevice);
                    break;

                case ConnectivityState.Disabled:
                    LogService.Log(this, LogSeverity.Debug, "Waiting for Connectivity...");
                    // No task is started yet; the Enabled update in OnConnectivityStateUpdated
                    // starts it later.
                    ConnectionState = DeviceConnectionState.Connecting;
                    break;

                case ConnectivityState.Unsupported:
                    // Throws after _currentDevice is already replaced, and before the subscription
                    // below.
                    throw new ConnectionException("Connectivity not supported.");

                default:
                    throw new InvalidDataException("Unknown connectivity state");
            }

            // The subscription comes after the switch, so both throwing cases leave no
            // subscription behind.
            if (!_listeningForConnectivity)
            {
                _connectivityMonitor.StateUpdated += OnConnectivityStateUpdated;
                _listeningForConnectivity = true;
            }
        }

        public void Disconnect()
        {
            LogService.Log(this, LogSeverity.Debug, "Disconnecting...");

            // Unsubscribing before the task is stopped means no later connectivity change can
            // restart it.
            if (_listeningForConnectivity)
            {
                _connectivityMonitor.StateUpdated -= OnConnectivityStateUpdated;
                _listeningForConnectivity = false;
            }

            // A wait for Bluetooth, which the task never saw, is ended here; other states are left
            // to the task's report.
            _backgroundTask.Stop();
            // Example: Connect while connectivity is Disabled sets Connecting without starting the
            // task; the task stays Disconnected, so this branch returns the state to Disconnected.
            if (_backgroundTask.ConnectionState == DeviceConnectionState.Disconnected)
            {
                ConnectionState = DeviceConnectionState.Disconnected;
            }
        }

        public bool IsConnected
        {
            get { return ConnectionState == DeviceConnectionState.Connected; }
        }

        /// <summary>
        /// Both a missing connection (ConnectionException from the getter) and a
        /// WapLinkPlusException, wrapped here, reach the caller through the returned task.
        /// </summary>
        public async Task PingAsync()
        {
            try
            {
                await WapLinkPlusMaster.PingAsync();
            }
            catch (WapLinkPlusException e)
            {
                throw new ConnectionException("Error while sending request.", e);
            }
        }

        private void OnMaintainConnectionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are matched as strings, so renaming the task's properties silently
            // stops this copying.
            if (e.PropertyName == "WapLinkPlusMaster")
            {
                WapLinkPlusMaster = _backgroundTask.WapLinkPlusMaster;
                return;
            }

            if (e.PropertyName == "ConnectionState")
            {
                DeviceConnectionState state = _backgroundTask.ConnectionState;
                if (state == DeviceConnectionState.Disconnected)
                {
                    // Keeps Connecting during a wait for connectivity. Example: connectivity turns
                    // Disabled, so the handler stops the task and sets Connecting; the task's
                    // later Disconnected report finds Connecting, subscribed and Disabled, and the
                    // state stays Connecting until Enabled restarts the task.
                    ConnectionState =
                        ConnectionState == DeviceConnectionState.Connecting
                        && _listeningForConnectivity
                        && _connectivityMonitor.ConnectivityState == ConnectivityState.Disabled
                            ? DeviceConnectionState.Connecting
                            : DeviceConnectionState.Disconnected;
                }
                else
                {
                    ConnectionState = _backgroundTask.ConnectionState;
                }
            }
        }

        private void OnConnectionMade(object sender, EventArgs<IDeviceDescriptor> e)
        {
            // The master is copied before ConnectionMade is forwarded, so the field already holds
            // it when subscribers run.
            WapLinkPlusMaster = _backgroundTask.WapLinkPlusMaster;
            ConnectionMade.Notify(this, e);
        }

        private void OnConnectionFailed(object sender, EventArgs<ConnectionFailure> e)
        {
            // Disconnect runs before the failure is forwarded, so the connectivity subscription is
            // already gone and the failure is not retried on the next connectivity change.
            Disconnect();
            ConnectionFailed.Notify(this, e);
        }

        private void OnConnectivityStateUpdated(object sender, EventArgs<ConnectivityState> e)
        {
            // The state is read from the sender, not from the event data; a sender that is not an
            // IConnectivityMonitor throws InvalidCastException.
            IConnectivityMonitor monitor = (IConnectivityMonitor)sender;
            switch (monitor.ConnectivityState)
            {
                case ConnectivityState.Enabled:
                    LogService.Log(this, LogSeverity.Debug, "Connectivity re-enabled.");
                    // Restarts the task with the device recorded by the last Connect.
                    _backgroundTask.Start(_currentDevice);
                    break;

                case ConnectivityState.Unsupported:
                    Disconnect();
                    break;

                case ConnectivityState.Disabled:
                    LogService.Log(this, LogSeverity.Debug, "Connectivity disabled.");
                    // The subscription is kept and the state set to Connecting, so a later Enabled
                    // update resumes the connection.
                    _backgroundTask.Stop();
                    ConnectionState = DeviceConnectionState.Connecting;
                    break;

                default:
                    throw new ArgumentException();
            }
        }
    }
}
