/*
 * Backs the remote-control screen. Most members pass through commands and settings from the
 * volume, mute, toggle-program, streaming, side-selection, active-program, connection and
 * new-features services. The two volume commands are built here so that they take the selected
 * `ActionSide` and run only while the side settings are valid. `Start` subscribes to three events,
 * declares the startup toggle program active, computes `IsProgramSelectionAvailable` and asks the
 * connection notification service to check the connection state; `Stop` removes the subscriptions.
 * Each handler re-runs one of these steps when its source changes, so `Start` and `Stop` must
 * alternate to avoid doubled handlers.
 */
using System;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.Core.Commands;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Services;

namespace Norlebex.MobileApps.UserInterface.RemoteControl
{
    public sealed class RemoteControlViewModel : ViewModelBase
    {
        private readonly ITranslationManager _translationManager;

        private readonly IMuteService _muteService;
        private readonly IRelativeVolumeService _relativeVolumeService;
        private readonly IToggleProgramSelectionService _toggleProgramSelectionService;
        private readonly IStreamingProgramSelectionService _streamingProgramSelectionService;
        private readonly IActionSideSelectionService _actionSideSelectionService;
        private readonly IActiveProgramService _activeProgramService;
        private readonly IConnectionService _connectionService;
        private readonly IConnectionNotificationService _connectionNotificationService;
        private readonly INewFeaturesDialogService _newFeaturesDialogService;

        /// <summary>
        /// Created once in the constructor and returned by the public properties, so the view binds
        /// to the same instances that `OnActionSideSelectionServiceSettingsUpdated` later raises
        /// `CanExecuteChanged` on.
        /// </summary>
        private readonly ICommand<object> _increaseVolumeCommand;
        private readonly ICommand<object> _decreaseVolumeCommand;

        /// <summary>
        /// Backing field for `IsProgramSelectionAvailable`. It becomes true only when the
        /// connection settings are valid and the state is `Connected`.
        /// </summary>
        private bool _isProgramSelectionAvailable;
        public event EventHandler IsProgramSelectionAvailableChanged;

        public RemoteControlViewModel(ITranslationManager translationManager, IMuteService muteService, IRelativeVolumeService relativeVolumeService,
            IToggleProgramSelectionService toggleProgramSelectionService, IStreamingProgramSelectionService streamingProgramSelectionService,
            IActionSideSelectionService actionSideSelectionService, IActiveProgramService activeProgramService, IConnectionService connectionService,
            IConnectionNotificationService connectionNotificationService, INewFeaturesDialogService newFeaturesDialogService)
        {
            _translationManager = translationManager.ArgumentNotNull(nameof(translationManager));

            _muteService = muteService.ArgumentNotNull(nameof(muteService));
            _relativeVolumeService = relativeVolumeService.ArgumentNotNull(nameof(relativeVolumeService));
            _toggleProgramSelectionService = toggleProgramSelectionService.ArgumentNotNull(nameof(toggleProgramSelectionService));
            _streamingProgramSelectionService = streamingProgramSelectionService.ArgumentNotNull(nameof(streamingProgramSelectionService));
            _actionSideSelectionService = actionSideSelectionService.ArgumentNotNull(nameof(actionSideSelectionService));
            _activeProgramService = activeProgramService.ArgumentNotNull(nameof(activeProgramService));
            _connectionService = connectionService.ArgumentNotNull(nameof(connectionService));
            _connectionNotificationService = connectionNotificationService.ArgumentNotNull(nameof(connectionNotificationService));
            _newFeaturesDialogService = newFeaturesDialogService.ArgumentNotNull(nameof(newFeaturesDialogService));

            // The commands are built before `Start`, so the view can bind to them even while the
            // event subscriptions are inactive.
            _increaseVolumeCommand = CreateIncreaseVolumeCommand();
            _decreaseVolumeCommand = CreateDecreaseVolumeCommand();
        }

