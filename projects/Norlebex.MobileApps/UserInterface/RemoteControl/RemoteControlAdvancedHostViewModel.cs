/*
 * Exposes the settings and the side-selection command of several injected services to a remote
 * control host screen, and keeps two flags that enable CROS selection and the CROS segmented
 * control. Start subscribes to one service event and two settings PropertyChanged events, then
 * computes both flags once. Stop removes those subscriptions. The selection flag is recomputed
 * after a fitting summary update or a combined mute change, and the segmented control flag after a
 * connection state change. Each flag is set through ChangeAndNotify, so bindings get
 * PropertyChanged under that property's name.
 */
using System;
using System.ComponentModel;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Services;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.UserInterface.RemoteControl
{
    /// <summary>
    /// View model for the remote control host.
    /// </summary>
    public sealed class RemoteControlAdvancedHostViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteControlAdvancedHostViewModel"/> class.
        /// </summary>
        /// <param name="translationManager">The translation manager.</param>
        /// <param name="actionSideSelectionService">The action side selection service.</param>
        /// <param name="fittingSummaryService">The fitting summary service.</param>
        /// <param name="combinedMuteService">The combined mute service.</param>
        /// <param name="activeProgramService">The active program service.</param>
        /// <param name="connectionService">The connection service.</param>
        public RemoteControlAdvancedHostViewModel(ITranslationManager translationManager, IActionSideSelectionService actionSideSelectionService, IFittingSummaryService fittingSummaryService, ICombinedMuteService combinedMuteService, IActiveProgramService activeProgramService, IConnectionService connectionService)
        {
            // Each dependency is checked here once. The getters and handlers below dereference
            // these fields without further null checks.
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _actionSideSelectionService = Guard.ArgumentNotNull(actionSideSelectionService, "actionSideSelectionService");
            _fittingSummaryService = Guard.ArgumentNotNull(fittingSummaryService, "fittingSummaryService");
            _activeProgramService = Guard.ArgumentNotNull(activeProgramService, "activeProgramService");
            _combinedMuteService = Guard.ArgumentNotNull(combinedMuteService, "combinedMuteService");
            _connectionService = Guard.ArgumentNotNull(connectionService, "connectionService");
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the translation manager.
        /// </summary>
        public ITranslationManager TranslationManager
        {
            get
            {
                return _translationManager;
            }
        }

        /// <summary>
        /// Gets the action side selection setting.
        /// </summary>
        public IActionSideSelectionSettings ActionSideSelectionSettings
        {
            get
            {
                return _actionSideSelectionService.Settings;
            }
        }

        /// <summary>
        /// Gets the fitting summary setting.
        /// </summary>
        public IFittingSummarySettings FittingSummarySettings
        {
            get
            {
                return _fittingSummaryService.Settings;
            }
        }

        /// <summary>
        /// Gets the command to set the selected sides.
        /// </summary>
        public ICommand<ActionSide> SetSelectedSidesCommand
        {
            get
            {
                // The service's command is exposed unwrapped, so its CanExecute and execution are
                // entirely the service's own.
                return _actionSideSelectionService.SetSelectedSidesCommand;
            }
        }

        /// <summary>
        /// Gets the active program settings
        /// </summary>
        public IActiveProgramSettings ActiveProgramSettings
        {
            get
            {
                return _activeProgramService.Settings;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the cros selection is enabled.
        /// </summary>
        public bool IsCrosSelectionEnabled
        {
            get
            {
                return _isCrosSelectionEnabled;
            }

            private set
            {
                // The name string must match the property name exactly, because bindings look the
                // change up by it.
                PropertyChanged.ChangeAndNotify(ref _isCrosSelectionEnabled, value, this, "IsCrosSelectionEnabled");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the CROS segmented control is enabled.
        /// </summary>
        public bool IsCrosSegmentedControlEnabled
        {
            get
            {
                return _isCrosSegmentedControlEnabled;
            }

            private set
            {
                PropertyChanged.ChangeAndNotify(ref _isCrosSegmentedControlEnabled, value, this, "IsCrosSegmentedControlEnabled");
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Starts this instance.
        /// </summary>
        public override void Start()
        {
            base.Start();

            // Subscribing before the first computation means a change that arrives in between
            // still reaches a handler. In the reverse order that change would be missed and the
            // flag would stay stale until the next event.
            RegisterEvents();
            InitializeProperties();
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        public override void Stop()
        {
            base.Stop();
            // Removing the handlers stops the services from calling back into this view model and
            // changing its flags after Stop.
            UnregisterEvents();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// SettingsUpdated carries no property name, so every update recomputes the selection flag.
        /// </summary>
        private void OnFittingSummarySettingsUpdated(object sender, EventArgs e)
        {
            IsCrosSelectionEnabled = GetIsCrosSelectionEnabled();
        }

        private void OnCombinedMuteSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other mute settings properties do not affect the flag, so only this name triggers a
            // recomputation.
            if (e.PropertyName == "IsAnySideMuted")
            {
                IsCrosSelectionEnabled = GetIsCrosSelectionEnabled();
            }
        }

        private void OnConnectionSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a ConnectionState change can alter the segmented control flag, so other
            // properties are ignored.
            if (e.PropertyName == "ConnectionState")
            {
                IsCrosSegmentedControlEnabled = GetIsCrosSegmentedControlEnabled();
            }
        }

        private void InitializeProperties()
        {
            IsCrosSelectionEnabled = GetIsCrosSelectionEnabled();
            IsCrosSegmentedControlEnabled = GetIsCrosSegmentedControlEnabled();
        }

        /// <summary>
        /// For example, a CROS system with no side muted gives true. The same system with one side
        /// muted gives false. A non-CROS system gives false whatever the mute state.
        /// </summary>
        private bool GetIsCrosSelectionEnabled()
        {
            return _fittingSummaryService.Settings.IsCrosSystem && !_combinedMuteService.Settings.IsAnySideMuted;
        }

        private bool GetIsCrosSegmentedControlEnabled()
        {
            // Only the Connected state enables the control, and every other connection state
            // disables it.
            return _connectionService.Settings.ConnectionState == Norlebex.MobileApps.Model.Communication.DeviceConnectionState.Connected;
        }

        private void RegisterEvents()
        {
            _fittingSummaryService.SettingsUpdated += OnFittingSummarySettingsUpdated;
            // Unregistering reads Settings again, so removing the handler relies on the service
            // returning the same settings object it returns here.
            _combinedMuteService.Settings.PropertyChanged += OnCombinedMuteSettingsPropertyChanged;
            _connectionService.Settings.PropertyChanged += OnConnectionSettingsPropertyChanged;
        }

        private void UnregisterEvents()
        {
            _fittingSummaryService.SettingsUpdated -= OnFittingSummarySettingsUpdated;
            _combinedMuteService.Settings.PropertyChanged -= OnCombinedMuteSettingsPropertyChanged;
            _connectionService.Settings.PropertyChanged -= OnConnectionSettingsPropertyChanged;
        }

        #endregion

        #region Fields

        private readonly ITranslationManager _translationManager;
        private readonly IActionSideSelectionService _actionSideSelectionService;
        private readonly IFittingSummaryService _fittingSummaryService;
        private readonly IActiveProgramService _activeProgramService;
        private readonly ICombinedMuteService _combinedMuteService;
        private readonly IConnectionService _connectionService;

        /// <summary>
        /// Both flags stay false until Start first computes them.
        /// </summary>
        private bool _isCrosSegmentedControlEnabled;
        private bool _isCrosSelectionEnabled;

        #endregion
    }
}
