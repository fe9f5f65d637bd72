/*
 * Tracks whether each hearing instrument is reachable from the accessory and lets the user check
 * each side. A check sends a beep to that side through the connectivity service, then shows a
 * Yes/No dialog with a translated query and stores Yes as Connected and No as NotConnected for
 * that side. Between Start and Stop it listens to the connection, streamer status, fitting summary
 * and connectivity services and recomputes all displayed state through ResetState when they report
 * a change. Start also asks the connectivity service for a fresh state, and that request is
 * repeated whenever its refresh command becomes executable again.
 */
using System;
using System.ComponentModel;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Controls.Windows;
using Norlebex.MobileApps.UserInterface.Services;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.ProductCatalog.Common;

namespace Norlebex.MobileApps.UserInterface.ViewModels.Settings.AccessoryConnectivity
{
    public sealed class AccessoryConnectivityViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region fields

        /// <summary>
        /// Both check commands are built once in the constructor and exposed through
        /// CheckLeftHiCommand and CheckRightHiCommand.
        /// </summary>
        private readonly ICommand<object> _checkLeftHiCommand;
        private readonly ICommand<object> _checkRightHiCommand;
        private readonly IStreamerStatusService _streamerStatusService;
        private readonly IConnectionService _connectionService;
        private readonly IStreamerConnectivityService _connectivityService;
        private readonly IFittingSummaryService _fittingSummaryService;
        private readonly IDialogService _dialogService;
        private readonly ITranslationManager _translationManager;

        /// <summary>
        /// Unknown only until ResetState reads the fitting summary, which sets a side missing from
        /// the fitting to Absent.
        /// </summary>
        private HiConnectivityState _leftHiConnectivity = HiConnectivityState.Unknown;
        private HiConnectivityState _rightHiConnectivity = HiConnectivityState.Unknown;
        /// <summary>
        /// Holds the enum's zero value until ResetState first runs.
        /// </summary>
        private StreamerConnectabilityState _streamerConnectability;
        private bool _isLeftHiCrosInstrument;
        private bool _isRightHiCrosInstrument;
        private ProductId _productId = ProductId.InvalidDevice;

        #endregion

        #region constructors

        public AccessoryConnectivityViewModel(IStreamerConnectivityService connectivityService,
                                              IStreamerStatusService streamerStatusService,
                                              IConnectionService connectionService,
                                              IFittingSummaryService fittingSummaryService,
                                              IDialogService dialogService,
                                              ITranslationManager translationManager)
        {
            // Guard.ArgumentNotNull returns the value it checks, so checking and storing each
            // dependency happen in one step.
            _connectivityService = Guard.ArgumentNotNull(connectivityService, "connectivityService");
            _streamerStatusService = Guard.ArgumentNotNull(streamerStatusService, "streamerStatusService");
            _connectionService = Guard.ArgumentNotNull(connectionService, "connectionService");
            _fittingSummaryService = Guard.ArgumentNotNull(fittingSummaryService, "fittingSummaryService");
            _dialogService = Guard.ArgumentNotNull(dialogService, "dialogService");
            _translationManager = Guard.ArgumentNotNull(translationManager,"translationManager");
            
            // Each decorator binds the single SendBeepCommand to a fixed side, giving the left and
            // right checks separate commands.
            var sendBeepLeftCommand = new CommandDecorator<ActionSide>(_connectivityService.SendBeepCommand,() => ActionSide.Left);
            var sendBeepRightCommand = new CommandDecorator<ActionSide>(_connectivityService.SendBeepCommand,() => ActionSide.Right);

            // The lambda shows the left query dialog; the predicate set below allows the check
            // only when the accessory can connect and the left side is not Absent.
            _checkLeftHiCommand = new PostExecuteCommandWrapper<object>(sendBeepLeftCommand,
                                                                                    obj => ShowMessageBox("AccessoryConnectivity.LeftUserQuery", Side.Left))
            {
                PreExecuteActionPredicate = CheckLeftHiPreExecutePredicate
            };

            // Same construction as the left command, using the right query key, Side.Right and the
            // right predicate.
            _checkRightHiCommand = new PostExecuteCommandWrapper<object>(sendBeepRightCommand,
                                                                                    obj => ShowMessageBox("AccessoryConnectivity.RightUserQuery", Side.Right))
            {
                PreExecuteActionPredicate = CheckRightHiPreExecutePredicate
            };
        }

