/*
 * Exposes connect, disconnect and ping-test commands over a device connection, and keeps a
 * settings object in step with that connection's state and the list of previously connected
 * devices. The constructor wires connection and device-list events to handlers that first refresh
 * the settings and then re-evaluate every command's CanExecute, so command availability is
 * computed from the just-updated state. Connection failures are also re-raised to this service's
 * own listeners. A ping test helper is kept between calls so the ping command can tell whether a
 * new test may begin.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Commands;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.ModelServices.Connectivity;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model;
using Norlebex.MobileApps.Model.Communication;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class ConnectionService : IConnectionService
    {
        private readonly IDeviceConnection _deviceConnection;
        private readonly IDeviceDescriptorProvider _deviceDescriptorProvider;
        private readonly IDeviceInfoFactory _deviceInfoFactory;
        private readonly ICommand<IDeviceInfo> _openAndMaintainConnectionCommand;
        private readonly ICommand _closeConnectionCommand;
        private readonly ICommand<IPingTestContainer> _pingTestCommand;
        /// <summary>
        /// Replaced on each ping test run. It starts as PingTestHelper.NullInstance so
        /// PingTestCommandCanExecute can read CanStart and IsComplete without a null check.
        /// </summary>
        private PingTestHelper _pingTestHelper;
        /// <summary>
        /// Created once and returned by Settings; UpdateSettings changes this instance in place
        /// rather than replacing it.
        /// </summary>
        private readonly ConnectionSettings _settings = new ConnectionSettings();

        public ConnectionService(IDeviceConnection deviceConnection, IDeviceDescriptorProvider deviceDescriptorProvider, IDeviceInfoFactory deviceInfoFactory)
        {
            _deviceConnection = Guard.ArgumentNotNull(deviceConnection, "deviceConnection");
            _deviceDescriptorProvider = Guard.ArgumentNotNull(deviceDescriptorProvider, "deviceDescriptorProvider");
            _deviceInfoFactory = Guard.ArgumentNotNull(deviceInfoFactory, "deviceInfoFactory");
            _pingTestHelper = PingTestHelper.NullInstance;

            _openAndMaintainConnectionCommand = new Command<IDeviceInfo>(OpenAndMaintainConnectionCommandExecute, OpenAndMaintainConnectionCommandCanExecute);
            _closeConnectionCommand = new Command(CloseConnectionCommandExecute, CloseConnectionCommandCanExecute);
            _pingTestCommand = new Command<IPingTestContainer>(PingTestCommandExecute, PingTestCommandCanExecute);

            _deviceConnection.ConnectionStateChanged += OnDeviceConnectionStateChanged;
            _deviceConnection.ConnectionFailed += OnConnectionFailed;
            _deviceDescriptorProvider.PreviouslyConnectedDevices.CollectionChanged += OnPreviouslyConnectedDevicesChanged;

            // Runs after the subscriptions so the settings reflect the connection state and device
            // list at construction time, before any event arrives.
            UpdateSettings();
        }

        public ICommand<IDeviceInfo> OpenAndMaintainConnectionCommand
        {
            get { return _openAndMaintainConnectionCommand; }
        }

        public ICommand CloseConnectionCommand
        {
            get { return _closeConnectionCommand; }
        }

        public ICommand<IPingTestContainer> PerformPingTestCommand
        {
            get { return _pingTestCommand; }
        }

        public IConnectionSettings Settings
        {
            get { return _settings; }
        }

        public event EventHandler<EventArgs<ConnectionFailure>> ConnectionFailed;
        public event EventHandler SettingsUpdated;

        private bool CloseConnectionCommandCanExecute(object arg)
        {
            // Any state other than Disconnected allows closing.
            return _deviceConnection.ConnectionState != DeviceConnectionState.Disconnected;
        }

        private void CloseConnectionCommandExecute(object obj)
        {
            _deviceConnection.Disconnect();
        }

        private bool OpenAndMaintainConnectionCommandCanExecute(IDeviceInfo deviceInfo)
        {
            // Only IDeviceInfoInternal carries the Descriptor the connection needs; any other
            // implementation, or null, makes the command unavailable.
            var deviceInfoInternal = deviceInfo as IDeviceInfoInternal;
            if (deviceInfoInternal == null)
            {
                return false;
            }

            // Also requires that no connection is open, so a second connect is refused while one
            // is active.
            return _deviceConnection.CanConnect(deviceInfoInternal.Descriptor) && !_deviceConnection.IsConnected;
        }

        private void OpenAndMaintainConnectionCommandExecute(IDeviceInfo deviceInfo)
        {
            // Relies on CanExecute having accepted the argument; a deviceInfo that is not
            // IDeviceInfoInternal throws InvalidCastException here.
            var deviceInfoInternal = (IDeviceInfoInternal) deviceInfo;
            try
            {
                _deviceConnection.Connect(deviceInfoInternal.Descriptor);
            }
            catch (ConnectionException e)
            {
                // Only ConnectionException is logged and swallowed; other exceptions from Connect
                // reach the caller.
                this.Log(LogSeverity.Error, "Connectivity not supported: {0}", e, callerMemberName: "OpenAndMaintainConnectionCommandExecute");
            }
        }

        private void PingTestCommandExecute(IPingTestContainer container)
        {
            // Each run gets a fresh helper bound to the caller's container, so CanStart and
            // IsComplete describe this run from now on.
            _pingTestHelper = new PingTestHelper(_deviceConnection, container);
            // When the test completes, the command is re-evaluated so it can be run again.
            _pingTestHelper.PingTestCompleted += (sender, args) => PerformPingTestCommand.RaiseCanExecuteChanged();
            _pingTestHelper.Start();
            // Re-evaluated right after Start so the command reflects the helper's new state.
            PerformPingTestCommand.RaiseCanExecuteChanged();
        }

        private bool PingTestCommandCanExecute(IPingTestContainer container)
        {
            // Needs an open connection and a helper that reports it can start or is complete;
            // while it reports neither, a new test is refused.
            return _deviceConnection.ConnectionState == DeviceConnectionState.Connected &&
                (_pingTestHelper.CanStart || _pingTestHelper.IsComplete);
        }

        private void OnDeviceConnectionStateChanged(object sender, EventArgs<IDeviceDescriptor> e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void OnConnectionFailed(object sender, EventArgs<ConnectionFailure> e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
            // Forwards the failure data with this service as sender, after the settings and
            // commands already reflect the failure.
            ConnectionFailed.Notify(this, new EventArgs<ConnectionFailure>(e.Data));
        }

        private void OnPreviouslyConnectedDevicesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void RaiseCanExecuteChanged()
        {
            OpenAndMaintainConnectionCommand.RaiseCanExecuteChanged();
            CloseConnectionCommand.RaiseCanExecuteChanged();
            PerformPingTestCommand.RaiseCanExecuteChanged();
        }

        private void UpdateSettings()
        {
            // Only the first entry is used. An empty list yields null, which Update turns into
            // HasPreviouslyConnectedDevice being false.
            var previouslyConnectedDevice = _deviceDescriptorProvider.PreviouslyConnectedDevices.FirstOrDefault();

            IDeviceInfoInternal firstPreviouslyConnectedDevice = null;
            if (previouslyConnectedDevice != null)
            {
                firstPreviouslyConnectedDevice = _deviceInfoFactory.CreateDeviceInfo(previouslyConnectedDevice);
            }

            // SettingsUpdated fires only when Update reports that some value changed, so repeated
            // events with no change stay silent.
            if (_settings.Update(firstPreviouslyConnectedDevice, _deviceConnection.ConnectionState))
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }
    }
}
