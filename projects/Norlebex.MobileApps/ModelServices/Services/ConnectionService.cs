/*
 * Exposes the device connection to the UI as three commands (connect, disconnect, ping test) plus
 * a settings object describing the remembered device and the connection state. Events from the
 * device connection and from the descriptor provider's list of previously connected devices all
 * lead to the same refresh: rebuild the settings, then make every command re-query whether it can
 * run. The settings instance is created once and updated in place, so anyone holding Settings sees
 * new values and is told through SettingsUpdated only when something actually changed. Connection
 * failures are also passed on to this service's own ConnectionFailed subscribers.
 */
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Library.Core.Commands;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ModelServices.Connectivity;
using Norlebex.MobileApps.UserInterface.Common;
using System;
using System.Collections.Specialized;
using System.Linq;


namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Implementation of <see cref="IConnectionService"/>.
    /// </summary>
    public sealed class ConnectionService : IConnectionService, ISettingsService<IConnectionSettings>
    {
        /// <summary>
        /// Created once and exposed through Settings; UpdateSettings changes its values in place
        /// instead of replacing it.
        /// </summary>
        private readonly ConnectionSettings _settings = new ConnectionSettings();
        private readonly IDeviceConnection _deviceConnection;
        private readonly IDeviceDescriptorProvider _deviceDescriptorProvider;
        private readonly IDeviceInfoFactory _deviceInfoFactory;
        private readonly ICommand<IDeviceInfo> _openAndMaintainConnectionCommand;
        private readonly ICommand _closeConnectionCommand;
        private readonly ICommand<IPingTestContainer> _pingTestCommand;
        /// <summary>
        /// Replaced with a new helper on every ping test; the CanExecute check reads whichever
        /// helper is current.
        /// </summary>
        private PingTestHelper _pingTestHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionService"/> class.
        /// </summary>
        /// <param name="deviceConnection">The device connection service.</param>
        /// <param name="deviceDescriptorProvider">The device descriptor provider.</param>
        /// <param name="deviceInfoFactory">The device information factory.</param>
        /// <exception cref="System.ArgumentNullException"><c>deviceConnection</c> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentNullException"><c>deviceDescriptorProvider</c> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentNullException"><c>deviceInfoFactory</c> is <see langword="null" />.</exception>
        /// <remarks>
        /// The constructor only includes the required input arguments.
        /// </remarks>
        public ConnectionService(IDeviceConnection deviceConnection, IDeviceDescriptorProvider deviceDescriptorProvider, IDeviceInfoFactory deviceInfoFactory)
        {

            _deviceConnection = Guard.ArgumentNotNull(deviceConnection, "deviceConnection");
            _deviceDescriptorProvider = Guard.ArgumentNotNull(deviceDescriptorProvider, "deviceDescriptorProvider");
            _deviceInfoFactory = Guard.ArgumentNotNull(deviceInfoFactory, "deviceInfoFactory");

            // Starts as the null instance so PingTestCommandCanExecute can read CanStart and
            // IsComplete before any test has run.
            _pingTestHelper = PingTestHelper.NullInstance;

            // The commands are created before the event subscriptions below, because every handler
            // calls RaiseCanExecuteChanged on them.
            _openAndMaintainConnectionCommand = new Command<IDeviceInfo>(OpenAndMaintainConnectionCommandExecute, OpenAndMaintainConnectionCommandCanExecute);
            _closeConnectionCommand = new Command(CloseConnectionCommandExecute, CloseConnectionCommandCanExecute);
            _pingTestCommand = new Command<IPingTestContainer>(PingTestCommandExecute, PingTestCommandCanExecute);

            _deviceConnection.ConnectionStateChanged += OnDeviceConnectionStateChanged;
            _deviceConnection.ConnectionFailed += OnConnectionFailed;

            _deviceDescriptorProvider.PreviouslyConnectedDevices.CollectionChanged += OnPreviouslyConnectedDevicesChanged;

            // Fills the settings from the current state so they are correct before any event
            // arrives.
            UpdateSettings();
        }

        public ICommand<IDeviceInfo> OpenAndMaintainConnectionCommand
        {
            get
            {
                return _openAndMaintainConnectionCommand;
            }
        }

        public ICommand CloseConnectionCommand
        {
            get
            {
                return _closeConnectionCommand;
            }
        }

        public ICommand<IPingTestContainer> PerformPingTestCommand
        {
            get
            {
                return _pingTestCommand;
            }
        }

        public IConnectionSettings Settings
        {
            get
            {
                return _settings;
            }
        }

        public event EventHandler<EventArgs<ConnectionFailure>> ConnectionFailed;

        public event EventHandler SettingsUpdated;


        private bool CloseConnectionCommandCanExecute(object arg)
        {
            // A connection that is still being set up can be closed too.
            return _deviceConnection.ConnectionState != DeviceConnectionState.Disconnected;
        }

        private void CloseConnectionCommandExecute(object obj)
        {
            _deviceConnection.Disconnect();
        }

        /// <summary>
        /// Returns false for null or for any info that is not an IDeviceInfoInternal, because only
        /// that interface carries the descriptor. Otherwise the descriptor must be connectable and
        /// no connection may already be open.
        /// </summary>
        private bool OpenAndMaintainConnectionCommandCanExecute(IDeviceInfo deviceInfo)
        {
            var internalDeviceInfo = deviceInfo as IDeviceInfoInternal;
            if (internalDeviceInfo == null)
            {
                return false;
            }

            return _deviceConnection.CanConnect(internalDeviceInfo.Descriptor) && !_deviceConnection.IsConnected;
        }

        private void OpenAndMaintainConnectionCommandExecute(IDeviceInfo deviceInfo)
        {
            // Reads the descriptor through the same internal interface that the CanExecute check
            // requires.
            var internalDeviceInfo = (IDeviceInfoInternal)deviceInfo;
            try
            {
                _deviceConnection.Connect(internalDeviceInfo.Descriptor);
            }
            catch (ConnectionException e)
            {
                // A ConnectionException is logged at Error severity and not rethrown, so the
                // command returns normally; other exceptions are not caught here.
                LogService.Log(this, LogSeverity.Error, "Connectivity not supported: {0}", e);
            }
        }

        private void PingTestCommandExecute(IPingTestContainer container)
        {
            // Each run gets a fresh helper bound to the given container, so state from an earlier
            // test does not carry over.
            _pingTestHelper = new PingTestHelper(_deviceConnection, container);
            // When the test completes, the command re-queries CanExecute, and IsComplete lets it
            // run again.
            _pingTestHelper.PingTestCompleted += (sender, args) => { PerformPingTestCommand.RaiseCanExecuteChanged(); };
            _pingTestHelper.Start();
            // Raised right after Start so the UI re-checks CanExecute against the new helper's
            // state.
            PerformPingTestCommand.RaiseCanExecuteChanged();
        }

        private bool PingTestCommandCanExecute(IPingTestContainer container)
        {
            // Requires a fully established connection, not one still being set up, and a helper
            // that either has not started yet or has finished.
            return _deviceConnection.ConnectionState == DeviceConnectionState.Connected &&
                (_pingTestHelper.CanStart || _pingTestHelper.IsComplete);
        }

        /// <summary>
        /// Same refresh as the other handlers: update the settings first, then re-query every
        /// command.
        /// </summary>
        private void OnDeviceConnectionStateChanged(object sender, EventArgs<IDeviceDescriptor> e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void OnConnectionFailed(object sender, EventArgs<ConnectionFailure> e)
        {
            // PEACEREQ-4311: The connection can fail after some time, so we must update the can execute conditons of the commands.
            UpdateSettings();
            RaiseCanExecuteChanged();
            // Passes the failure data on with this service as sender, after settings and commands
            // already reflect the failed state.
            ConnectionFailed.Notify(this, new EventArgs<ConnectionFailure>(e.Data));
        }

        private void OnPreviouslyConnectedDevicesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Covers all three commands, because each CanExecute depends on the connection state.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            OpenAndMaintainConnectionCommand.RaiseCanExecuteChanged();
            CloseConnectionCommand.RaiseCanExecuteChanged();
            PerformPingTestCommand.RaiseCanExecuteChanged();
        }

        private void UpdateSettings()
        {
            // The first entry of the provider's collection counts as the previously connected
            // device; an empty collection gives null.
            var deviceDescriptor = _deviceDescriptorProvider.PreviouslyConnectedDevices.FirstOrDefault();

            // Stays null when there is no descriptor, which Update turns into
            // HasPreviouslyConnectedDevice being false.
            IDeviceInfoInternal deviceInfo = null;
            if (deviceDescriptor != null)
            {
                deviceInfo = _deviceInfoFactory.CreateDeviceInfo(deviceDescriptor);
            }

            // SettingsUpdated is raised only when Update reports that at least one value changed.
            if (_settings.Update(deviceInfo, _deviceConnection.ConnectionState))
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }
    }
}