        #endregion

        #region events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region methods

        #region View model lifecycle
        
        /// <summary>
        /// Handlers are attached before the refresh runs so any update it raises reaches them, and
        /// ResetState afterwards fills the state from current settings even if no event fires;
        /// calling Start twice without Stop attaches every handler twice, so ResetState then runs
        /// twice per change.
        /// </summary>
        public override void Start()
        {
            base.Start();

            _connectionService.Settings.PropertyChanged += OnConnectionStateChanged;
            _streamerStatusService.Settings.PropertyChanged += OnProductIdChanged;
            _fittingSummaryService.Settings.PropertyChanged += OnFittingSummarySettingsUpdated;
            _connectivityService.SettingsUpdated += OnConnectivitySettingsUpdated;
            _connectivityService.UpdateConnectivityStateCommand.CanExecuteChanged += OnUpdateConnectivityStateCommandCanExecuteChanged;
            _connectivityService.Settings.IsValidChanged += OnConnectivitySettingsIsValidChanged;

            // Requests a fresh connectivity state at once;
            // OnUpdateConnectivityStateCommandCanExecuteChanged repeats the request later.
            _connectivityService.UpdateConnectivityStateCommand.Execute(null);

            ResetState();
        }
        
        /// <summary>
        /// Removes exactly the six handlers Start added; otherwise the services would keep calling
        /// ResetState on a stopped view model and keep it referenced.
        /// </summary>
        public override void Stop()
        { 
            base.Stop();

            _connectionService.Settings.PropertyChanged -= OnConnectionStateChanged;
            _streamerStatusService.Settings.PropertyChanged -= OnProductIdChanged;
            _fittingSummaryService.Settings.PropertyChanged -= OnFittingSummarySettingsUpdated;
            _connectivityService.SettingsUpdated -= OnConnectivitySettingsUpdated;
            _connectivityService.UpdateConnectivityStateCommand.CanExecuteChanged -= OnUpdateConnectivityStateCommandCanExecuteChanged;
            _connectivityService.Settings.IsValidChanged -= OnConnectivitySettingsIsValidChanged;
        }

        #endregion
        /// <summary>
        /// Prefers the live product id; when that is Unknown or InvalidDevice it falls back to the
        /// previously connected device's id, and returns Unknown if there is none.
        /// </summary>
        public ProductId GetProductIdForDisplay()
        {
            if (IsProductIdValid(ProductId))
            {
                return ProductId;
            }

            if (_connectionService.Settings.HasPreviouslyConnectedDevice)
            {
                return _connectionService.Settings.PreviouslyConnectedDevice.StreamerProductInfo.ProductId;
            }

            return ProductId.Unknown;
        }

        /// <summary>
        /// Only Unknown and InvalidDevice count as invalid; every other value is accepted.
        /// </summary>
        public bool IsProductIdValid(ProductId id)
        {
            return id != ProductId.Unknown && id != ProductId.InvalidDevice;
        }

        #endregion

        #region properties

        public ICommand<object> CheckLeftHiCommand
        {
            get { return _checkLeftHiCommand; }
        }

        public ICommand<object> CheckRightHiCommand
        {
            get { return _checkRightHiCommand; }
        }

        /// <summary>
        /// The getter always reads the streamer status service, so _productId is used only by the
        /// setter's change notification.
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

        #endregion

        #region private methods

        /// <summary>
        /// Allows the left check only when the accessory reports CanConnect and the left side is
        /// fitted; a side already answered as Connected or NotConnected can be checked again.
        /// </summary>
        private bool CheckLeftHiPreExecutePredicate(object obj)
        {
            return AccessoryConnectability == StreamerConnectabilityState.CanConnect
                   && LeftHiConnectivity != HiConnectivityState.Absent;
        }

        private bool CheckRightHiPreExecutePredicate(object obj)
        {
            return AccessoryConnectability == StreamerConnectabilityState.CanConnect
                   && RightHiConnectivity != HiConnectivityState.Absent;
        }

