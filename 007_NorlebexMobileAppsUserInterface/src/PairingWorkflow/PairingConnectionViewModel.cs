/*
 * Runs the connection step of device pairing: once started, it watches discovered devices, pairs
 * with the first non-legacy one, tests the connection, and reports the outcome through
 * PairingCompleted. Start begins discovery and subscribes to collection changes, and Stop undoes
 * both. An integer flag shared between the initial check and every change event keeps only one
 * check or pairing running at a time. Each failure logs an analytics event and shows a
 * three-button dialog, and the user's choice is raised as PairingFailedMessageBoxClosed. When the
 * view model stops, it reopens a previously connected device if nothing is connected.
 */
namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using UserInterface.Analytics;
    using Common;
    using Controls.Windows;
    using Core;
    using Core.Common.Events;
    using Core.Logging;
    using Core.Presentation.Localization;
    using Core.Threading;
    using Localization;
    using Localization.LocalizationKeys;
    using Model.Communication;
    using ModelServices.Connectivity;
    using ModelServices.Services;
    using ProductCatalog.Common;
    using Services;

    public sealed class PairingConnectionViewModel : ViewModelBase
    {
        /// <summary>
        /// Passed to every ConnectionValidationAsyncWrapper this class creates, so each connection
        /// test gets 20 seconds.
        /// </summary>
        private static readonly TimeSpan ConnectionTestTimeOut = TimeSpan.FromSeconds(20);
        private readonly IConnectionService _connectionService;
        private readonly IPairingService _pairingService;
        private readonly IStreamerStatusService _streamerStatusService;
        private readonly IMainThreadDispatcher _dispatcher;
        private readonly IPairingWorkflowState _pairingWorkflowState;
        private readonly ITranslationManager _translationManager;
        private readonly IDialogService _dialogService;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;
        /// <summary>
        /// Holds 0 when idle and 1 while ConnectIfDeviceIsAvailable runs; it is an int because
        /// Interlocked.CompareExchange has no bool overload.
        /// </summary>
        private int _connectInProgress;

        public PairingConnectionViewModel(
            IConnectionService connectionService,
            IPairingService pairingService,
            IStreamerStatusService streamerStatusService,
            IMainThreadDispatcher dispatcher,
            IPairingWorkflowState pairingWorkflowState,
            ITranslationManager translationManager,
            IDialogService dialogService,
            IDefaultAnalyticsLogger analyticsLogger)
        {
            // The fields are set from Guard's return value, so each constructor argument passes
            // through Guard before it is stored.
            _connectionService = Guard.ArgumentNotNull(connectionService, nameof(connectionService));
            _pairingService = Guard.ArgumentNotNull(pairingService, nameof(pairingService));
            _streamerStatusService = Guard.ArgumentNotNull(streamerStatusService, nameof(streamerStatusService));
            _dispatcher = Guard.ArgumentNotNull(dispatcher, nameof(dispatcher));
            _pairingWorkflowState = Guard.ArgumentNotNull(pairingWorkflowState, nameof(pairingWorkflowState));
            _translationManager = Guard.ArgumentNotNull(translationManager, nameof(translationManager));
            _dialogService = Guard.ArgumentNotNull(dialogService, nameof(dialogService));
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, nameof(analyticsLogger));
        }

        public ProductId SelectedStreamer => _pairingWorkflowState.SelectedStreamer;

        public ITranslationManager TranslationManager => _translationManager;

        public event EventHandler DeviceDiscovered;
        public event EventHandler<EventArgs<PairingResult>> PairingCompleted;

        public event EventHandler<EventArgs<PairingFailedAction>> PairingFailedMessageBoxClosed;

        public int ScreenTransitionDelay => 500;

        public override async void Start()
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.Pairing, AnalyticEventAction.StartSearch, AnalyticEventLabel.None);

            _pairingService.StartDiscoveryCommand.Execute();

            // Subscribing before the first check means devices added after the check starts still
            // raise a change event, although an event that arrives while the flag is held is
            // dropped.
            RegisterEvents();
            await ConnectIfDeviceIsAvailable();

            base.Start();
        }

        public override void Stop()
        {
            UnregisterEvents();
            _pairingService.StopDiscoveryCommand.Execute();
            // Runs after discovery is stopped and only reconnects when nothing is connected, so a
            // connection opened by this pairing is left in place.
            ReconnectPreviouslyConnectedDevice();

            base.Stop();
        }

        private async void OnDiscoveredDevicesChanged(object sender, EventArgs e)
        {
            await ConnectIfDeviceIsAvailable();
        }

        /// <summary>
        /// With no supported device and no legacy device the call does nothing and waits for the
        /// next change. A change event that arrives while an earlier check or pairing is still
        /// running is ignored.
        /// </summary>
        private async Task ConnectIfDeviceIsAvailable()
        {
            // CompareExchange writes 1 only if the field holds 0 and returns the old value; the
            // first caller sees 0 and proceeds, and a concurrent caller sees 1 and returns at
            // once.
            if (Interlocked.CompareExchange(ref _connectInProgress, 1, 0) != 0)
            {
                return;
            }

            try
            {
            // A supported device takes precedence, so the legacy branch is reached only when every
            // discovered device is legacy and the list is not empty.
            if (TryGetDiscoveredDevice(out var deviceInfo))
            {
                DeviceDiscovered.Notify(this, EventArgs.Empty);

                // No cancellation token is used, so Stop does not interrupt a pairing or test that
                // is already running.
                var pairingResult = await PairAndTestConnection(deviceInfo, CancellationToken.None);
                PairingCompleted.Notify(this, new EventArgs<PairingResult>(pairingResult));
            }
            else if (_pairingService.Settings.DiscoveredDevices.Any(d => !IsDeviceSupported(d)))
            {
                _analyticsLogger.LogEvent(
                    AnalyticEventCategory.Connection,
                    AnalyticEventAction.ConnectionFailed,
                    AnalyticEventLabel.LegacyDevice);

                ShowMessageBox(PairingConnection.Failed.LegacyDevice);

                PairingCompleted.Notify(this, new EventArgs<PairingResult>(PairingResult.PairingFailed));
            }
            }
            finally
            {
                // Resetting the flag in finally means an exception from pairing cannot leave it at
                // 1, which would otherwise block every later check.
                Interlocked.Exchange(ref _connectInProgress, 0);
            }
        }

        private bool TryGetDiscoveredDevice(out IDeviceInfo deviceInfo)
        {
            var devices = _pairingService.Settings.DiscoveredDevices.Where(IsDeviceSupported).ToList();

            if (!devices.Any())
            {
                deviceInfo = null;
                return false;
            }

            // When several supported devices are discovered, the first one in collection order is
            // chosen and the rest are ignored.
            deviceInfo = devices.First();
            return true;
        }

        private bool IsDeviceSupported(IDeviceInfo deviceInfo)
        {
            // A device counts as supported exactly when its product info is not marked legacy.
            return !deviceInfo.StreamerProductInfo.IsLegacy;
        }

        private async Task<PairingResult> PairAndTestConnection(IDeviceInfo deviceInfo, CancellationToken token)
        {
            var pairingAsyncWrapper = new PairingAsyncWrapper(_pairingService, deviceInfo);
            // If pairing fails, the connection test is skipped and a dialog with only a title and
            // no message text is shown.
            if (!await pairingAsyncWrapper.PairAsync(token))
            {
                ShowMessageBox();
                return PairingResult.PairingFailed;
            }

            return await TestConnection(deviceInfo, token);
        }

        private async Task<PairingResult> TestConnection(IDeviceInfo deviceInfo, CancellationToken token)
        {
            // A new wrapper is built for each test, so no validation state carries over between
            // attempts.
            var connectionValidationAsyncWrapper = new ConnectionValidationAsyncWrapper(
                _connectionService,
                _streamerStatusService,
                _dispatcher,
                ConnectionTestTimeOut);

            var connectionFailure = await connectionValidationAsyncWrapper.TestConnection(deviceInfo, token);
            // Each known failure logs an analytics event, shows a dialog, and maps to its own
            // PairingResult. Values the switch does not list fall through to a generic dialog and
            // UnknownConnectionFailure.
            switch (connectionFailure)
            {
                case ConnectionFailure.NoError:
                    LogService.Log(this, LogSeverity.Verbose, "Test passed");

                    // The success label comes from the product id in the streamer status settings,
                    // which is reached by casting Settings to IStreamerStatusSettings.
                    _analyticsLogger.LogEvent(
                        AnalyticEventCategory.Connection,
                        AnalyticEventAction.ConnectionSuccessful,
                        AnalyticEventLabel.FromProductId(((IStreamerStatusSettings)_streamerStatusService.Settings).ProductInfo.ProductId));

                    return PairingResult.Connected;

                case ConnectionFailure.SideNotFitted:
                    _analyticsLogger.LogEvent(
                        AnalyticEventCategory.Connection,
                        AnalyticEventAction.ConnectionFailed,
                        AnalyticEventLabel.NotFitted);

                    ShowMessageBox(PairingConnection.Failed.NotFitted);

                    return PairingResult.NotFitted;

                case ConnectionFailure.FittingInvalidForModel:
                    _analyticsLogger.LogEvent(
                        AnalyticEventCategory.Connection,
                        AnalyticEventAction.ConnectionFailed,
                        AnalyticEventLabel.InvalidFitting);

                    ShowMessageBox(PairingConnection.Failed.InvalidFitting);

                    return PairingResult.InvalidFitting;

                case ConnectionFailure.FirmwareUpgradeRequired:
                    _analyticsLogger.LogEvent(
                        AnalyticEventCategory.Connection,
                        AnalyticEventAction.ConnectionFailed,
                        AnalyticEventLabel.ApplicationUpgradeRequired);

                    ShowMessageBox(PairingConnection.Failed.ApplicationUpgradeRequired);

                    return PairingResult.ApplicationUpgradeRequired;

                case ConnectionFailure.DeviceNotSupported:
                    _analyticsLogger.LogEvent(
                        AnalyticEventCategory.Connection,
                        AnalyticEventAction.ConnectionFailed,
                        AnalyticEventLabel.Unknown);

                    // This case reuses the NotFitted message text, but it logs the Unknown label
                    // and returns AccessoryNotSupported.
                    ShowMessageBox(PairingConnection.Failed.NotFitted);

                    return PairingResult.AccessoryNotSupported;
            }

            ShowMessageBox();

            return PairingResult.UnknownConnectionFailure;
        }

        private void RegisterEvents()
        {
            _pairingService.Settings.DiscoveredDevices.CollectionChanged += OnDiscoveredDevicesChanged;
        }

        private void UnregisterEvents()
        {
            _pairingService.Settings.DiscoveredDevices.CollectionChanged -= OnDiscoveredDevicesChanged;
        }

        private void ShowMessageBox(string messageKey = null)
        {
            var messageBoxDialog = _dialogService.CreateMessageBoxDialog();

            // The translated title is used as a format string, and the selected streamer's
            // translated name is its argument.
            messageBoxDialog.Title = string.Format(
                CultureInfo.InvariantCulture,
                _translationManager.Translate(PairingConnection.Failed.Title),
                TranslationManager.TranslateEnum(_pairingWorkflowState.SelectedStreamer));

            // With a null or empty key, Message is left unset, so generic failures show the title
            // alone.
            if (!string.IsNullOrEmpty(messageKey))
            {
                messageBoxDialog.Message = _translationManager.Translate(messageKey);
            }

            messageBoxDialog.MessageBoxButtons = MessageBoxButtons.Custom;
            // The order of the buttons matters: Custom1, Custom2 and Custom3 are mapped back to
            // Retry, StartOver and Cancel in OnMessageBoxClosed.
            messageBoxDialog.CustomButton1Text = _translationManager.TranslateEnum(PairingFailedAction.Retry);
            messageBoxDialog.CustomButton2Text = _translationManager.TranslateEnum(PairingFailedAction.StartOver);
            messageBoxDialog.CustomButton3Text = _translationManager.TranslateEnum(PairingFailedAction.Cancel);

            // A handler is attached to each dialog separately and removed when that dialog closes.
            messageBoxDialog.MessageBoxClosed += OnMessageBoxClosed;
            messageBoxDialog.ShowDialog();
        }

        private void OnMessageBoxClosed(object sender, EventArgs<MessageBoxResult> e)
        {
            // Any result other than the three custom buttons raises no event, but the handler is
            // still detached.
            switch (e.Data)
            {
                case MessageBoxResult.Custom1:
                    PairingFailedMessageBoxClosed.Notify(this, new EventArgs<PairingFailedAction>(PairingFailedAction.Retry));
                    break;
                case MessageBoxResult.Custom2:
                    PairingFailedMessageBoxClosed.Notify(this, new EventArgs<PairingFailedAction>(PairingFailedAction.StartOver));
                    break;
                case MessageBoxResult.Custom3:
                    PairingFailedMessageBoxClosed.Notify(this, new EventArgs<PairingFailedAction>(PairingFailedAction.Cancel));
                    break;
            }

            ((IMessageBoxDialog)sender).MessageBoxClosed -= OnMessageBoxClosed;
        }

        private void ReconnectPreviouslyConnectedDevice()
        {
            // The reconnect happens only when a previous device is known and the connection state
            // is exactly Disconnected.
            if (_connectionService.Settings.HasPreviouslyConnectedDevice &&
                _connectionService.Settings.ConnectionState == DeviceConnectionState.Disconnected)
            {
                _connectionService.OpenAndMaintainConnectionCommand.Execute(_connectionService.Settings.PreviouslyConnectedDevice);
            }
        }
    }
}