        public override void Start()
        {
            base.Start();

            // Handlers are attached before the initial state is computed, so changes that occur
            // after this point still reach `DeclareStartupProgramIsActive` and
            // `UpdateIsProgramSelectionAvailable`.
            RegisterEvents();
            DeclareStartupProgramIsActive();
            UpdateIsProgramSelectionAvailable();
            // Runs after `IsProgramSelectionAvailable` has been updated, so the view's
            // availability flag already reflects the current connection settings by the time any
            // notification appears.
            _connectionNotificationService.CheckConnectionState();
        }

        public override void Stop()
        {
            base.Stop();

            // Removes exactly the three handlers added in `Start`. Calling `Start` twice without a
            // `Stop` in between would leave each handler attached twice.
            UnregisterEvents();
        }

        /// <summary>
        /// The two casts assume the `CommandWrapper` instances built in this class implement
        /// `IRaiseCanExecuteChanged`; if they did not, each cast would throw
        /// `InvalidCastException`.
        /// </summary>
        private void OnActionSideSelectionServiceSettingsUpdated(object sender, EventArgs e)
        {
            // Ensure action side sensitive commands declare their own CanExecute state
            ((IRaiseCanExecuteChanged) _increaseVolumeCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged) _decreaseVolumeCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Retries the declaration whenever the declare command's executability changes. This
        /// covers the case where `Start` found `CanExecute` false and skipped the declaration.
        /// </summary>
        private void OnDeclareActiveToggleProgramCommandCanExecuteChanged(object sender, EventArgs e)
        {
            DeclareStartupProgramIsActive();
        }

        private void OnConnectionServiceSettingsUpdated(object sender, EventArgs e)
        {
            UpdateIsProgramSelectionAvailable();
        }

        /// <summary>
        /// `AreActionSideSettingsValid` is installed as the pre-execute predicate because
        /// `GetSelectedActionSide`, which the decorator is given, throws unless those same settings
        /// are valid.
        /// </summary>
        private ICommand<object> CreateIncreaseVolumeCommand()
        {
            var basicCommand = new CommandDecorator<ActionSide>(_relativeVolumeService.IncreaseVolumeCommand, GetSelectedActionSide);
            var command = new CommandWrapper(basicCommand)
            {
                PreExecuteActionPredicate = AreActionSideSettingsValid
            };

            return command;
        }

        /// <summary>
        /// Built the same way as the increase command, except that it wraps the service's
        /// `DecreaseVolumeCommand`.
        /// </summary>
        private ICommand<object> CreateDecreaseVolumeCommand()
        {
            var basicCommand = new CommandDecorator<ActionSide>(_relativeVolumeService.DecreaseVolumeCommand, GetSelectedActionSide);
            var command = new CommandWrapper(basicCommand)
            {
                PreExecuteActionPredicate = AreActionSideSettingsValid
            };

            return command;
        }

        /// <summary>
        /// Throws `InvalidOperationException` when the side settings are invalid, and takes
        /// `.Value` from the conversion of `SelectedSides`. Callers must therefore check validity
        /// first, as the volume commands' predicate does.
        /// </summary>
        private ActionSide GetSelectedActionSide()
        {
            if (!_actionSideSelectionService.Settings.IsValid)
            {
                throw new InvalidOperationException("Unable to get the selected sides as an ActionSide unless the settings are valid.");
            }

            return _actionSideSelectionService.Settings.SelectedSides.ToActionSide().Value;
        }

        /// <summary>
        /// The command argument is ignored; the result depends only on whether the current side
        /// settings are valid.
        /// </summary>
        private bool AreActionSideSettingsValid(object argument)
        {
            return _actionSideSelectionService.Settings.IsValid;
        }

        /// <summary>
        /// Silently does nothing when the toggle settings are invalid, when no startup program is
        /// flagged, or when the declare command cannot execute. The `CanExecuteChanged` handler
        /// calls this again later.
        /// </summary>
        private void DeclareStartupProgramIsActive()
        {
            if (!_toggleProgramSelectionService.Settings.IsValid)
            {
                return;
            }

            var startupToggleProgram = GetStartupToggleProgram();
            if (startupToggleProgram == null)
            {
                return;
            }

            if (_toggleProgramSelectionService.DeclareActiveToggleProgramCommand.CanExecute(startupToggleProgram))
            {
                _toggleProgramSelectionService.DeclareActiveToggleProgramCommand.Execute(startupToggleProgram);
            }
        }

        private Norlebex.MobileApps.Model.ProgramManagement.Toggle.IToggleProgramDescriptor GetStartupToggleProgram()
        {
            // Returns the first available program with `IsStartupProgram` set, or null when none
            // is flagged or the list is empty. If several are flagged, the earliest in the list
            // wins.
            return _toggleProgramSelectionService.Settings.AvailablePrograms.FirstOrDefault(p => p.IsStartupProgram);
        }

        private void UpdateIsProgramSelectionAvailable()
        {
            // Example: valid settings with state `Connected` give true, while valid settings in
            // any other state, or invalid settings, give false.
            IsProgramSelectionAvailable = _connectionService.Settings.IsValid && _connectionService.Settings.ConnectionState == DeviceConnectionState.Connected;
        }

        public ITranslationManager TranslationManager { get { return _translationManager; } }

        public IActiveProgramSettings ActiveProgramSettings { get { return _activeProgramService.Settings; } }

        public IActionSideSelectionSettings ActionSideSelectionSettings { get { return _actionSideSelectionService.Settings; } }

        public IConnectionSettings ConnectionSettings { get { return _connectionService.Settings; } }

        public ICommand<object> IncreaseVolumeCommand { get { return _increaseVolumeCommand; } }

        public ICommand<object> DecreaseVolumeCommand { get { return _decreaseVolumeCommand; } }

        /// <summary>
        /// Exposes the service command unwrapped, unlike the volume commands, so no side argument
        /// or side-validity predicate is added.
        /// </summary>
        public ICommand SelectHomeProgramCommand { get { return _toggleProgramSelectionService.SetActiveToggleProgramToStartupCommand; } }

        public ICommand ToggleMuteMicrophoneCommand { get { return _muteService.ToggleIsMicMutedCommand; } }

        public IStreamingProgramSettings StreamingProgramSettings { get { return _streamingProgramSelectionService.Settings; } }

        public ICommand PauseStreamingProgramCommand { get { return _streamingProgramSelectionService.PauseStreamingProgramCommand; } }

        public ICommand ResumeStreamingProgramCommand { get { return _streamingProgramSelectionService.ResumeStreamingProgramCommand; } }

        public ICommand<ActionSide> SetSelectedSidesCommand { get { return _actionSideSelectionService.SetSelectedSidesCommand; } }

        public ICommand ShowNewFeaturesDialogCommand { get { return _newFeaturesDialogService.ShowNewFeaturesDialogCommand; } }

        public bool IsProgramSelectionAvailable
        {
            get { return _isProgramSelectionAvailable; }
            set { IsProgramSelectionAvailableChanged.ChangeAndNotify(ref _isProgramSelectionAvailable, value, this); }
        }

        /// <summary>
        /// Must list the same three handlers as `UnregisterEvents`; a handler added only here would
        /// stay attached after `Stop`.
        /// </summary>
        private void RegisterEvents()
        {
            _actionSideSelectionService.SettingsUpdated += OnActionSideSelectionServiceSettingsUpdated;
            _toggleProgramSelectionService.DeclareActiveToggleProgramCommand.CanExecuteChanged += OnDeclareActiveToggleProgramCommandCanExecuteChanged;
            _connectionService.SettingsUpdated += OnConnectionServiceSettingsUpdated;
        }

        private void UnregisterEvents()
        {
            _actionSideSelectionService.SettingsUpdated -= OnActionSideSelectionServiceSettingsUpdated;
            _toggleProgramSelectionService.DeclareActiveToggleProgramCommand.CanExecuteChanged -= OnDeclareActiveToggleProgramCommandCanExecuteChanged;
            _connectionService.SettingsUpdated -= OnConnectionServiceSettingsUpdated;
        }
    }
}