        /// <summary>
        /// Every call resets both fitted sides to Unknown, so an answer given in a query dialog is
        /// lost on the next service change that reaches this method.
        /// </summary>
        private void ResetState()
        {
            // Invalid connectivity settings give Undetermined, which also blocks both check
            // commands because they require CanConnect.
            AccessoryConnectability = _connectivityService.Settings.IsValid
                                      ? _connectivityService.Settings.CanAccessoryConnectToHis
                                      : StreamerConnectabilityState.Undetermined;

            ProductId = _streamerStatusService.Settings.ProductInfo.ProductId;
            
            // A fitted side stays Unknown until the user answers its query; an unfitted side
            // becomes Absent, which blocks its check command.
            LeftHiConnectivity = _fittingSummaryService.Settings.HearingInstrumentSides.Contains(Sides.Left)
                                 ? HiConnectivityState.Unknown
                                 : HiConnectivityState.Absent;

            RightHiConnectivity = _fittingSummaryService.Settings.HearingInstrumentSides.Contains(Sides.Right)
                                  ? HiConnectivityState.Unknown
                                  : HiConnectivityState.Absent;

            IsLeftHiCrosInstrument = _fittingSummaryService.Settings.CrosSides.Contains(Sides.Left);
            IsRightHiCrosInstrument = _fittingSummaryService.Settings.CrosSides.Contains(Sides.Right);

            // The check predicates read the values set above, so both commands re-announce their
            // executability after these values change.
            CheckLeftHiCommand.RaiseCanExecuteChanged();
            CheckRightHiCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Creates a new dialog for each check; the closed handler captures the side so the answer
        /// updates the matching state.
        /// </summary>
        private void ShowMessageBox(string messageTranslationKey, Side side)
        {
            var dialog = _dialogService.CreateMessageBoxDialog();
            dialog.Message = _translationManager.Translate(messageTranslationKey);
            dialog.MessageBoxButtons = MessageBoxButtons.YesNo;
            // The handler is attached before ShowDialog so the result reaches OnMessageBoxClosed
            // whenever the dialog reports it.
            dialog.MessageBoxClosed += (sender, args) => OnMessageBoxClosed(side, args.Data);
            dialog.ShowDialog();
        }

        #endregion

        #region event handling
        
        /// <summary>
        /// Maps Yes to Connected and No to NotConnected; any other result, such as None, sets the
        /// side to Unknown.
        /// </summary>
        private void OnMessageBoxClosed(Side side, MessageBoxResult result)
        {
            var tempHiConnectivity = HiConnectivityState.Unknown;
            
            switch (result)
            {
                case MessageBoxResult.Yes:
                    tempHiConnectivity = HiConnectivityState.Connected;
                    break;
                case MessageBoxResult.No:
                    tempHiConnectivity = HiConnectivityState.NotConnected;
                    break;
            }

            // A side other than Left or Right changes no state.
            switch (side)
            {
                case Side.Left:
                    LeftHiConnectivity = tempHiConnectivity;
                    break;
                case Side.Right:
                    RightHiConnectivity = tempHiConnectivity;
                    break;
            }
        }

        /// <summary>
        /// Only a change of the ProductInfo property triggers a reset; other streamer status
        /// properties are ignored.
        /// </summary>
        private void OnProductIdChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "ProductInfo")
            {
                return;
            }

            ResetState();
        }
        
        /// <summary>
        /// Only ConnectionState changes trigger a reset.
        /// </summary>
        private void OnConnectionStateChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "ConnectionState")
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
        /// Unlike the other property handlers, any fitting summary property change resets the
        /// state.
        /// </summary>
        private void OnFittingSummarySettingsUpdated(object sender, PropertyChangedEventArgs e)
        {
            ResetState();
        }

        /// <summary>
        /// Runs the refresh each time the command becomes executable again; a change to
        /// non-executable is ignored.
        /// </summary>
        private void OnUpdateConnectivityStateCommandCanExecuteChanged(object sender, EventArgs e)
        {
            if (!_connectivityService.UpdateConnectivityStateCommand.CanExecute(null))
            {
                return;
            }

            _connectivityService.UpdateConnectivityStateCommand.Execute(null);
        }

        #endregion
    }
}
