/*
 * Keeps a cached copy of the microphone mute state for each side and exposes commands that mute,
 * unmute or toggle it. The constructor gets a modifier manager for the active program and creates
 * a MuteSettings for each side. It then subscribes to the manager's three change events. Each
 * event runs UpdateSettings, which copies each side's availability and mute flag into its
 * MuteSettings, raises SettingsUpdated for the sides that changed, and then refreshes CanExecute
 * on all three commands. The commands read the cached settings to pick the new state and write it
 * back through the manager's modifiers, logging an analytics event for most adjustments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Presentation.Commands;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.ModelServices.Analytics;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program;
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
 
namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class MuteService : IMuteService, ISideSettingsService<IMuteSettings>
    {
        private readonly ICommand<bool> _setIsMicMutedCommand;
        private readonly ICommand _toggleIsMicMutedCommand;
        private readonly ICommand<ActionSide> _toggleIsMicMutedForActionSideCommand;
 
        private readonly IProgramModifierManager<IMuteModifier> _modifierManager;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;
        private readonly IFittingDataManager _fittingDataManager;
        /// <summary>
        /// Holds one MuteSettings per side. The entries are created in the constructor and never
        /// replaced, so callers holding an instance keep seeing later updates.
        /// </summary>
        private readonly ISideCollection<MuteSettings> _settings = new SideCollection<MuteSettings>();
 
        public MuteService(IModifierManagerFactory modifierManagerFactory, IFittingDataManager fittingDataManager, IDefaultAnalyticsLogger analyticsLogger)
        {
            // The factory is only checked here; the class keeps just the manager it creates.
            modifierManagerFactory.ArgumentNotNull("modifierManagerFactory");
            _modifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IMuteModifier>();
            _fittingDataManager = fittingDataManager.ArgumentNotNull("fittingDataManager");
            _analyticsLogger = analyticsLogger.ArgumentNotNull("analyticLogger");
 
            // Both sides are seeded before the event subscriptions and the first UpdateSettings
            // call, so every later indexer read finds an entry.
            foreach (var side in Sides.Both.ToSide())
            {
                _settings[side] = new MuteSettings();
            }
 
            _modifierManager.ModifiersChanged += OnModifiersChanged;
            _modifierManager.ModifierUpdated += OnModifierUpdated;
            _modifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;
 
            _setIsMicMutedCommand = new Command<bool>(SetIsMicMutedCommandExecute, SetIsMicMutedCommandCanExecute);
            _toggleIsMicMutedCommand = new Command(ToggleIsMicMutedCommandExecute, ToggleIsMicMutedCommandCanExecute);
            _toggleIsMicMutedForActionSideCommand = new Command<ActionSide>(ToggleIsMicMutedForActionSideCommandExecute, ToggleIsMicMutedForActionSideCommandCanExecute);
 
            // Syncs the cache with the current modifier state. Any SettingsUpdated raised here
            // reaches nobody, because no handler can be attached before the constructor returns.
            UpdateSettings();
        }
 
        #region IMuteService
 
        /// <summary>
        /// Returns the live cached instance rather than a copy; UpdateSettings changes it in place.
        /// </summary>
        public IMuteSettings GetSettings(Side side)
        {
            return _settings[side];
        }
 
        public event EventHandler<ActionSideEventArgs> SettingsUpdated;
 
        #endregion
 
        #region ISideSetingsService<IMuteSettings>
 
        public ICommand<bool> SetIsMicMutedCommand
        {
            get { return _setIsMicMutedCommand; }
        }
 
        public ICommand ToggleIsMicMutedCommand
        {
            get { return _toggleIsMicMutedCommand; }
        }
 
        public ICommand<ActionSide> ToggleIsMicMutedForActionSideCommand
        {
            get { return _toggleIsMicMutedForActionSideCommand; }
        }
 
        #endregion
 
        /// <summary>
        /// The bool parameter is ignored. Availability is judged only by the fitting-side modifier.
        /// </summary>
        private bool SetIsMicMutedCommandCanExecute(bool parameter)
        {
            var modifier = _modifierManager.FittingSideModifier;
            return modifier.IsAvailable && modifier.SupportsMuting;
        }
 
        /// <summary>
        /// The mute change is started without awaiting it. The cached settings change only when the
        /// manager later raises one of its events.
        /// </summary>
        private void SetIsMicMutedCommandExecute(bool parameter)
        {
            LogMuteAdjustment(parameter, _fittingDataManager.FittingDescription.FittingSides);
            _modifierManager.FittingSideModifier.SetIsMutedAsync(parameter);
        }
 
        /// <summary>
        /// Disabled when there is no fitting data or no fitting sides. With both sides fitted, the
        /// command is enabled if either side can mute.
        /// </summary>
        private bool ToggleIsMicMutedCommandCanExecute(object arg)
        {
            if (!_fittingDataManager.HasFittingData || _fittingDataManager.FittingDescription.FittingSides.IsNotSet())
            {
                return false;
            }
 
            if (_fittingDataManager.FittingDescription.FittingSides == Sides.Both)
            {
                return ActionSide.Both.ToSide().Any(IsMuteAvailable);
            }
 
            return IsMuteAvailable(_fittingDataManager.FittingDescription.FittingSides.ToSingleSide());
        }
 
        /// <summary>
        /// With both sides fitted, a mismatch unmutes both sides; otherwise the left state is
        /// flipped, and it equals the right state. Example: left muted and right unmuted gives both
        /// unmuted; both unmuted gives both muted.
        /// </summary>
        private void ToggleIsMicMutedCommandExecute(object obj)
        {
            if (_fittingDataManager.FittingDescription.FittingSides == Sides.None)
            {
                return;
            }
 
            if (_fittingDataManager.FittingDescription.FittingSides.IsSingleSide())
            {
                // A single fitting side yields exactly one Side, so First is taken from it.
                var singleSide = _fittingDataManager.FittingDescription.FittingSides.ToSide().First();
 
                var newIsMicMuted = !_settings[singleSide].IsMicrophoneMuted;
                LogMuteAdjustment(newIsMicMuted, singleSide.ToSides());
                _modifierManager.FittingSideModifier.SetIsMutedAsync(newIsMicMuted);
            }
            else
            {
                if (IsMuteStateMismatch())
                {
                    SetIsMutedForBothSides(false);
                }
                else
                {
                    SetIsMutedForBothSides(!_settings[Side.Left].IsMicrophoneMuted);
                }
            }
        }
 
        /// <summary>
        /// For a single action side, only that side's availability counts; for Both, either side is
        /// enough.
        /// </summary>
        private bool ToggleIsMicMutedForActionSideCommandCanExecute(ActionSide actionSide)
        {
            if (actionSide.IsBoth())
            {
                return ActionSide.Both.ToSide().Any(IsMuteAvailable);
            }
 
            return IsMuteAvailable(actionSide.ToSide().First());
        }
 
        /// <summary>
        /// The single-side branch writes to the modifier selected by the action side. The new value
        /// is the inverse of that side's cached mute flag.
        /// </summary>
        private void ToggleIsMicMutedForActionSideCommandExecute(ActionSide actionSide)
        {
            if (!actionSide.IsBoth())
            {
                Side side = actionSide.ToSide().First();
                _modifierManager.Modifiers[actionSide].SetIsMutedAsync(!_settings[side].IsMicrophoneMuted);
            }
            else
            {
               if (IsMuteStateMismatch())
               {
                   SetIsMutedForBothSides(false);
               }
               else
               {
                   SetIsMutedForBothSides(!_settings[Side.Left].IsMicrophoneMuted);
               }
            }
        }
 
        /// <summary>
        /// Skips sides already in the target state, so only real changes are sent. Each change is
        /// logged with its own side.
        /// </summary>
        private void SetIsMutedForBothSides(bool enableMute)
        {
            foreach (var side in ActionSide.Both.ToSide())
            {
                if (_settings[side].IsMicrophoneMuted == enableMute)
                {
                    continue;
                }
                var actionSide = side.ToActionSide();
                LogMuteAdjustment(enableMute, actionSide.ToSides());
                _modifierManager.Modifiers[actionSide].SetIsMutedAsync(enableMute, actionSide);
            }
        }
 
        /// <summary>
        /// IsValid mirrors the modifier availability captured at the last UpdateSettings. This
        /// check also reads the live IsAvailable value and requires muting support.
        /// </summary>
        private bool IsMuteAvailable(Side side)
        {
            var modifier = _modifierManager.Modifiers[side.ToActionSide()];
            return _settings[side].IsValid 
                && modifier.IsAvailable 
                && modifier.SupportsMuting;
        }
 
        private bool IsMuteStateMismatch()
        {
            return _settings[Side.Left].IsMicrophoneMuted != _settings[Side.Right].IsMicrophoneMuted;
        }
 
        #region ModifierManager
 
        private void OnModifiersChanged(object sender, EventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }
 
        private void OnModifierUpdated(object sender, ActionSideEventArgs actionSideEventArgs)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }
 
        private void OnModifierIsAvailableChanged(object sender, ActionSideEventArgs actionSideEventArgs)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }
 
        #endregion
 
        /// <summary>
        /// Collects the changed sides with Or. Example: only Right changes, so updatedSides is
        /// Right and the event carries Right; if both change, it carries Both.
        /// </summary>
        private void UpdateSettings()
        {
            Sides updatedSides = Sides.None;
            foreach (var side in Sides.Both.ToSide())
            {
                var modifier = _modifierManager.Modifiers[side.ToActionSide()];
                var isAvailable = modifier.IsAvailable;
                if (_settings[side].Update(isAvailable, modifier.IsMuted))
                {
                    updatedSides = updatedSides.Or(side.ToSides());
                }
            }
 
            // The guard keeps ToActionSide().Value from being read when no side changed, and stops
            // an event from being raised with nothing to report.
            if (updatedSides != Sides.None)
            {
                SettingsUpdated.Notify(this, new ActionSideEventArgs(updatedSides.ToActionSide().Value));
            }
        }
 
        /// <summary>
        /// Each command is cast to IRaiseCanExecuteChanged, so all three must be the Command
        /// instances built in the constructor.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            ((IRaiseCanExecuteChanged)SetIsMicMutedCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)ToggleIsMicMutedCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)ToggleIsMicMutedForActionSideCommand).RaiseCanExecuteChanged();
        }
       
        /// <summary>
        /// Analytics dimension key 1 carries the affected sides as text. The label is Enable when
        /// muting and Disable when unmuting.
        /// </summary>
        private void LogMuteAdjustment(bool isMicMuted, Sides sides)
        {
            Dictionary<uint, string> dimensions = new Dictionary<uint, string>
            {
                {1u, sides.ToString()}
            };
 
            _analyticsLogger.LogEvent(AnalyticEventCategory.UserAdjustment, AnalyticEventAction.Mute,
                                      isMicMuted? AnalyticEventLabel.Enable : AnalyticEventLabel.Disable, dimensions);
        }
    }
 
    /// <summary>
    /// A per-side snapshot holding a validity flag and the mute flag. Only Update changes it.
    /// </summary>
    public sealed class MuteSettings : ValidatableSettingsBase, IMuteSettings
    {
       private bool _isMicrophoneMuted;
 
        public MuteSettings()
        {
        }
 
        public bool IsMicrophoneMuted
        {
            get { return _isMicrophoneMuted; }
        }
 
        /// <summary>
        /// Uses |= rather than a short-circuit operator, so both the validity update and the mute
        /// update always run. Each one returns whether its value changed, and the result is true if
        /// either did.
        /// </summary>
        public bool Update(bool isValid, bool isMicrophoneMuted)
        {
            bool isUpdated = false;
            isUpdated |= UpdateIsValid(isValid);
            isUpdated |= ChangeAndNotify(ref _isMicrophoneMuted, isMicrophoneMuted, () => IsMicrophoneMuted);
 
            return isUpdated;
        }
    }
}
