/*
 * Turns an asynchronous connection attempt into a single awaitable result. TestConnection opens a
 * connection and completes with NoFailure only when the connection reaches Connected and the
 * streamer status service has reported an update; otherwise it completes with the reported failure
 * or Timeout. Event handlers feed two TaskCompletionSources, and both the timeout token and the
 * caller's token lead to OnCancelled, which resolves both sources and closes the connection. The
 * completion sources are created once per instance and never reset, so each instance serves one
 * test.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.ModelServices.Connectivity;
using Norlebex.MobileApps.ModelServices.Services;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public sealed class ConnectionValidationAsyncWrapper
    {
        private readonly IConnectionService _connectionService;
        private readonly IStreamerStatusService _streamerStatusService;
        private readonly TimeSpan _validationTimeOut;
        private readonly TaskCompletionSource<ConnectionFailure> _connectionCompletionSource = new TaskCompletionSource<ConnectionFailure>();
        private readonly TaskCompletionSource<bool> _streamerUpdatedCompletionSource = new TaskCompletionSource<bool>();
        private readonly IMainThreadDispatcher _dispatcher;

        public ConnectionValidationAsyncWrapper(IConnectionService connectionService, IStreamerStatusService streamerStatusService, IMainThreadDispatcher dispatcher, TimeSpan validationTimeOut)
        {
            _connectionService = Guard.ArgumentNotNull(connectionService, "connectionService");
            _streamerStatusService = Guard.ArgumentNotNull(streamerStatusService, "streamerStatusService");
            _dispatcher = Guard.ArgumentNotNull(dispatcher, "dispatcher");
            _validationTimeOut = validationTimeOut;
        }


        public async Task<ConnectionFailure> TestConnection(IDeviceInfo deviceInfo, CancellationToken token)
        {
            // The timeout starts when this source is created, so _validationTimeOut covers the
            // connection and the status update wait together.
            using (var tokenSource = new CancellationTokenSource(_validationTimeOut))
            {
                // Caller cancellation is marshalled through the main-thread dispatcher, while the
                // timeout calls OnCancelled directly.
                token.Register(OnTokenCancelled);
                tokenSource.Token.Register(OnCancelled);

                // Handlers are attached before the open command runs, so a state change or failure
                // raised during Execute is not missed.
                _connectionService.Settings.PropertyChanged += OnConnectionSettingsChanged;
                _connectionService.ConnectionFailed += OnConnectionFailed;
                _streamerStatusService.StreamerStatusUpdated += OnStreamerStatusSettingsUpdated;
                _connectionService.OpenConnectionCommand.Execute(deviceInfo);

                var connectionFailure = await _connectionCompletionSource.Task;
                var connectionSucceeded = connectionFailure == ConnectionFailure.NoFailure;
                if (connectionSucceeded)
                {
                    // Reached only after a successful connection; if the timeout or cancellation
                    // fires first, this source is set to false and the result becomes Timeout.
                    if (!await _streamerUpdatedCompletionSource.Task)
                    {
                        connectionFailure = ConnectionFailure.Timeout;
                    }
                }

                _connectionService.Settings.PropertyChanged -= OnConnectionSettingsChanged;
                _connectionService.ConnectionFailed -= OnConnectionFailed;
                _streamerStatusService.StreamerStatusUpdated -= OnStreamerStatusSettingsUpdated;
                return connectionFailure;
            }
        }

        private void OnConnectionFailed(object sender, Core.Common.Events.EventArgs<ConnectionFailure> args)
        {
            _connectionCompletionSource.TrySetResult(args.Data);
        }

        private void OnConnectionSettingsChanged(object sender, PropertyChangedEventArgs args)
        {
            // Only a ConnectionState change to Connected counts. TrySetResult keeps whichever
            // outcome arrives first, so a later failure or timeout cannot overwrite it.
            if (args.PropertyName == "ConnectionState" && _connectionService.Settings.ConnectionState == DeviceConnectionState.Connected)
            {
                _connectionCompletionSource.TrySetResult(ConnectionFailure.NoFailure);
            }
        }

        private void OnCancelled()
        {
            LogService.Log(this, LogSeverity.Warning, "Test timed out");
            _connectionCompletionSource.TrySetResult(ConnectionFailure.Timeout);
            _streamerUpdatedCompletionSource.TrySetResult(false);
            _connectionService.CloseConnectionCommand.Execute(null);
        }

        private void OnStreamerStatusSettingsUpdated(object sender, EventArgs e)
        {
            _streamerUpdatedCompletionSource.TrySetResult(true);
        }

        private void OnTokenCancelled()
        {
            _dispatcher.Invoke(OnCancelled);
        }
    }
}
