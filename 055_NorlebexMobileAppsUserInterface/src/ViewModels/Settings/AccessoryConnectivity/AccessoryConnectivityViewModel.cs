/*
 * Drives the accessory connection test screen. It shows whether the streamer can connect to the
 * hearing instruments and which sides are fitted or CROS, and it lets the user check a side by
 * sending a beep and answering a yes/no question. Start subscribes to the connection, streamer
 * status, fitting summary and connectivity services, logs the screen, requests a connectivity
 * refresh and then rebuilds the displayed state in ResetState; Stop removes the same six
 * subscriptions. Every service event except the refresh command's CanExecuteChanged funnels into
 * ResetState. ResetState recomputes all properties from the services, which sets any Connected or
 * NotConnected answer back to Unknown or Absent. Those answers come only from the message box
 * shown after a check command.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Commands;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Shared.Common;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.ProductCatalog.Shared.Common;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Controls.Windows;
using Norlebex.MobileApps.UserInterface.Services;

namespace Norlebex.MobileApps.UserInterface.ViewModels.Settings.AccessoryConnectivity
{
    public sealed class AccessoryConnectivityViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly IStreamerStatusService _streamerStatusService;
        private readonly IConnectionService _connectionService;
        private readonly IStreamerConnectivityService _connectivityService;
        private readonly IFittingSummaryService _fittingSummaryService;
        private readonly IDialogService _dialogService;
        private readonly ITranslationManager _translationManager;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;
        private readonly ICommand<object> _checkLeftHiCommand;
        private readonly ICommand<object> _checkRightHiCommand;
        /// <summary>
        /// Both sides start Unknown until ResetState reads the fitting summary.
        /// </summary>
        private HiConnectivityState _leftHiConnectivity = HiConnectivityState.Unknown;
        private HiConnectivityState _rightHiConnectivity = HiConnectivityState.Unknown;
        private StreamerConnectabilityState _streamerConnectability;
        private bool _isLeftHiCrosInstrument;
        private bool _isRightHiCrosInstrument;
        /// <summary>
        /// Backing value for change notification only; the ProductId getter reads the streamer
        /// status service directly.
        /// </summary>
        private ProductId _productId = ProductId.Unknown;

        public AccessoryConnectivityViewModel(IStreamerConnectivityService connectivityService,
            IStreamerStatusService streamerStatusService,
            IConnectionService connectionService,
            IFittingSummaryService fittingSummaryService,
            IDialogService dialogService,
            ITranslationManager translationManager,
            IDefaultAnalyticsLogger analyticsLogger)
        {
            _connectivityService = connectivityService.ArgumentNotNull("connectivityService");
            _streamerStatusService = streamerStatusService.ArgumentNotNull("streamerStatusService");
            _connectionService = connectionService.ArgumentNotNull("connectionService");
            _fittingSummaryService = fittingSummaryService.ArgumentNotNull("fittingSummaryService");
            _dialogService = dialogService.ArgumentNotNull("dialogService");
            _translationManager = translationManager.ArgumentNotNull("translationManager");
            _analyticsLogger = analyticsLogger.ArgumentNotNull("analyticsLogger");

            // The decorator's lambda supplies ActionSide.Left to SendBeepCommand, and the
            // wrapper's post-execute action shows the left-side yes/no question. The pre-execute
            // predicate requires an Ok connectability and a left side that is not Absent.
            _checkLeftHiCommand = new PostExecuteCommandWrapper<object>(new CommandDecorator<ActionSide>(_connectivityService.SendBeepCommand, () => ActionSide.Left), (obj) => ShowMessageBox("AccessoryConnectivity.LeftUserQuery", Side.Left))
                                  {
                                      PreExecuteActionPredicate = CheckLeftHiPreExecutePredicate
                                  };
            // Mirror of the left command for ActionSide.Right, Side.Right and the right-side
            // question key.
            _checkRightHiCommand = new PostExecuteCommandWrapper<object>(new CommandDecorator<ActionSide>(_connectivityService.SendBeepCommand, () => ActionSide.Right), (obj) => ShowMessageBox("AccessoryConnectivity.RightUserQuery", Side.Right))
                                   {
                                       PreExecuteActionPredicate = CheckRightHiPreExecutePredicate
                                   };
        }
        
         /// <summary>
         /// Raised by the private setters below through ChangeAndNotify.
         /// </summary>
         public event PropertyChangedEventHandler PropertyChanged;

        public override void Start()
        {
            base.Start();

            _connectionService.Settings.PropertyChanged += OnConnectionStateChanged;
            _streamerStatusService.Settings.PropertyChanged += OnProductIdChanged;
            _fittingSummaryService.Settings.PropertyChanged += OnFittingSummarySettingsUpdated;
            _connectivityService.SettingsUpdated += OnConnectivitySettingsUpdated;
            // Whenever the refresh command's executability changes, the handler re-runs the
            // command if it can execute, so refreshes keep following the command while the screen
            // is started.
            _connectivityService.UpdateConnectivityStateCommand.CanExecuteChanged += OnUpdateConnectivityStateCommandCanExecuteChanged;
            _connectivityService.Settings.IsValidChanged += OnConnectivitySettingsIsValidChanged;
            _analyticsLogger.LogScreen(AnalyticScreen.ConnectionTestScreen);

            // The refresh is requested before ResetState, which reads whatever settings are
            // current; later changes reported through SettingsUpdated or IsValidChanged run
            // ResetState again.
            _connectivityService.UpdateConnectivityStateCommand.Execute(null);
            ResetState();
        }

        public override void Stop()
        {
            // Unsubscribes exactly the six handlers attached in Start, so a stopped view model no
            // longer reacts to the services.
            base.Stop();

            _connectionService.Settings.PropertyChanged -= OnConnectionStateChanged;
            _streamerStatusService.Settings.PropertyChanged -= OnProductIdChanged;
            _fittingSummaryService.Settings.PropertyChanged -= OnFittingSummarySettingsUpdated;
            _connectivityService.SettingsUpdated -= OnConnectivitySettingsUpdated;
            _connectivityService.UpdateConnectivityStateCommand.CanExecuteChanged -= OnUpdateConnectivityStateCommandCanExecuteChanged;
            _connectivityService.Settings.IsValidChanged -= OnConnectivitySettingsIsValidChanged;
        }

        public ICommand<object> CheckLeftHiCommand
        {
            get { return _checkLeftHiCommand; }
        }

        public ICommand<object> CheckRightHiCommand
        {
            get { return _checkRightHiCommand; }
        }

        /// <summary>
        /// The getter is live from the service. The setter only records the value in _productId and
        /// raises PropertyChanged, so bindings re-read the live value.
        /// </summary>
        public ProductId ProductId
        {
            get { return _streamerStatusService.Settings.ProductInfo.ProductId; }
            private set { PropertyChanged.ChangeAndNotify(ref _productId, value, this); }
        }

        public HiConnectivityState LeftHiConnectivity
        {
            get { return _leftHiConnectivity; }
            private set { PropertyChanged.ChangeAndNotify(ref _leftHiConnectivity, value, this); }
        }

        public HiConnectivityState RightHiConnectivity
        {
            get { return _rightHiConnectivity; }
            private set { PropertyChanged.ChangeAndNotify(ref _rightHiConnectivity, value, this); }
        }

        /// <summary>
        /// Ok here is one half of each check-command predicate; ResetState sets Unknown while the
        /// connectivity settings are invalid.
        /// </summary>
        public StreamerConnectabilityState AccessoryConnectability
        {
            get { return _streamerConnectability; }
            private set { PropertyChanged.ChangeAndNotify(ref _streamerConnectability, value, this); }
        }

        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }

        public bool IsLeftHiCrosInstrument
        {
            get { return _isLeftHiCrosInstrument; }
            private set { PropertyChanged.ChangeAndNotify(ref _isLeftHiCrosInstrument, value, this); }
        }

        public bool IsRightHiCrosInstrument
        {
            get { return _isRightHiCrosInstrument; }
            private set { PropertyChanged.ChangeAndNotify(ref _isRightHiCrosInstrument, value, this); }
        }

        public IStreamerStatusService StreamerStatusService
        {
            get { return _streamerStatusService; }
        }

        /// <summary>
        /// Obtains the product id, that should be used for presentation on the AccessoryConnectivity screen. If a product
        /// id is reported by the streamer that will have the highest priority. Otherwise if there has been a connection to hi, 
        /// that last used device is used as fall back. If there is no such device, ProductId.Absent
        /// is returned.
        /// </summary>
        /// <returns>The product id used for presentation</returns>
        public ProductId GetProductIdForDisplay()
        {
            // Example: a streamer reporting a real id returns that id; if the streamer reports
            // Unknown or Absent, the previously connected device's id is used, and if there is no
            // such device the result is Absent.
            if (IsProductIdValid(ProductId))
            {
                return ProductId;
            }
            if (_connectionService.Settings.HasPreviouslyConnectedDevice)
            {
                // The fallback id is returned as is, so it can itself be Unknown or Absent;
                // callers check again with IsProductIdValid.
                return _connectionService.Settings.PreviouslyConnectedDevice.StreamerProductInfo.ProductId;
            }
            return ProductId.Absent;
        }

        /// <summary>
        /// Returns the translated name of the product id used for presentation or a 
        /// blank string if there is no valid product id
        /// </summary>
        /// <returns>The translated product name or blank string if product id is not valid</returns>
        public string GetStreamerNameForDisplay()
        {
            var productId = GetProductIdForDisplay();
            // Absent from the fallback, or an invalid stored id, gives an empty name instead of a
            // translated enum value.
            if (IsProductIdValid(productId))
            {
                return TranslationManager.TranslateEnum(productId);
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the streamer name and battery level for display.
        /// </summary>
        /// <param name="stringFormatKey">The string format key.</param>
        /// <returns> concatenation streamer name and battery level</returns>
        public string GetStreamerNameAndBatteryLevelForDisplay(string stringFormatKey)
        {
            var streamerName = GetStreamerNameForDisplay();
            if (!string.IsNullOrEmpty(streamerName))
            {
                // Joined with one space even when the battery part is empty, so a name A without
                // battery status yields A followed by a trailing space.
                return string.Join(" ", streamerName, GetBatteryLevelForDisplay(stringFormatKey));
            }
            // No valid product means no battery text either, even if a battery level is known.
            return string.Empty;
        }

        public bool IsProductIdValid(ProductId id)
        {
            // Absent and Unknown both count as no product; every other value is valid.
            return id != ProductId.Absent && id != ProductId.Unknown;
        }

        private void ShowMessageBox(string messageTranslationKey, Side side)
        {
            var messageBoxDialog = _dialogService.CreateMessageBoxDialog();
            messageBoxDialog.Message = _translationManager.Translate(messageTranslationKey);
            messageBoxDialog.MessageBoxButtons = MessageBoxButtons.YesNo;
            // The lambda captures side, so OnMessageBoxClosed knows which property to set from the
            // answer.
            messageBoxDialog.MessageBoxClosed += (sender, args) => OnMessageBoxClosed(side, args.Data);
            messageBoxDialog.ShowDialog();
        }

        private bool CheckLeftHiPreExecutePredicate(object obj)
        {
            // A check is only allowed when the accessory can reach the hearing instruments and the
            // left side is fitted; a side that has already been answered remains checkable.
            return this.AccessoryConnectability == StreamerConnectabilityState.Ok && this.LeftHiConnectivity != HiConnectivityState.Absent;
        }

        private bool CheckRightHiPreExecutePredicate(object obj)
        {
            // Right-side twin of the left predicate.
            return this.AccessoryConnectability == StreamerConnectabilityState.Ok && this.RightHiConnectivity != HiConnectivityState.Absent;
        }

        private void ResetState()
        {
            // Connectability is taken from the settings only while they are valid; otherwise it is
            // Unknown, which also fails both check predicates.
            AccessoryConnectability = _connectivityService.Settings.IsValid ? _connectivityService.Settings.CanAccessoryConnectToHis : StreamerConnectabilityState.Unknown;
            // Goes through the private setter so ProductId change notification can fire.
            ProductId = _streamerStatusService.Settings.ProductInfo.ProductId;
            // A fitted side restarts at Unknown, discarding any earlier Yes or No answer; an
            // unfitted side becomes Absent, which fails its check predicate.
            LeftHiConnectivity = _fittingSummaryService.Settings.HearingInstrumentSides.Contains(Sides.Left) ? HiConnectivityState.Unknown : HiConnectivityState.Absent;
            RightHiConnectivity = _fittingSummaryService.Settings.HearingInstrumentSides.Contains(Sides.Right) ? HiConnectivityState.Unknown : HiConnectivityState.Absent;
            // CROS flags come from the same fitting summary and are independent of the
            // connectivity states.
            IsLeftHiCrosInstrument = _fittingSummaryService.Settings.CrosSides.Contains(Sides.Left);
            IsRightHiCrosInstrument = _fittingSummaryService.Settings.CrosSides.Contains(Sides.Right);
            ((IRaiseCanExecuteChanged)CheckLeftHiCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)CheckRightHiCommand).RaiseCanExecuteChanged();
        }

        private string GetBatteryLevelForDisplay(string stringFormatKey)
        {
            if (!_streamerStatusService.Settings.HasBatteryStatus)
            {
                // Without battery status no level is shown, which leaves an empty battery part.
                return string.Empty;
            }
            // The translated text for stringFormatKey is the format string and BatteryLevel its
            // argument, formatted with the invariant culture.
            return string.Format(CultureInfo.InvariantCulture, TranslationManager.Translate(stringFormatKey), _streamerStatusService.Settings.BatteryLevel);
        }

        private void OnMessageBoxClosed(Side side, MessageBoxResult result)
        {
            // Any result other than Yes or No leaves the state Unknown, so that side goes back to
            // Unknown.
            var state = HiConnectivityState.Unknown;
            switch (result)
            {
                case MessageBoxResult.Yes:
                    state = HiConnectivityState.Connected;
                    break;
                case MessageBoxResult.No:
                    state = HiConnectivityState.NotConnected;
                    break;
            }
            // Sides other than Left and Right change nothing.
            switch (side)
            {
                case Side.Left:
                    LeftHiConnectivity = state;
                    break;
                case Side.Right:
                    RightHiConnectivity = state;
                    break;
            }
        }

        private void OnProductIdChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only ProductInfo changes rebuild the state; other streamer status property changes
            // are ignored.
            if (e.PropertyName != nameof(IStreamerStatusSettings.ProductInfo))
            {
                return;
            }
            ResetState();
        }

        private void OnConnectionStateChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only ConnectionState changes rebuild the state; other connection setting changes are
            // ignored.
            if (e.PropertyName != nameof(IConnectionSettings.ConnectionState))
            {
                return;
            }
            ResetState();
        }

        private void OnConnectivitySettingsIsValidChanged(object sender, EventArgs eventArgs)
        {
            ResetState();
        }

        private void OnConnectivitySettingsUpdated(object sender, EventArgs eventArgs)
        {
            ResetState();
        }

        /// <summary>
        /// Any fitting summary property change rebuilds the state, with no filtering by property
        /// name.
        /// </summary>
        private void OnFittingSummarySettingsUpdated(object sender, PropertyChangedEventArgs e)
        {
            ResetState();
        }

        private void OnUpdateConnectivityStateCommandCanExecuteChanged(object sender, EventArgs e)
        {
            // Runs the refresh only when CanExecute is now true; a change to false is ignored.
            if (!this._connectivityService.UpdateConnectivityStateCommand.CanExecute(null))
            {
                return;
            }

            this._connectivityService.UpdateConnectivityStateCommand.Execute(null);
        }
    }
}
