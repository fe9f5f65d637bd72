using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.ModelServices.Connectivity;
using Norlebex.MobileApps.ModelServices.Services;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    /// <summary>
    /// Wraps the core events for the connection tests into the Task Async Pattern
    /// To consume the wrapper simply await TestConnection()
    /// </summary>
    public sealed class ConnectionValidationAsyncWrapper
    {
        /// <summary>
        /// Both completion sources are created once per instance, so one wrapper serves a single
        /// test. A second call would return the first result.
        /// </summary>
        private readonly IConnectionService _connectionService;
        private readonly IStreamerStatusService _streamerStatusService;
        private readonly TimeSpan _validationTimeOut;
        private readonly IMainThreadDispatcher _dispatcher;

        private readonly TaskCompletionSource<ConnectionFailure> _connectionCompletionSource = new TaskCompletionSource<ConnectionFailure>(TaskCreationOptions.RunContinuationsAsynchronously);
        private readonly TaskCompletionSource<bool> _streamerUpdatedCompletionSource = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        private IDeviceInfo _previouslyConnectedDevice;

        public ConnectionValidationAsyncWrapper(IConnectionService connectionService, IStreamerStatusService streamerStatusService, IMainThreadDispatcher dispatcher, TimeSpan validationTimeOut)
        {
            _connectionService = Guard.ArgumentNotNull(connectionService, "connectionService");
            _streamerStatusService = Guard.ArgumentNotNull(streamerStatusService, "streamerStatusService");
            _dispatcher = Guard.ArgumentNotNull(dispatcher, "dispatcher");
            _validationTimeOut = validationTimeOut;
        }

        /// <summary>
        /// Completes with the connection outcome. Cancellation by the caller and the timeout both
        /// yield ConnectionFailure.Timeout. On success it also waits for one streamer settings
        /// update before returning, and reports a timeout when none arrives.
        /// </summary>
        public async Task<ConnectionFailure> TestConnection(IDeviceInfo deviceInfo, CancellationToken token)
        {
            EventHandler<EventArgs<ConnectionFailure>> connectionFailedDelegate = OnConnectionFailed;
            PropertyChangedEventHandler connectionSettingsChangedDelegate = OnConnectionSettingsChanged;
            EventHandler streamerSettingsUpdatedDelegate = OnStreamerStatusSettingsUpdated;

            // Closes any existing connection before subscribing, so the events raised by that
            // close are not observed by this test.
            CloseExistingConnection(deviceInfo);

            using (var validationCancellation = new CancellationTokenSource(_validationTimeOut))
            {
                // Timer and caller cancellation callbacks can run on another thread; the
                // dispatcher moves OnCancelled onto the main thread. The registrations are
                // disposed when the method returns, so a later cancel has no effect; the results
                // continue this method asynchronously, so that disposal never waits on a callback
                // that is itself waiting for the main thread.
                using (token.Register(() => _dispatcher.Invoke(OnCancelled)))
                using (validationCancellation.Token.Register(() => _dispatcher.Invoke(OnCancelled)))
                {
                    _connectionService.ConnectionFailed += connectionFailedDelegate;
                    _connectionService.Settings.PropertyChanged += connectionSettingsChangedDelegate;
                    _streamerStatusService.SettingsUpdated += streamerSettingsUpdatedDelegate;
                    _connectionService.OpenAndMaintainConnectionCommand.Execute(deviceInfo);

                    // Whichever of connected, failed or cancelled comes first decides the result.
                    // Later signals are ignored by TrySetResult.
                    ConnectionFailure connectionFailure = await _connectionCompletionSource.Task;
                    if (connectionFailure == ConnectionFailure.None)
                    {
                        // A cancellation here ends the wait with false, and the connection is
                        // closed, so the test reports a timeout.
                        if (!await _streamerUpdatedCompletionSource.Task)
                        {
                            connectionFailure = ConnectionFailure.Timeout;
                        }
                    }

                    // Handlers are removed once the outcome is known, so later connection changes
                    // do not reach this instance.
                    _connectionService.Settings.PropertyChanged -= connectionSettingsChangedDelegate;
                    _connectionService.ConnectionFailed -= connectionFailedDelegate;
                    _streamerStatusService.SettingsUpdated -= streamerSettingsUpdatedDelegate;

                    return connectionFailure;
                }
            }
        }

        private void OnConnectionFailed(object sender, EventArgs<ConnectionFailure> args)
        {
            // A failed test attempts to reopen the connection that was closed before it started.
            RestorePreviousConnection();
            _connectionCompletionSource.TrySetResult(args.Data);
        }

        private void OnConnectionSettingsChanged(object sender, PropertyChangedEventArgs args)
        {
            // Only a transition to Connected counts as success. Other state changes keep the test
            // waiting.
            if (args.PropertyName == "ConnectionState" && _connectionService.Settings.ConnectionState == DeviceConnectionState.Connected)
            {
                _connectionCompletionSource.TrySetResult(ConnectionFailure.None);
            }
        }

        /// <summary>
        /// Shared by caller cancellation and timeout, so both log "Test timed out". Both completion
        /// sources are set so that either await returns.
        /// </summary>
        private void OnCancelled()
        {
            LogService.Log(this, LogSeverity.Info, "Test timed out");
            RestorePreviousConnection();

            _connectionCompletionSource.TrySetResult(ConnectionFailure.Timeout);
            _streamerUpdatedCompletionSource.TrySetResult(false);

            _connectionService.CloseConnectionCommand.Execute(null);
        }

        private void OnStreamerStatusSettingsUpdated(object sender, EventArgs e)
        {
            _streamerUpdatedCompletionSource.TrySetResult(true);
        }

        private void CloseExistingConnection(IDeviceInfo deviceInfo)
        {
            if (_connectionService.CloseConnectionCommand.CanExecute(deviceInfo))
            {
                LogService.Log(this, LogSeverity.Info, "Closing existing connection");
                // Recorded only when a connection was actually closed. A null value means there is
                // nothing to restore.
                _previouslyConnectedDevice = deviceInfo;
                _connectionService.CloseConnectionCommand.Execute(deviceInfo);
            }
        }

        /// <summary>
        /// The device is reopened at most once, and only while the settings are valid and the state
        /// is Disconnected. The field is cleared afterwards.
        /// </summary>
        private void RestorePreviousConnection()
        {
            // Reestablish the previous connection if possible
            if (_previouslyConnectedDevice != null && _connectionService.Settings.IsValid && _connectionService.Settings.ConnectionState == DeviceConnectionState.Disconnected)
            {
                LogService.Log(this, LogSeverity.Info, "Restoring previous connection");
                _connectionService.OpenAndMaintainConnectionCommand.Execute(_previouslyConnectedDevice);
                _previouslyConnectedDevice = null;
            }
        }
    }
}
