/*
 * Drives the accessory discovery screen and the pairing of a chosen device. Start subscribes to
 * the pairing service's events and starts discovery. Stop unsubscribes, stops discovery and
 * reopens the connection to a previously connected device if nothing is connected. When the
 * pairing service reports a discovery timeout, a two-button message box is shown; the answer
 * either enables demo mode or restarts discovery, and then this view model raises its own timeout
 * event. PairAndTestConnection pairs first, then validates the connection, and maps the outcome to
 * a PairingResult plus an analytics event.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.ModelServices.Connectivity;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Controls.Windows;
using Norlebex.MobileApps.UserInterface.Localization;
using Norlebex.MobileApps.UserInterface.Services;
using Norlebex.MobileApps.UserInterface.Settings.AppSettings;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public sealed class AccessoryDiscoveryViewModel : ViewModelBase
    {
        private readonly IConnectionService _connectionService;

        private readonly IPairingService _pairingService;
        private readonly ITranslationManager _translationManager;
        private readonly IStreamerStatusService _streamerStatusService;
        private readonly IMainThreadDispatcher _dispatcher;
        private readonly IDemoService _demoService;
        private readonly IDialogService _dialogService;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;
        /// <summary>
        /// Passed to every connection validation wrapper created in TestConnection, so each
        /// connection test is given 20 seconds.
        /// </summary>
        private static readonly TimeSpan ConnectionTestTimeOut = TimeSpan.FromSeconds(20);

        /// <summary>
        /// Holds the timeout dialog once ShowDiscoveryTimeoutMessageBox has shown it; only
        /// OnSettingsUpdated resets it to null, after dismissing it.
        /// </summary>
        private IMessageBoxDialog _messageBox;

        /// <summary>
        /// Raised once the user answers the timeout dialog, carrying the chosen action, after that
        /// action has already been executed.
        /// </summary>
        public event EventHandler<AccessoryDiscoveryTimeOutEventArgs> DiscoveryTimeoutExceeded;
        /// <summary>
        /// Raised on every settings update in which the discovered list still contains a legacy
        /// device, so it can fire repeatedly for the same device.
        /// </summary>
        public event EventHandler LegacyDeviceDiscovered;

        /// <summary>Constructor</summary>
        public AccessoryDiscoveryViewModel(IConnectionService connectionService,         
            IPairingService pairingService, ITranslationManager translationManager,
            IStreamerStatusService streamerStatusService, IMainThreadDispatcher dispatcher,
            IDemoService demoService, IDialogService dialogService, IDefaultAnalyticsLogger analyticsLogger)
        {
            _connectionService = Guard.ArgumentNotNull(connectionService, "connectionService");
            _pairingService = Guard.ArgumentNotNull(pairingService, "pairingService");
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _streamerStatusService = Guard.ArgumentNotNull(streamerStatusService, "streamerStatusService");
            _dispatcher = Guard.ArgumentNotNull(dispatcher, "dispatcher");
            _demoService = Guard.ArgumentNotNull(demoService, "demoService");
            _dialogService = Guard.ArgumentNotNull(dialogService, "dialogService");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");
        }

        public IPairingSettings PairingSettings
        {
            get { return _pairingService.Settings; }
        }

        public IConnectionSettings ConnectionSettings
        {
            get { return _connectionService.Settings; }
        }

        /// <summary>
        /// Logs the selection with the device's product id before pairing, so a null deviceInfo
        /// throws before any pairing starts. A false pairing result returns PairingFailed without
        /// testing the connection; otherwise the result of TestConnection is returned. The same
        /// token is passed to both steps.
        /// </summary>
        public async Task<PairingResult> PairAndTestConnection(IDeviceInfo deviceInfo, CancellationToken token)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.Pairing, AnalyticEventAction.Select, 
                AnalyticEventLabel.FromProductId(deviceInfo.StreamerProductInfo.ProductId));

            PairingAsyncWrapper pairingAsyncWrapper = new PairingAsyncWrapper(_pairingService, deviceInfo);
            var pairingResult = await pairingAsyncWrapper.PairAsync(token);
            if (!pairingResult)
            {
                Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Error, "Pairing failed");
                return PairingResult.PairingFailed;
            }

            return await TestConnection(deviceInfo, token);
        }

        /// <summary>
        /// Gets an instance of <see cref="ITranslationManager"/> that can be used to translate items in the view.
        /// </summary>
        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }

        /// <summary>
        /// Subscribes to the events before executing the discovery command, so timeouts and updates
        /// raised once discovery begins reach the handlers.
        /// </summary>
        public override void Start()
        {
            base.Start();
            RegisterEvents();

            _pairingService.StartDiscoveryCommand.Execute(null);
            _analyticsLogger.LogEvent(AnalyticEventCategory.Pairing, AnalyticEventAction.StartSearch, AnalyticEventLabel.None);
        }

        /// <summary>
        /// Unsubscribes first so that stopping discovery cannot run OnSettingsUpdated or open the
        /// timeout dialog. Reconnection happens before base.Stop.
        /// </summary>
        public override void Stop()
        {
            UnregisterEvents();

            _pairingService.StopDiscoveryCommand.Execute(null);

            ReconnectPreviouslyConnectedDevice();

            base.Stop();
        }

        /// <summary>
        /// A new validation wrapper is built for each test. The returned ConnectionFailure selects
        /// the log text, analytics label and result. For example, NotFitted logs "Not fitted",
        /// records ConnectionFailed with the NotFitted label and returns PairingResult.NotFitted.
        /// </summary>
        private async Task<PairingResult> TestConnection(IDeviceInfo deviceInfo, CancellationToken token)
        {
            ConnectionValidationAsyncWrapper connectionValidationAsyncWrapper = new ConnectionValidationAsyncWrapper(_connectionService, _streamerStatusService,
                _dispatcher, ConnectionTestTimeOut);
            ConnectionFailure connectionFailure = await connectionValidationAsyncWrapper.TestConnection(deviceInfo, token);
            
            switch (connectionFailure)
            {
                case ConnectionFailure.None:
                    LogService.Log(this, LogSeverity.Error, "Test passed");
                    // The product id for a successful connection is read from the streamer status
                    // settings, not from the deviceInfo that was tested.
                    _analyticsLogger.LogEvent(AnalyticEventCategory.Connection, AnalyticEventAction.ConnectionSuccessful,
                        AnalyticEventLabel.FromProductId(_streamerStatusService.Settings.ProductInfo.ProductId));
                    return PairingResult.Connected;

                case ConnectionFailure.NotFitted:
                    LogService.Log(this, LogSeverity.Error, "Not fitted");
                    _analyticsLogger.LogEvent(AnalyticEventCategory.Connection, AnalyticEventAction.ConnectionFailed,
                        AnalyticEventLabel.NotFitted);
                    return PairingResult.NotFitted;

                case ConnectionFailure.InvalidFitting:
                    LogService.Log(this, LogSeverity.Error, "Invalid fitting");
                    _analyticsLogger.LogEvent(AnalyticEventCategory.Connection, AnalyticEventAction.ConnectionFailed,
                        AnalyticEventLabel.InvalidFitting);
                    return PairingResult.InvalidFitting;

                case ConnectionFailure.ApplicationUpgradeRequired:
                    LogService.Log(this, LogSeverity.Error, "Application update required");
                    _analyticsLogger.LogEvent(AnalyticEventCategory.Connection, AnalyticEventAction.ConnectionFailed,
                       AnalyticEventLabel.ApplicationUpgradeRequired);
                    return PairingResult.ApplicationUpgradeRequired;

                // Catches every ConnectionFailure value not listed above and logs the actual value
                // so it stays visible in the log.
                default:
                    LogService.Log(this, LogSeverity.Error, "Connection failure: {0}", connectionFailure);
                    _analyticsLogger.LogEvent(AnalyticEventCategory.Connection, AnalyticEventAction.ConnectionFailed,
                        AnalyticEventLabel.Unknown);
                    return PairingResult.UnknownConnectionFailure;
            }
        }

        /// <summary>
        /// Any action other than EnableDemo restarts discovery, whatever its value.
        /// </summary>
        public void HandleDiscoveryTimeoutAction(AccessoryDiscoveryTimeOutAction timeoutAction)
        {
            if (timeoutAction == AccessoryDiscoveryTimeOutAction.EnableDemo)
            {
                _demoService.EnableDemoCommand.Execute(null);
            }
            else //if TimeoutAction is RestartSearch
            {
                _pairingService.StartDiscoveryCommand.Execute(null);
            }
        }

        /// <summary>
        /// Button 1 carries the translated Undetermined word and button 2 the demo mode title;
        /// OnDiscoveryTimeoutMessageBoxClosed relies on this order. The closed handler is attached
        /// before the dialog is shown so a close is not missed.
        /// </summary>
        private void ShowDiscoveryTimeoutMessageBox()
        {

            _messageBox = _dialogService.CreateMessageBoxDialog();
            _messageBox.Message = _translationManager.Translate(LocalizationKeys.AccessoryDiscovery.Message.NoDeviceFound);
            _messageBox.MessageBoxButtons = MessageBoxButtons.CustomButton1 | MessageBoxButtons.CustomButton2;
            _messageBox.CustomButton1Text = _translationManager.TranslateEnum(BasicWord.Undetermined);
            _messageBox.CustomButton2Text = _translationManager.Translate(LocalizationKeys.AppSettings.DemoMode.Title);

            _messageBox.MessageBoxClosed += OnDiscoveryTimeoutMessageBoxClosed;

            _messageBox.ShowDialog();
            
        }

        /// <summary>
        /// This method is called when the user tapped on one of the presented buttons of the <see cref="IMessageBoxDialog"/>.
        /// </summary>
        private void OnDiscoveryTimeoutMessageBoxClosed(object sender, EventArgs<MessageBoxResult> e)
        {
            // Detaches from this dialog instance first, because each timeout creates a new dialog
            // and attaches again.
            _messageBox.MessageBoxClosed -= OnDiscoveryTimeoutMessageBoxClosed;

            // Only CustomButton2 enables demo mode; button 1 and any other result restart the
            // search.
            var timeoutAction = (e.Data == MessageBoxResult.CustomButton2)
                ? AccessoryDiscoveryTimeOutAction.EnableDemo
                : AccessoryDiscoveryTimeOutAction.RestartSearch;

            // The action runs before listeners are told, so they observe demo mode or discovery
            // already triggered.
            HandleDiscoveryTimeoutAction(timeoutAction);

            DiscoveryTimeoutExceeded.Notify(this, new AccessoryDiscoveryTimeOutEventArgs(timeoutAction));
        }
        
        private void OnSettingsUpdated(object sender, EventArgs e)
        {
            // IsLegacyDevice is checked against each discovered device, and it stops at the first
            // match.
            if (PairingSettings.DiscoveredDevices.Any(IsLegacyDevice))
            {
                _analyticsLogger.LogEvent(AnalyticEventCategory.Connection, AnalyticEventAction.ConnectionFailed,
                    AnalyticEventLabel.LegacyDevice);
                LegacyDeviceDiscovered.Notify(this, EventArgs.Empty);
            }
            // If a device turns up while the timeout dialog is open, the dialog is no longer
            // needed. Clearing the reference keeps later updates from dismissing it a second time.
            if ((_messageBox != null) && PairingSettings.DiscoveredDevices.Any())
            {
                _messageBox.DismissDialog();
                _messageBox = null;
            }
        }

        /// <summary>
        /// The pairing service's timeout only opens the dialog; this view model's own
        /// DiscoveryTimeoutExceeded is raised later, when the dialog closes.
        /// </summary>
        private void OnDiscoveryTimeoutExceeded(object sender, EventArgs e)
        {
            ShowDiscoveryTimeoutMessageBox();
        }

        private bool IsLegacyDevice(IDeviceInfo deviceInfo)
        {
            return deviceInfo.StreamerProductInfo.IsLegacy;
        }

        private void RegisterEvents()
        {
            _pairingService.SettingsUpdated += OnSettingsUpdated;
            _pairingService.DiscoveryTimeoutExceeded += OnDiscoveryTimeoutExceeded;
        }

        private void UnregisterEvents()
        {
            _pairingService.SettingsUpdated -= OnSettingsUpdated;
            _pairingService.DiscoveryTimeoutExceeded -= OnDiscoveryTimeoutExceeded;
        }

        private void ReconnectPreviouslyConnectedDevice()
        {
            // Reconnects only when both conditions hold. A device that is in any state other than
            // NotConnected is left untouched, and without a previous device nothing is opened.
            if (ConnectionSettings.HasPreviouslyConnectedDevice && ConnectionSettings.ConnectionState == DeviceConnectionState.NotConnected )
            {
                _connectionService.OpenAndMaintainConnectionCommand.Execute(ConnectionSettings.PreviouslyConnectedDevice);
            }
        }
    }
}
