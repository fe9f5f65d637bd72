/*
 * Backs a standard remote-control screen: it exposes volume up and down, a microphone mute toggle,
 * program toggle and home-program commands, and a title showing the active streaming program or
 * the application name. The volume commands pick one action side from the action-side selection
 * service and forward it to the relative volume service's commands. The mute toggle works on the
 * hearing-instrument mute alone, or also on the CROS mute when the fitting summary reports a CROS
 * system, keeping the two in step. Start sets the title, subscribes to service events and logs the
 * screen; Stop unsubscribes, so the two must be called in pairs. Service events are turned into
 * CanExecuteChanged on this class's own commands so bound controls re-query them.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Library.Core;
using Norlebex.MobileApps.Library.Core.Commands;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.Model;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Services;

namespace Norlebex.MobileApps.UserInterface.RemoteControl
{
    public sealed class RemoteControlStandardViewModel : RemoteControlViewModelBase
    {
        /// <summary>
        /// Raised through ChangeAndNotify from the Title setter, which runs on Start and on every
        /// streaming-program or fitting-summary settings update.
        /// </summary>
        public event EventHandler TitleChanged;

        /// <summary>
        /// Filled once in the constructor with the mute service's settings object for each side.
        /// </summary>
        private readonly Norlebex.MobileApps.Model.Common.ISideCollection<Norlebex.MobileApps.ModelServices.Services.IMuteSettings> _muteSettings =
            new Norlebex.MobileApps.Model.Common.SideCollection<Norlebex.MobileApps.ModelServices.Services.IMuteSettings>();

        private readonly Norlebex.MobileApps.ModelServices.Services.IMuteService _muteService;
        private readonly Norlebex.MobileApps.ModelServices.Services.IToggleProgramSelectionService _toggleProgramSelectionService;
        private readonly Norlebex.MobileApps.ModelServices.Services.IActionSideSelectionService _actionSideSelectionService;
        private readonly Norlebex.MobileApps.ModelServices.Services.IStreamingProgramSelectionService _streamingProgramSelectionService;
        private readonly Norlebex.MobileApps.ModelServices.Services.IRelativeVolumeService _relativeVolumeService;
        private readonly Norlebex.MobileApps.ModelServices.Services.IFittingSummaryService _fittingSummaryService;
        private readonly Norlebex.MobileApps.ModelServices.Services.ICrosMuteService _crosMuteService;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        /// <summary>
        /// These three commands wrap private CanExecute/Execute pairs, so their enablement combines
        /// several services' state rather than mirroring one service command.
        /// </summary>
        private readonly Norlebex.MobileApps.UserInterface.Common.ICommand<object> _volumeUpCommand;
        private readonly Norlebex.MobileApps.UserInterface.Common.ICommand<object> _volumeDownCommand;
        private readonly Norlebex.MobileApps.UserInterface.Common.ICommand _toggleMuteMicrophoneCommand;

        /// <summary>
        /// Written only through the Title setter so that TitleChanged goes through ChangeAndNotify.
        /// </summary>
        private String _title;

        public RemoteControlStandardViewModel(Norlebex.MobileApps.Core.Presentation.Localization.ITranslationManager translationManager,
                                      Norlebex.MobileApps.ModelServices.Services.IConnectionService connectionService,
                                      Norlebex.MobileApps.ModelServices.Services.IMuteService muteService,
                                      Norlebex.MobileApps.ModelServices.Services.IRelativeVolumeService relativeVolumeService,
                                      Norlebex.MobileApps.ModelServices.Services.IToggleProgramSelectionService toggleProgramSelectionService,
                                      Norlebex.MobileApps.ModelServices.Services.IActionSideSelectionService actionSideSelectionService,
                                      Norlebex.MobileApps.ModelServices.Services.IStreamingProgramSelectionService streamingProgramSelectionService,
                                      Norlebex.MobileApps.UserInterface.Services.IConnectionNotificationService connectionNotificationService,
                                      Norlebex.MobileApps.ModelServices.Services.IFittingSummaryService fittingSummaryService,
                                      Norlebex.MobileApps.ModelServices.Services.ICrosMuteService crosMuteService,
                                      IDefaultAnalyticsLogger analyticsLogger)
            : base(translationManager, connectionService, connectionNotificationService, muteService)
        {
            // Each dependency is guarded against null; muteService is also handed to the base
            // class above.
            _muteService = Guard.ArgumentNotNull(muteService, "muteService");
            _relativeVolumeService = Guard.ArgumentNotNull(relativeVolumeService, "relativeVolumeService");
            _toggleProgramSelectionService = Guard.ArgumentNotNull(toggleProgramSelectionService, "toggleProgramSelectionService");
            _actionSideSelectionService = Guard.ArgumentNotNull(actionSideSelectionService, "actionSideSelectionService");
            _streamingProgramSelectionService =
                Guard.ArgumentNotNull(streamingProgramSelectionService, "streamingProgramSelectionService");
            _fittingSummaryService = Guard.ArgumentNotNull(fittingSummaryService, "fittingSummaryService");
            _crosMuteService = Guard.ArgumentNotNull(crosMuteService, "crosMuteService");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");

            // Both is expanded into its individual sides, and each side's mute settings are stored
            // under that side.
            foreach (var side in Norlebex.MobileApps.Model.Common.Sides.Both.ToSide())
            {
                _muteSettings[side] = _muteService.GetSettings(side);
            }

            // Built after every service field is assigned, because the CanExecute delegates read
            // those services.
            _volumeUpCommand = new Command(VolumeUpCommandExecute, VolumeUpCommandCanExecute);
            _volumeDownCommand = new Command(VolumeDownCommandExecute, VolumeDownCommandCanExecute);
            _toggleMuteMicrophoneCommand = new Command(ToggleMuteMicrophoneCommandExecute, ToggleMuteMicrophoneCommandCanExecute);
        }

        /// <summary>
        /// Enabled when either the plain hearing-instrument mute or the CROS mute could run; in a
        /// non-CROS fitting only the first counts.
        /// </summary>
        private bool ToggleMuteMicrophoneCommandCanExecute(object arg)
        {
            return CanMuteHi() || CanMuteCrosSide();
        }

        private bool CanMuteHi()
        {
            // Requires valid action-side settings as well as the mute service's own toggle being
            // runnable.
            return _actionSideSelectionService.Settings.IsValid && _muteService.ToggleIsMicMutedCommand.CanExecute(null);
        }

        private bool CanMuteCrosSide()
        {
            // Outside a CROS fitting, this is false. In a CROS fitting, the fitting summary must be
            // valid and the CROS toggle command must also be able to run.
            return IsFittingSummarySettingsValid() && IsCrosMuteAvailableInCrosFitting();            
        }

        private bool IsFittingSummarySettingsValid()
        {
            return _fittingSummaryService.Settings.IsValid;
        }

        private bool IsCrosFitting()
        {
            return _fittingSummaryService.Settings.IsCrosSystem;
        }

        private bool IsCrosMuteAvailableInCrosFitting()
        {
            return IsCrosFitting() && _crosMuteService.ToggleIsCrosMutedCommand.CanExecute(null);
        }

        /// <summary>
        /// Three cases: outside a CROS fitting only the microphone mute flips; in a CROS fitting
        /// with matching states both flip together; with mismatched states both are unmuted
        /// instead. Example: mic muted and CROS unmuted; toggling both would give mic unmuted and
        /// CROS muted, still mismatched, so UnmuteBothSides brings both to unmuted.
        /// </summary>
        private void ToggleMuteMicrophoneCommandExecute(object obj)
        {
            if (!_fittingSummaryService.Settings.IsCrosSystem)
            {
                _muteService.ToggleIsMicMutedCommand.Execute(null);
            }
            else if (!IsMuteStateMismatch())
            {
                _muteService.ToggleIsMicMutedCommand.Execute(null);
                // The CROS toggle is skipped when it cannot run, so only the microphone flips; a
                // mismatch this leaves is resolved on the next press by the else branch.
                if (_crosMuteService.ToggleIsCrosMutedCommand.CanExecute(null))
                {
                    _crosMuteService.ToggleIsCrosMutedCommand.Execute(null);
                }
            }
            else
            {
                UnmuteBothSides();
            }
        }

        /// <summary>
        /// True when the microphone mute of the hearing instrument differs from the CROS mute;
        /// false when both are muted or both unmuted.
        /// </summary>
        private bool IsMuteStateMismatch()
        {
            // Mute state is read for the single side that ToSingleSide yields from the fitting's
            // hearing-instrument sides.
            var side = _fittingSummaryService.Settings.HearingInstrumentSides.ToSingleSide();
            var isMicrophoneMuted = _muteService.GetSettings(side).IsMicrophoneMuted;
            var isCrosMuted = _crosMuteService.Settings.IsCrosMuted;
            return !(isMicrophoneMuted == isCrosMuted);
        }

        /// <summary>
        /// Uses the toggle commands but fires each only when that mute is currently on, so both
        /// states only move toward unmuted; a side already unmuted is left alone.
        /// </summary>
        private void UnmuteBothSides()
        {
            var side = _fittingSummaryService.Settings.HearingInstrumentSides.ToSingleSide();
            if (_muteService.GetSettings(side).IsMicrophoneMuted)
            {
                _muteService.ToggleIsMicMutedCommand.Execute(null);
            }
            // The CROS toggle is also checked with CanExecute, unlike the microphone toggle above.
            if (_crosMuteService.ToggleIsCrosMutedCommand.CanExecute(null) && _crosMuteService.Settings.IsCrosMuted)
            {
                _crosMuteService.ToggleIsCrosMutedCommand.Execute(null);
            }
        }

        public IConnectionSettings ConnectionSettings
        {
            // Passes the connection service's settings straight through from the base class's
            // ConnectionService.
            get { return ConnectionService.Settings;  }
        }

        public Norlebex.MobileApps.UserInterface.Common.ICommand<object> VolumeUpCommand
        {
            get { return _volumeUpCommand; }
        }

        public Norlebex.MobileApps.UserInterface.Common.ICommand<object> VolumeDownCommand
        {
            get { return _volumeDownCommand; }
        }

        public Norlebex.MobileApps.UserInterface.Common.ICommand ToggleMuteMicrophoneCommand
        {
            get { return _toggleMuteMicrophoneCommand; }
        }

        /// <summary>
        /// Exposed directly from the service, so its enablement comes entirely from that service's
        /// own command.
        /// </summary>
        public Norlebex.MobileApps.UserInterface.Common.ICommand ToggleProgramCommand
        {
            get { return _toggleProgramSelectionService.MoveToNextToggleProgramCommand; }
        }

        /// <summary>
        /// Also the service's own command, returned unwrapped like ToggleProgramCommand.
        /// </summary>
        public Norlebex.MobileApps.UserInterface.Common.ICommand SelectHomeProgramCommand
        {
            get { return _toggleProgramSelectionService.SetActiveToggleProgramToStartupCommand; }
        }

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                TitleChanged.ChangeAndNotify(ref _title, value, this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Base start runs first; the title is computed before subscribing so it is set even if no
        /// settings event arrives later. Each Start logs the screen once.
        /// </summary>
        public override void Start()
        {
            base.Start();
            UpdateTitle();
            RegisterEvents();
            _analyticsLogger.LogScreen(AnalyticScreen.RemoteControlBasicScreen, null);
        }

        /// <summary>
        /// Unsubscribing detaches this view model from the services' events and commands, so
        /// calling Stop after every Start matters.
        /// </summary>
        public override void Stop()
        {
            base.Stop();
            UnregisterEvents();
        }

        /// <summary>
        /// Overrides the base hook to return Both.
        /// </summary>
        protected override Norlebex.MobileApps.Model.Common.Sides SidesToCheck()
        {
            return Norlebex.MobileApps.Model.Common.Sides.Both;
        }

        private bool VolumeDownCommandCanExecute(object arg)
        {
            return CanExecuteVolumeCommand(_relativeVolumeService.DecreaseVolumeCommand);
        }

        private void VolumeDownCommandExecute(object obj)
        {
            ExecuteVolumeCommand(_relativeVolumeService.DecreaseVolumeCommand);
        }

        private bool VolumeUpCommandCanExecute(object parameter)
        {
            return CanExecuteVolumeCommand(_relativeVolumeService.IncreaseVolumeCommand);
        }

        private void VolumeUpCommandExecute(object obj)
        {
            ExecuteVolumeCommand(_relativeVolumeService.IncreaseVolumeCommand);
        }

        /// <summary>
        /// Returns false when action-side settings are invalid or no usable side exists; otherwise
        /// the service command decides, given the chosen side.
        /// </summary>
        private bool CanExecuteVolumeCommand(Norlebex.MobileApps.UserInterface.Common.ICommand<Norlebex.MobileApps.Model.Common.ActionSide> volumeCommand)
        {
            if (!_actionSideSelectionService.Settings.IsValid)
            {
                return false;
            }

            var actionSide = GetVolumeCommandActionSide(_actionSideSelectionService.Settings.AvailableActionSides);

            if (!actionSide.HasValue)
            {
                return false;
            }

            return volumeCommand.CanExecute(actionSide.Value);
        }

        /// <summary>
        /// Does not check IsValid itself and relies on CanExecute having gated the call; when no
        /// side is found it returns without doing anything.
        /// </summary>
        private void ExecuteVolumeCommand(Norlebex.MobileApps.UserInterface.Common.ICommand<Norlebex.MobileApps.Model.Common.ActionSide> volumeCommand)
        {
            var actionSide = GetVolumeCommandActionSide(_actionSideSelectionService.Settings.AvailableActionSides);

            if (!actionSide.HasValue)
            {
                return;
            }

            volumeCommand.Execute(actionSide.Value);
        }

        /// <summary>
        /// Picks by fixed priority: HearingInstrument, then Left, then Right. Example: {Right,
        /// Left} gives Left, {Right} gives Right, and an empty set gives null, which disables the
        /// volume commands.
        /// </summary>
        private Norlebex.MobileApps.Model.Common.ActionSide? GetVolumeCommandActionSide(System.Collections.Generic.IEnumerable<Norlebex.MobileApps.Model.Common.ActionSide> availableActionSides)
        {
            if (availableActionSides.Contains(Norlebex.MobileApps.Model.Common.ActionSide.HearingInstrument))
            {
                return Norlebex.MobileApps.Model.Common.ActionSide.HearingInstrument;
            }

            if (availableActionSides.Contains(Norlebex.MobileApps.Model.Common.ActionSide.Left))
            {
                return Norlebex.MobileApps.Model.Common.ActionSide.Left;
            }

            if (availableActionSides.Contains(Norlebex.MobileApps.Model.Common.ActionSide.Right))
            {
                return Norlebex.MobileApps.Model.Common.ActionSide.Right;
            }

            return null;
        }

        /// <summary>
        /// Uses the active streaming program's translated name, passing the fitting summary's
        /// PrivateLabelSideAgnostic value, only when streaming settings are valid and a program is
        /// active; otherwise the translated application name.
        /// </summary>
        private void UpdateTitle()
        {
            if (_streamingProgramSelectionService.Settings.IsValid &&
                _streamingProgramSelectionService.Settings.HasActiveProgram)
            {
                Title =
                    _streamingProgramSelectionService.Settings.ActiveProgram.TranslatedProgramName(
                        TranslationManager, _fittingSummaryService.Settings.PrivateLabelSideAgnostic);
            }
            else
            {
                Title = TranslationManager.Translate(LocalizationKeys.ApplicationName); 
            }
        }

        /// <summary>
        /// Each subscription here must have its matching removal in UnregisterEvents, or handlers
        /// stay attached after Stop.
        /// </summary>
        private void RegisterEvents()
        {
            _streamingProgramSelectionService.SettingsUpdated += OnStreamingProgramSettingsUpdated;
            _actionSideSelectionService.SettingsUpdated += OnActionSideSelectionServiceSettingsUpdated;

            _relativeVolumeService.IncreaseVolumeCommand.CanExecuteChanged += OnIncreaseVolumeCommandCanExecuteChanged;
            _relativeVolumeService.DecreaseVolumeCommand.CanExecuteChanged += OnDecreaseVolumeCommandCanExecuteChanged;

            _muteService.ToggleIsMicMutedCommand.CanExecuteChanged += OnToggleIsMicMutedCommandCanExecuteChanged;
            _crosMuteService.ToggleIsCrosMutedCommand.CanExecuteChanged += OnToggleIsCrosMutedCommandCanExecuteChanged;
            _fittingSummaryService.SettingsUpdated += OnFittingSummarySettingsUpdated;
        }

        private void UnregisterEvents()
        {
            _streamingProgramSelectionService.SettingsUpdated -= OnStreamingProgramSettingsUpdated;
            _actionSideSelectionService.SettingsUpdated -= OnActionSideSelectionServiceSettingsUpdated;

            _relativeVolumeService.IncreaseVolumeCommand.CanExecuteChanged -= OnIncreaseVolumeCommandCanExecuteChanged;
            _relativeVolumeService.DecreaseVolumeCommand.CanExecuteChanged -= OnDecreaseVolumeCommandCanExecuteChanged;

            _muteService.ToggleIsMicMutedCommand.CanExecuteChanged -= OnToggleIsMicMutedCommandCanExecuteChanged;
            _crosMuteService.ToggleIsCrosMutedCommand.CanExecuteChanged -= OnToggleIsCrosMutedCommandCanExecuteChanged;
            _fittingSummaryService.SettingsUpdated -= OnFittingSummarySettingsUpdated;
        }

        private void OnStreamingProgramSettingsUpdated(object sender, EventArgs e)
        {
            UpdateTitle();
        }

        /// <summary>
        /// Action-side settings feed all three wrapped commands, through CanExecuteVolumeCommand
        /// and CanMuteHi, so all three are re-queried.
        /// </summary>
        private void OnActionSideSelectionServiceSettingsUpdated(object sender, EventArgs e)
        {
            _volumeUpCommand.RaiseCanExecuteChanged();
            _volumeDownCommand.RaiseCanExecuteChanged();
            _toggleMuteMicrophoneCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Forwards the service command's change to the wrapper the UI binds to.
        /// </summary>
        private void OnIncreaseVolumeCommandCanExecuteChanged(object sender, EventArgs e)
        {
            _volumeUpCommand.RaiseCanExecuteChanged();
        }

        private void OnDecreaseVolumeCommandCanExecuteChanged(object sender, EventArgs e)
        {
            _volumeDownCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The mute toggle's enablement depends on both the CROS and the microphone toggle
        /// commands, so a change in either re-raises it.
        /// </summary>
        private void OnToggleIsCrosMutedCommandCanExecuteChanged(object sender, EventArgs e)
        {
            _toggleMuteMicrophoneCommand.RaiseCanExecuteChanged();
        }

        private void OnToggleIsMicMutedCommandCanExecuteChanged(object sender, EventArgs e)
        {
            _toggleMuteMicrophoneCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Fitting summary settings feed both the title, through PrivateLabelSideAgnostic, and the
        /// CROS checks of the mute toggle, so both are refreshed.
        /// </summary>
        private void OnFittingSummarySettingsUpdated(object sender, EventArgs e)
        {
            UpdateTitle();
            _toggleMuteMicrophoneCommand.RaiseCanExecuteChanged();
        }
    }
}
