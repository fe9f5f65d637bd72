/*
 * Backs the advanced remote-control screen: it exposes volume up/down, microphone mute, program
 * toggle, home program and side-selection commands, most of them taken from or wrapped around
 * commands owned by the injected services. The constructor fetches per-side volume and mute
 * settings once and builds the local commands. Start attaches event handlers, declares the startup
 * toggle program active, and computes the sides offered for volume and whether each side's volume
 * range is enabled. After that, service events keep the local commands' executability and those
 * derived properties current until Stop detaches the handlers. Muting follows a separate path on
 * CROS systems, where the hearing instrument microphone and the CROS mute are kept in the same
 * state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Services;

namespace Norlebex.MobileApps.UserInterface.RemoteControl
{
    public sealed class RemoteControlAdvancedViewModel : RemoteControlViewModelBase
    {
        #region Fields

        private readonly IAbsoluteVolumeService _absoluteVolumeService;
        private readonly IMuteService _muteService;
        private readonly IToggleProgramSelectionService _toggleProgramSelectionService;

        private readonly IActionSideSelectionService _actionSideSelectionService;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        /// <summary>
        /// Filled once in the constructor for each side and never replaced, so views bound through
        /// AbsoluteVolumeSettings always see the same per-side instances.
        /// </summary>
        private readonly ISideCollection<IAbsoluteVolumeSettings> _absoluteVolumeSettings = new SideCollection<IAbsoluteVolumeSettings>();
        private readonly ISideCollection<IMuteSettings> _muteSettings = new SideCollection<IMuteSettings>();

        private readonly ICommand<object> _volumeUpCommand;
        private readonly ICommand<object> _volumeDownCommand;
        private readonly ICommand _toggleProgramCommand;
        private readonly ICommand _toggleMuteMicrophoneCommand;

        private readonly IFittingSummaryService _fittingSummaryService;
        private readonly ICrosMuteService _crosMuteService;

        /// <summary>
        /// Stays null until Start runs UpdateSidesForVolume, so bindings read before Start get null
        /// rather than an empty list.
        /// </summary>
        private IEnumerable<ActionSide> _availableSidesForVolume;

        private readonly ICombinedMuteService _combinedMuteService;
        /// <summary>
        /// These flags are derived in UpdateIsVolumeRangeEnabled from the volume commands'
        /// executability and the combined mute state. They are cached so that a notification is
        /// raised only when a value actually flips.
        /// </summary>
        private bool _isLeftVolumeRangeEnabled;
        private bool _isRightVolumeRangeEnabled;

        #endregion

        #region Constructors

        public RemoteControlAdvancedViewModel(ITranslationManager translationManager, IConnectionService connectionService,
            IAbsoluteVolumeService absoluteVolumeService, IMuteService muteService,
            IToggleProgramSelectionService toggleProgramSelectionService,
            IActionSideSelectionService actionSideSelectionService, IConnectionNotificationService connectionNotificationService,
            IFittingSummaryService fittingSummaryService, ICrosMuteService crosMuteService,
            ICombinedMuteService combinedMuteService, IDefaultAnalyticsLogger analyticsLogger) :
            base(translationManager, connectionService, connectionNotificationService, muteService)
        {
            _absoluteVolumeService = Guard.ArgumentNotNull(absoluteVolumeService, "absoluteVolumeService");
            _muteService = Guard.ArgumentNotNull(muteService, "muteService");
            _toggleProgramSelectionService = Guard.ArgumentNotNull(toggleProgramSelectionService,
                "toggleProgramSelectionService");
            _actionSideSelectionService = Guard.ArgumentNotNull(actionSideSelectionService, "actionSideSelectionService");
            _fittingSummaryService = Guard.ArgumentNotNull(fittingSummaryService, "fittingSummaryService");
            _crosMuteService = Guard.ArgumentNotNull(crosMuteService, "crosMuteService");
            _combinedMuteService = Guard.ArgumentNotNull(combinedMuteService, "combinedMuteService");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");

            // Iterates the single sides that ToSide yields for Sides.Binaural. Each side's
            // settings object is fetched once here and is not fetched again later in this class.
            foreach (var side in SidesExtensions.ToSide(Sides.Binaural))
            {
                _absoluteVolumeSettings[side] = absoluteVolumeService.GetSettings(side);
                _muteSettings[side] = _muteService.GetSettings(side);
            }

            _volumeUpCommand = CreateVolumeUpCommand();
            _volumeDownCommand = CreateVolumeDownCommand();
            _toggleMuteMicrophoneCommand = CreateToggleMuteMicrophoneCommand();
            // Used as the service's own command without a wrapper, so its executability is decided
            // entirely by the toggle program service.
            _toggleProgramCommand = _toggleProgramSelectionService.MoveToNextToggleProgramCommand;
        }

        #endregion

        #region Methods

        public override void Start()
        {
            base.Start();

            // The handlers are attached before the initial computations below, so a change raised
            // while those computations run already reaches the handlers.
            RegisterEvents();
            InitializeAdvancedModeActiveToggleProgram();
            UpdateSidesForVolume();
            UpdateIsVolumeRangeEnabled();

            _analyticsLogger.LogScreen(AnalyticScreen.RemoteControlAdvancedScreen);
        }

        public override void Stop()
        {
            base.Stop();

            UnregisterEvents();
        }

        /// <summary>
        /// Reports the selected sides only while the action-side settings are valid, and Sides.None
        /// otherwise.
        /// </summary>
        protected override Sides SidesToCheck()
        {
            return _actionSideSelectionService.Settings.IsValid ? _actionSideSelectionService.Settings.SelectedSides : Sides.None;
        }

        /// <summary>
        /// Declares the startup program active only if the toggle settings are valid, a startup
        /// program exists, and the service's declare command accepts that program; in every other
        /// case it returns without effect. OnDeclareActiveToggleProgramCommandCanExecuteChanged
        /// calls this again, so the attempt repeats whenever that command's executability changes
        /// while the screen is started.
        /// </summary>
        private void InitializeAdvancedModeActiveToggleProgram()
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

        #endregion

        #region Properties

        public IActionSideSelectionSettings ActionSideSelectionSettings
        {
            get { return _actionSideSelectionService.Settings; }
        }

        public ISideCollection<IAbsoluteVolumeSettings> AbsoluteVolumeSettings
        {
            get { return _absoluteVolumeSettings; }
        }

        public IConnectionSettings ConnectionSettings
        {
            get { return ConnectionService.Settings; }
        }

        public IEnumerable<ActionSide> AvailableSidesForVolume
        {
            get { return _availableSidesForVolume; }
            // The equality check compares references. GetAvailableSidesForVolume builds a new list
            // in its invalid and CROS branches, so each update from those branches raises a
            // notification even when the contents are unchanged.
            private set
            {
                if (_availableSidesForVolume == value)
                {
                    return;
                }

                _availableSidesForVolume = value;
                NotifyPropertyChanged(MemberName.Get(() => AvailableSidesForVolume));
            }
        }

        public ICommand<object> VolumeUpCommand
        {
            get { return _volumeUpCommand; }
        }

        public ICommand<object> VolumeDownCommand
        {
            get { return _volumeDownCommand; }
        }

        public ICommand ToggleMuteMicrophoneCommand
        {
            get { return _toggleMuteMicrophoneCommand; }
        }

        public ICommand ToggleProgramCommand
        {
            get { return _toggleProgramCommand; }
        }

        public ICommand SelectHomeProgramCommand
        {
            get { return _toggleProgramSelectionService.SetActiveToggleProgramToStartupCommand; }
        }

        public ICommand<ActionSide> SetSelectedSidesCommand
        {
            get { return _actionSideSelectionService.SetSelectedSidesCommand; }
        }

        public bool IsLeftVolumeRangeEnabled
        {
            get { return _isLeftVolumeRangeEnabled; }
            private set
            {
                if (_isLeftVolumeRangeEnabled == value)
                {
                    return;
                }

                _isLeftVolumeRangeEnabled = value;
                NotifyPropertyChanged(MemberName.Get(() => IsLeftVolumeRangeEnabled));
            }
        }

        public bool IsRightVolumeRangeEnabled
        {
            get { return _isRightVolumeRangeEnabled; }
            private set
            {
                if (_isRightVolumeRangeEnabled == value)
                {
                    return;
                }

                _isRightVolumeRangeEnabled = value;
                NotifyPropertyChanged(MemberName.Get(() => IsRightVolumeRangeEnabled));
            }
        }

        #endregion

        #region Command Factory Methods

        /// <summary>
        /// The decorator supplies GetSelectedActionSide as the argument to the service's
        /// IncreaseVolumeCommand. The wrapper's predicate, AreActionSideSettingsValid, is false
        /// exactly when GetSelectedActionSide would throw.
        /// </summary>
        private ICommand<object> CreateVolumeUpCommand()
        {
            var commandWrapper = new CommandDecorator<ActionSide>(_absoluteVolumeService.IncreaseVolumeCommand, GetSelectedActionSide);
            return new CommandWrapper(commandWrapper) { PreExecuteActionPredicate = AreActionSideSettingsValid };
        }

        /// <summary>
        /// Built the same way as the volume up command, but around DecreaseVolumeCommand.
        /// </summary>
        private ICommand<object> CreateVolumeDownCommand()
        {
            var commandWrapper = new CommandDecorator<ActionSide>(_absoluteVolumeService.DecreaseVolumeCommand, GetSelectedActionSide);
            return new CommandWrapper(commandWrapper) { PreExecuteActionPredicate = AreActionSideSettingsValid };
        }

        /// <summary>
        /// The local mute command is a plain Command; its CanExecuteChanged is raised by hand from
        /// the event handlers below.
        /// </summary>
        private ICommand CreateToggleMuteMicrophoneCommand()
        {
            return new Command(ToggleMuteMicrophoneOnSelectedActionSideCommandExecute, ToggleMuteMicrophoneOnSelectedActionSideCommandCanExecute);
        }

        #endregion

        #region Command functionality

        /// <summary>
        /// Enabled when either path can act: the hearing instrument microphone on the selected
        /// side, or the CROS mute.
        /// </summary>
        private bool ToggleMuteMicrophoneOnSelectedActionSideCommandCanExecute(object arg)
        {
            return CanMuteHiForActionSide() || CanMuteCrosSide();
        }

        /// <summary>
        /// IsValid is checked first so that, by short-circuit evaluation, GetSelectedActionSide is
        /// never called with invalid settings, where it would throw.
        /// </summary>
        private bool CanMuteHiForActionSide()
        {
            return _actionSideSelectionService.Settings.IsValid &&
                   _muteService.ToggleIsMicMutedForActionSideCommand.CanExecute(GetSelectedActionSide());
        }

        /// <summary>
        /// Requires valid fitting settings describing a CROS system; the CROS command takes no
        /// argument, so null is passed.
        /// </summary>
        private bool CanMuteCrosSide()
        {
            return _fittingSummaryService.Settings.IsValid && _fittingSummaryService.Settings.IsCrosSystem &&
                   _crosMuteService.ToggleIsCrosMutedCommand.CanExecute(null);
        }

        /// <summary>
        /// On a non-CROS system the selected side's microphone is toggled directly. That path reads
        /// the selected side without checking IsValid, so it needs valid action-side settings, or
        /// GetSelectedActionSide throws InvalidOperationException.
        /// </summary>
        private void ToggleMuteMicrophoneOnSelectedActionSideCommandExecute(object obj)
        {
            if (!_fittingSummaryService.Settings.IsCrosSystem)
            {
                _muteService.ToggleIsMicMutedForActionSideCommand.Execute(GetSelectedActionSide());
                return;
            }

            // When the two mute states agree, toggling both flips them together: both muted
            // becomes both unmuted, and both unmuted becomes both muted. When they disagree, both
            // are unmuted instead, so the two states agree again afterwards.
            if (!IsMuteStateMismatch())
            {
                if (_actionSideSelectionService.Settings.IsValid)
                {
                    _muteService.ToggleIsMicMutedForActionSideCommand.Execute(GetSelectedActionSide());
                }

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
        /// The hearing instrument side comes from the fitting summary through ToSingleSide, not
        /// from the selected action side. Its microphone mute is compared with the CROS mute; for
        /// example, instrument muted and CROS unmuted gives true.
        /// </summary>
        private bool IsMuteStateMismatch()
        {
            var hearingInstrumentSide =
                _fittingSummaryService.Settings.HearingInstrumentSides.ToSingleSide();

            var isHiCurrentlyMuted =
                _muteService.GetSettings(hearingInstrumentSide).IsMicrophoneMuted;

            var isCrosCurrentlyMuted = _crosMuteService.Settings.IsCrosMuted;

            return !(isHiCurrentlyMuted == isCrosCurrentlyMuted);
        }

        /// <summary>
        /// Each toggle runs only if that part is currently muted, which makes the toggles act as
        /// unmute-only. Example: instrument muted and CROS unmuted toggles only the instrument. The
        /// muted check reads the fitting summary's instrument side, while the toggle runs on the
        /// selected action side.
        /// </summary>
        private void UnmuteBothSides()
        {
            var hearingInstrumentSide =
                _fittingSummaryService.Settings.HearingInstrumentSides.ToSingleSide();

            if (_actionSideSelectionService.Settings.IsValid && _muteService.GetSettings(hearingInstrumentSide).IsMicrophoneMuted)
            {
                _muteService.ToggleIsMicMutedForActionSideCommand.Execute(GetSelectedActionSide());
            }

            if (_crosMuteService.ToggleIsCrosMutedCommand.CanExecute(null) && _crosMuteService.Settings.IsCrosMuted)
            {
                _crosMuteService.ToggleIsCrosMutedCommand.Execute(null);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Throws InvalidOperationException while the action-side settings are invalid. Callers
        /// either check IsValid first or are gated by AreActionSideSettingsValid.
        /// </summary>
        private ActionSide GetSelectedActionSide()
        {
            if (!_actionSideSelectionService.Settings.IsValid)
            {
                throw new InvalidOperationException(
                    "Unable to get the selected sides as an ActionSide unless the settings are valid.");
            }

            return _actionSideSelectionService.Settings.SelectedSides.ToActionSide().Value;
        }

        private bool AreActionSideSettingsValid(object argument)
        {
            return _actionSideSelectionService.Settings.IsValid;
        }

        private IToggleProgramDescriptor GetStartupToggleProgram()
        {
            return GetFirstToggleProgram(p => p.IsStartupProgram);
        }

        /// <summary>
        /// Returns null when the toggle settings are invalid or when no program matches.
        /// InitializeAdvancedModeActiveToggleProgram treats both cases as nothing to declare.
        /// </summary>
        private IToggleProgramDescriptor GetFirstToggleProgram(Func<IToggleProgramDescriptor, bool> condition)
        {
            return !_toggleProgramSelectionService.Settings.IsValid ? null : _toggleProgramSelectionService.Settings.AvailablePrograms.FirstOrDefault(condition);
        }

        #endregion

        #region EventHandling
        
        /// <summary>
        /// Each subscription here is mirrored in UnregisterEvents, and both volume commands share
        /// one handler. Start and Stop must alternate: += adds a second copy of a handler if this
        /// runs twice, and each event would then be handled twice.
        /// </summary>
        private void RegisterEvents()
        {
            _actionSideSelectionService.SettingsUpdated += OnActionSideSelectionServiceSettingsUpdated;
            _toggleProgramSelectionService.DeclareActiveToggleProgramCommand.CanExecuteChanged += OnDeclareActiveToggleProgramCommandCanExecuteChanged;
            _fittingSummaryService.SettingsUpdated += OnFittingSummarySettingsUpdated;
            _muteService.ToggleIsMicMutedForActionSideCommand.CanExecuteChanged +=
                OnToggleIsMicMutedForActionSideCommandCanExecuteChanged;
            _crosMuteService.ToggleIsCrosMutedCommand.CanExecuteChanged += OnToggleIsCrosMutedCommandCanExecuteChanged;
            _combinedMuteService.Settings.PropertyChanged += OnCombinedMuteSettingsPropertyChanged;
            _absoluteVolumeService.IncreaseVolumeCommand.CanExecuteChanged += OnVolumeCommandCanExecuteChanged;
            _absoluteVolumeService.DecreaseVolumeCommand.CanExecuteChanged += OnVolumeCommandCanExecuteChanged;
        }

        private void UnregisterEvents()
        {
            _actionSideSelectionService.SettingsUpdated -= OnActionSideSelectionServiceSettingsUpdated;
            _toggleProgramSelectionService.DeclareActiveToggleProgramCommand.CanExecuteChanged -=
                OnDeclareActiveToggleProgramCommandCanExecuteChanged;
            _fittingSummaryService.SettingsUpdated -= OnFittingSummarySettingsUpdated;
            _muteService.ToggleIsMicMutedForActionSideCommand.CanExecuteChanged -=
               OnToggleIsMicMutedForActionSideCommandCanExecuteChanged;
            _crosMuteService.ToggleIsCrosMutedCommand.CanExecuteChanged -=
                OnToggleIsCrosMutedCommandCanExecuteChanged;
            _combinedMuteService.Settings.PropertyChanged -= OnCombinedMuteSettingsPropertyChanged;
            _absoluteVolumeService.IncreaseVolumeCommand.CanExecuteChanged -= OnVolumeCommandCanExecuteChanged;
            _absoluteVolumeService.DecreaseVolumeCommand.CanExecuteChanged -= OnVolumeCommandCanExecuteChanged;
        }

        /// <summary>
        /// Returns an empty list unless both the action-side and fitting settings are valid. A CROS
        /// system always offers Left, Right and Both, whatever the action-side service lists; any
        /// other system uses the service's available sides.
        /// </summary>
        private IEnumerable<ActionSide> GetAvailableSidesForVolume()
        {
            if (!_actionSideSelectionService.Settings.IsValid || !_fittingSummaryService.Settings.IsValid)
            {
                return new List<ActionSide>();
            }

            if (_fittingSummaryService.Settings.IsCrosSystem)
            {
                return new List<ActionSide>
                {
                    ActionSide.Left,
                    ActionSide.Right,
                    ActionSide.Both
                };
            }
            
            return _actionSideSelectionService.Settings.AvailableActionSides;
        }

        /// <summary>
        /// The range flags are recomputed here as well, because a change of sides usually comes
        /// with a change in whether the volume commands can execute.
        /// </summary>
        private void UpdateSidesForVolume()
        {
            AvailableSidesForVolume = GetAvailableSidesForVolume();
            UpdateIsVolumeRangeEnabled();
        }

        /// <summary>
        /// Each side is enabled when either volume command can execute and the combined mute
        /// settings do not report that side muted. Example: up disabled, down enabled, left muted
        /// and right unmuted gives left false and right true.
        /// </summary>
        private void UpdateIsVolumeRangeEnabled()
        {
            IsLeftVolumeRangeEnabled = CanAnyVolumeCommandExecute()
                                        && !_combinedMuteService.Settings.IsLeftSideMuted;
 
            IsRightVolumeRangeEnabled = CanAnyVolumeCommandExecute()
                                        && !_combinedMuteService.Settings.IsRightSideMuted;
        }

        private void OnDeclareActiveToggleProgramCommandCanExecuteChanged(object sender, EventArgs e)
        {
            InitializeAdvancedModeActiveToggleProgram();
        }

        /// <summary>
        /// A change in action-side settings can alter the executability of all three local
        /// commands, since each depends on IsValid or the selected side. Their CanExecuteChanged is
        /// raised before the sides and flags are recomputed.
        /// </summary>
        private void OnActionSideSelectionServiceSettingsUpdated(object sender, EventArgs e)
        {
            _volumeUpCommand.RaiseCanExecuteChanged();
            _volumeDownCommand.RaiseCanExecuteChanged();
            _toggleMuteMicrophoneCommand.RaiseCanExecuteChanged();
            UpdateSidesForVolume();
        }

        /// <summary>
        /// Fitting changes affect the CROS branch of muting and the CROS list of volume sides; the
        /// volume commands' executability does not depend on these settings, so it is not re-raised
        /// here.
        /// </summary>
        private void OnFittingSummarySettingsUpdated(object sender, EventArgs e)
        {
            _toggleMuteMicrophoneCommand.RaiseCanExecuteChanged();
            UpdateSidesForVolume();
        }

        private void OnToggleIsCrosMutedCommandCanExecuteChanged(object sender, EventArgs e)
        {
            _toggleMuteMicrophoneCommand.RaiseCanExecuteChanged();
        }

        private void OnToggleIsMicMutedForActionSideCommandCanExecuteChanged(object sender, EventArgs e)
        {
            _toggleMuteMicrophoneCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The property names are compared as literal strings. Renaming IsLeftSideMuted or
        /// IsRightSideMuted on the combined mute settings would silently stop these updates.
        /// </summary>
        private void OnCombinedMuteSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsLeftSideMuted" ||
                e.PropertyName == "IsRightSideMuted")
            {
                UpdateIsVolumeRangeEnabled();
            }
        }

        /// <summary>
        /// Shared by both service volume commands: a change in either one's executability can flip
        /// CanAnyVolumeCommandExecute and therefore both range flags.
        /// </summary>
        private void OnVolumeCommandCanExecuteChanged(object sender, EventArgs e)
        {
            UpdateIsVolumeRangeEnabled();
        }

        /// <summary>
        /// Queries the local wrappers with a null argument, which the wrappers accept because the
        /// decorator supplies the selected side itself.
        /// </summary>
        private bool CanAnyVolumeCommandExecute()
        {
            return _volumeUpCommand.CanExecute(null) || _volumeDownCommand.CanExecute(null);
        }

        #endregion
    }
}
