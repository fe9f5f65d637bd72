/*
 * Drives a CROS remote control screen by mapping its left and right buttons onto either the
 * CROS-side or the hearing-instrument-side service command, depending on which side the fitting
 * summary reports as CROS. The four side commands choose their target service command each time
 * they run or are queried. The three balance commands are wrapped with a predicate that is false
 * while either microphone is muted. Start registers for service events, sets the balance end for
 * the CROS side and shows a message dialog when a CROS system has neither balance nor CROS mute
 * settings valid. Service events are relayed as CanExecuteChanged on the button they map to.
 */
using System;
using System.ComponentModel;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Library.Core.Commands;
using Norlebex.MobileApps.Localization;
using static Norlebex.MobileApps.Localization.LocalizationKeys;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Controls.Windows;
using Norlebex.MobileApps.UserInterface.Services;

namespace Norlebex.MobileApps.UserInterface.RemoteControl
{
    /// <summary>
    /// View model for the CROS remote control.
    /// </summary>
    public sealed class RemoteControlCrosViewModel : RemoteControlViewModelBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteControlCrosViewModel"/> class.
        /// </summary>
        /// <param name="translationManager">The translation manager.</param>
        /// <param name="connectionService">The connection service.</param>
        /// <param name="connectionNotificationService">The connection notification service.</param>
        /// <param name="crosBalanceService">The cros balance service</param>
        /// <param name="muteService">The mute service</param>
        /// <param name="crosMuteService">The cros mute service</param>
        /// <param name="fittingSummaryService">The fitting summary service.</param>
        /// <param name="dialogService">The dialog service.</param>
        public RemoteControlCrosViewModel(ITranslationManager translationManager, IConnectionService connectionService, IConnectionNotificationService connectionNotificationService, ICrosBalanceService crosBalanceService, IMuteService muteService, ICrosMuteService crosMuteService, IFittingSummaryService fittingSummaryService, IDialogService dialogService)
            : base(translationManager, connectionService, connectionNotificationService, muteService)
        {
            // muteService goes to the base constructor and is also kept here for the per-side
            // microphone checks and for the toggle delegation.
            _crosBalanceService = Guard.ArgumentNotNull(crosBalanceService, "crosBalanceService");
            _muteService = Guard.ArgumentNotNull(muteService, "muteService");
            _crosMuteService = Guard.ArgumentNotNull(crosMuteService, "crosMuteService");
            _fittingSummaryService = Guard.ArgumentNotNull(fittingSummaryService, "fittingSummaryService");
            _dialogService = Guard.ArgumentNotNull(dialogService, "dialogService");

            // These commands resolve their target service command on every call. A change of
            // CrosSides therefore needs no rebuild, only a CanExecuteChanged refresh.
            _shiftBalanceToLeftSideCommand = new Command(ShiftBalanceToLeftSideCommandExecute, ShiftBalanceToLeftSideCommandCanExecute);
            _shiftBalanceToRightSideCommand = new Command(ShiftBalanceToRightSideCommandExecute, ShiftBalanceToRightSideCommandCanExecute);
            _toggleMuteLeftSideCommand = new Command(ToggleMuteLeftSideCommandExecute, ToggleMuteLeftSideCommandCanExecute);
            _toggleMuteRightSideCommand = new Command(ToggleMuteRightSideCommandExecute, ToggleMuteRightSideCommandCanExecute);

            // The predicate reads the mute state when it is evaluated, so it reflects both
            // microphones at that moment rather than at construction.
            _wrappedSetBalanceCommand = new CommandWrapper<int>(_crosBalanceService.SetBalancePositionCommand)
            {
                PreExecuteActionPredicate = p => !IsAnyHiMuted()
            };

            // The Command stored as ICommand is cast to ICommand<object> for the wrapper. If
            // Command did not implement that interface, construction would throw
            // InvalidCastException.
            _wrappedShiftBalanceToLeftCommand = new CommandWrapper((ICommand<object>)_shiftBalanceToLeftSideCommand)
            {
                PreExecuteActionPredicate = p => !IsAnyHiMuted()
            };

            _wrappedShiftBalanceToRightCommand = new CommandWrapper((ICommand<object>)_shiftBalanceToRightSideCommand)
            {
                PreExecuteActionPredicate = p => !IsAnyHiMuted()
            };
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the cros balance settings.
        /// </summary>
        public ICrosBalanceSettings CrosBalanceSettings
        {
            get
            {
                return _crosBalanceService.Settings;
            }
        }

        /// <summary>
        /// Gets the cros mute settings.
        /// </summary>
        public ICrosMuteSettings CrosMuteSettings
        {
            get
            {
                return _crosMuteService.Settings;
            }
        }

        /// <summary>
        /// Gets the fitting summary settings.
        /// </summary>
        public IFittingSummarySettings FittingSummarySettings
        {
            get
            {
                return _fittingSummaryService.Settings;
            }
        }

        /// <summary>
        /// Gets the command to set the balance.
        /// </summary>
        public ICommand<int> SetBalanceCommand
        {
            get
            {
                // Callers receive the wrapper rather than the service's command, so every use goes
                // through the mute predicate.
                return _wrappedSetBalanceCommand;
            }
        }

        /// <summary>
        /// Gets the command to shift the balance to the left side.
        /// </summary>
        public ICommand<object> ShiftBalanceToLeftSideCommand
        {
            get
            {
                return _wrappedShiftBalanceToLeftCommand;
            }
        }

        /// <summary>
        /// Gets the command to shift the balance to the right side.
        /// </summary>
        public ICommand<object> ShiftBalanceToRightSideCommand
        {
            get
            {
                return _wrappedShiftBalanceToRightCommand;
            }
        }

        /// <summary>
        /// Gets the command to toggle the mute state of the left side.
        /// </summary>
        public ICommand ToggleMuteLeftSideCommand
        {
            get
            {
                // The toggle commands are not wrapped; their mute conditions live in their own
                // CanExecute methods.
                return _toggleMuteLeftSideCommand;
            }
        }

        /// <summary>
        /// Gets the command to toggle the mute state of the right side.
        /// </summary>
        public ICommand ToggleMuteRightSideCommand
        {
            get
            {
                return _toggleMuteRightSideCommand;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts this instance.
        /// </summary>
        public override void Start()
        {
            base.Start();

            RegisterEvents();
            // The CROS balance end is set after subscribing and is set again whenever CrosSides
            // changes.
            SetCrosSide();
            CheckCrosConfigurability();
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        public override void Stop()
        {
            // Handlers are removed before the base stops, the reverse of Start's order.
            UnregisterEvents();

            base.Stop();
        }

		/// <summary>
		/// Sides to check while evaluating remote control status
		/// </summary>
		protected override Sides SidesToCheck()
		{
			return Sides.None;
		}

        #endregion

        #region Private Methods

        /// <summary>
        /// This mirrors GetShiftBalanceCommand so that the button delegating to the CROS-side
        /// command is refreshed. With CROS on the left that is the left button, and otherwise the
        /// right button.
        /// </summary>
        private void OnShiftBalanceToCrosSideCanExecuteChanged(object sender, EventArgs e)
        {
            if (IsLeftSideCrosInstrument())
            {
                _shiftBalanceToLeftSideCommand.RaiseCanExecuteChanged();
            }
            else
            {
                _shiftBalanceToRightSideCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The hearing-instrument-side command backs the button opposite the CROS side. With CROS
        /// on the left, its change refreshes the right button.
        /// </summary>
        private void OnShiftBalanceToHiSideCanExecuteChanged(object sender, EventArgs e)
        {
            if (IsLeftSideCrosInstrument())
            {
                _shiftBalanceToRightSideCommand.RaiseCanExecuteChanged();
            }
            else
            {
                _shiftBalanceToLeftSideCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The CROS mute command backs the button on the CROS side, found the same way as in
        /// GetToggleMuteCommand.
        /// </summary>
        private void OnToggleIsCrosMutedCommandCanExecuteChanged(object sender, EventArgs e)
        {
            if (IsLeftSideCrosInstrument())
            {
                _toggleMuteLeftSideCommand.RaiseCanExecuteChanged();
            }
            else
            {
                _toggleMuteRightSideCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Microphone mute belongs to the non-CROS side. With CROS on the left, the right toggle is
        /// refreshed.
        /// </summary>
        private void OnToggleIsMicMutedCommandCanExecuteChanged(object sender, EventArgs e)
        {
            if (IsLeftSideCrosInstrument())
            {
                _toggleMuteRightSideCommand.RaiseCanExecuteChanged();
            }
            else
            {
                _toggleMuteLeftSideCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Microphone mute state feeds IsAnyHiMuted and IsSideMuted. That makes it affect both
        /// balance and both toggle buttons and the balance wrapper, so all of them are re-queried.
        /// </summary>
        private void OnMuteSettingsUpdated(object sender, EventArgs e)
        {
            _shiftBalanceToLeftSideCommand.RaiseCanExecuteChanged();
            _shiftBalanceToRightSideCommand.RaiseCanExecuteChanged();
            _toggleMuteLeftSideCommand.RaiseCanExecuteChanged();
            _toggleMuteRightSideCommand.RaiseCanExecuteChanged();
            _wrappedSetBalanceCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// CROS mute state feeds IsSideMuted and IsConfigurable in both toggle CanExecute methods,
        /// so both toggles are re-queried.
        /// </summary>
        private void OnCrosMuteSettingsUpdated(object sender, EventArgs e)
        {
            _toggleMuteLeftSideCommand.RaiseCanExecuteChanged();
            _toggleMuteRightSideCommand.RaiseCanExecuteChanged();
        }

        private void OnFittingSummarySettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new CrosSides value swaps which service command each button delegates to. The
            // balance end is set again, and both toggles are refreshed.
            if (e.PropertyName == "CrosSides")
            {
                SetCrosSide();
                _toggleMuteLeftSideCommand.RaiseCanExecuteChanged();
                _toggleMuteRightSideCommand.RaiseCanExecuteChanged();
            }
        }

        private bool ShiftBalanceToLeftSideCommandCanExecute(object arg)
        {
            // The service commands are queried and run with a null parameter; the button's own
            // argument is not passed on.
            return GetShiftBalanceCommand(Side.Left).CanExecute(null);
        }

        private void ShiftBalanceToLeftSideCommandExecute(object obj)
        {
            GetShiftBalanceCommand(Side.Left).Execute(null);
        }

        private bool ShiftBalanceToRightSideCommandCanExecute(object arg)
        {
            return GetShiftBalanceCommand(Side.Right).CanExecute(null);
        }

        private void ShiftBalanceToRightSideCommandExecute(object obj)
        {
            GetShiftBalanceCommand(Side.Right).Execute(null);
        }

        private bool ToggleMuteLeftSideCommandCanExecute(object arg)
        {
            // For example, with CROS on the left this toggles CROS mute. It is enabled only if
            // that command can execute, CROS mute is configurable and the right microphone is not
            // muted. The right toggle has the mirrored condition, so neither side can be toggled
            // while the other is muted.
            return GetToggleMuteCommand(Side.Left).CanExecute(null) && _crosMuteService.Settings.IsConfigurable && !IsSideMuted(Side.Right);
        }

        private void ToggleMuteLeftSideCommandExecute(object obj)
        {
            GetToggleMuteCommand(Side.Left).Execute(null);
        }

        private bool ToggleMuteRightSideCommandCanExecute(object arg)
        {
            return GetToggleMuteCommand(Side.Right).CanExecute(null) && _crosMuteService.Settings.IsConfigurable && !IsSideMuted(Side.Left);
        }

        private void ToggleMuteRightSideCommandExecute(object obj)
        {
            GetToggleMuteCommand(Side.Right).Execute(null);
        }

        private ICommand GetShiftBalanceCommand(Side side)
        {
            // Only Left with CROS on the left, or Right with CROS not on the left, selects the
            // CROS command. IsLeftSideCrosInstrument is true only for exactly Sides.Left, so any
            // other CrosSides value treats the right side as CROS.
            if ((side == Side.Left && IsLeftSideCrosInstrument()) || (side == Side.Right && !IsLeftSideCrosInstrument()))
            {
                return _crosBalanceService.ShiftBalanceToCrosSideCommand;
            }
            else
            {
                return _crosBalanceService.ShiftBalanceToHiSideCommand;
            }
        }

        private ICommand GetToggleMuteCommand(Side side)
        {
            // The same side rule as GetShiftBalanceCommand applies: the CROS side gets CROS mute
            // and the other side gets microphone mute.
            if ((side == Side.Left && IsLeftSideCrosInstrument()) || (side == Side.Right && !IsLeftSideCrosInstrument()))
            {
                return _crosMuteService.ToggleIsCrosMutedCommand;
            }
            else
            {
                return _muteService.ToggleIsMicMutedCommand;
            }
        }

        private void RegisterEvents()
        {
            _crosBalanceService.ShiftBalanceToCrosSideCommand.CanExecuteChanged += OnShiftBalanceToCrosSideCanExecuteChanged;
            _crosBalanceService.ShiftBalanceToHiSideCommand.CanExecuteChanged += OnShiftBalanceToHiSideCanExecuteChanged;
            _crosMuteService.ToggleIsCrosMutedCommand.CanExecuteChanged += OnToggleIsCrosMutedCommandCanExecuteChanged;
            _crosMuteService.SettingsUpdated += OnCrosMuteSettingsUpdated;
            _muteService.SettingsUpdated += OnMuteSettingsUpdated;
            _muteService.ToggleIsMicMutedCommand.CanExecuteChanged += OnToggleIsMicMutedCommandCanExecuteChanged;
            // Unregistering reads Settings again, so removing the handler relies on the service
            // returning the same settings object it returns here.
            _fittingSummaryService.Settings.PropertyChanged += OnFittingSummarySettingsPropertyChanged;
        }

        private void UnregisterEvents()
        {
            _crosBalanceService.ShiftBalanceToCrosSideCommand.CanExecuteChanged -= OnShiftBalanceToCrosSideCanExecuteChanged;
            _crosBalanceService.ShiftBalanceToHiSideCommand.CanExecuteChanged -= OnShiftBalanceToHiSideCanExecuteChanged;
            _crosMuteService.ToggleIsCrosMutedCommand.CanExecuteChanged -= OnToggleIsCrosMutedCommandCanExecuteChanged;
            _crosMuteService.SettingsUpdated -= OnCrosMuteSettingsUpdated;
            _muteService.SettingsUpdated -= OnMuteSettingsUpdated;
            _muteService.ToggleIsMicMutedCommand.CanExecuteChanged -= OnToggleIsMicMutedCommandCanExecuteChanged;
            _fittingSummaryService.Settings.PropertyChanged -= OnFittingSummarySettingsPropertyChanged;
        }

        private void SetCrosSide()
        {
            // For a non-CROS system no balance end is set.
            if (_fittingSummaryService.Settings.IsCrosSystem)
            {
                if (IsLeftSideCrosInstrument())
                {
                    // With CROS on the left, the command named for the minimum is run; in every
                    // other case the one named for the maximum is run.
                    _crosBalanceService.SetMinimumAsCrosSide.Execute(null);
                }
                else
                {
                    _crosBalanceService.SetMaximumAsCrosSide.Execute(null);
                }
            }
        }

        private void CheckCrosConfigurability()
        {
            // The dialog appears on each Start while a CROS system has neither balance nor CROS
            // mute settings valid.
            if (_fittingSummaryService.Settings.IsCrosSystem && !IsCrosConfigurable())
            {
                var dialog = _dialogService.CreateMessageBoxDialog();
                dialog.Message = TranslationManager.Translate(RemoteControlAdvanced.BlobUpdateRequired);
                dialog.MessageBoxButtons = MessageBoxButtons.Ok;
                dialog.ShowDialog();
            }
        }

        private bool IsCrosConfigurable()
        {
            // One valid settings object is enough; the dialog needs both to be invalid.
            return _crosBalanceService.Settings.IsValid || _crosMuteService.Settings.IsValid;
        }

        private bool IsLeftSideCrosInstrument()
        {
            return _fittingSummaryService.Settings.CrosSides == Sides.Left;
        }

        private bool IsAnyHiMuted()
        {
            // If either microphone is muted this returns true, which makes the predicate of all
            // three balance wrappers false.
            return _muteService.GetSettings(Side.Left).IsMicrophoneMuted
                || _muteService.GetSettings(Side.Right).IsMicrophoneMuted;
        }

        private bool IsSideMuted(Side side)
        {
            // For the CROS side the CROS mute flag answers. For example, with CROS on the right,
            // IsSideMuted(Right) reads IsCrosMuted and IsSideMuted(Left) asks the mute service for
            // the left microphone.
            if ((side == Side.Left && IsLeftSideCrosInstrument()) || (side == Side.Right && !IsLeftSideCrosInstrument()))
            {
                return CrosMuteSettings.IsCrosMuted;
            }
            else
            {
                return _muteService.GetSettings(side).IsMicrophoneMuted;
            }
        }

        #endregion

        #region Fields

        private readonly ICrosBalanceService _crosBalanceService;
        private readonly IMuteService _muteService;
        private readonly ICrosMuteService _crosMuteService;
        private readonly IFittingSummaryService _fittingSummaryService;
        private readonly ICommand _shiftBalanceToLeftSideCommand;
        private readonly ICommand _shiftBalanceToRightSideCommand;
        private readonly ICommand _toggleMuteLeftSideCommand;
        private readonly ICommand _toggleMuteRightSideCommand;
        private readonly CommandWrapper<int> _wrappedSetBalanceCommand;
        private readonly CommandWrapper _wrappedShiftBalanceToLeftCommand;
        private readonly CommandWrapper _wrappedShiftBalanceToRightCommand;
        private readonly IDialogService _dialogService;

        #endregion
    }
}
