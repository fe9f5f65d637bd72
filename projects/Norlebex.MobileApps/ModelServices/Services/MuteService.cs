/*
 * Keeps a per-side copy of the microphone mute state, taken from the active program's mute
 * modifiers, and offers commands that change it. The constructor gives each side a settings entry,
 * subscribes to the modifier manager's three change events and builds the commands. Each event
 * re-reads availability and mute state from the modifiers, raises SettingsUpdated for the sides
 * that changed, and re-checks every command's CanExecute. The commands work out the target state
 * from the cached settings and the fitting sides, log it to analytics and send it to the
 * modifiers, whose events then refresh the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.Core.Commands;
using Norlebex.MobileApps.ModelServices.Analytics;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.UserInterface.Common;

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
    /// Cached state for each side. The commands compute their toggles from this cache, so it
    /// matches the modifiers only as of the last UpdateSettings call.
    /// </summary>
    private readonly ISideCollection<MuteSettings> _settings = new SideCollection<MuteSettings>();

    public MuteService(IModifierManagerFactory modifierManagerFactory, IFittingDataManager fittingDataManager,
      IDefaultAnalyticsLogger analyticsLogger)
    {
      Guard.ArgumentNotNull(modifierManagerFactory, "modifierManagerFactory");

      _modifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IMuteModifier>();
      _fittingDataManager = Guard.ArgumentNotNull(fittingDataManager, "fittingDataManager");
      _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticLogger");

      // Both sides get an entry before any handler or command can index _settings, so lookups by
      // Side.Left or Side.Right always find one.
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
      // Runs after the handlers and commands are set up. A change found here raises
      // SettingsUpdated but does not raise CanExecuteChanged.
      UpdateSettings();
    }

    public IMuteSettings GetSettings(Side side)
    {
      return _settings[side];
    }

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

    public event EventHandler<ActionSideEventArgs> SettingsUpdated;

    /// <summary>
    /// The bool parameter is ignored: whether the command can run depends only on the fitting-side
    /// modifier, not on the requested state.
    /// </summary>
    private bool SetIsMicMutedCommandCanExecute(bool parameter)
    {
      var fittingSideModifier = _modifierManager.FittingSideModifier;

      return fittingSideModifier.IsAvailable && fittingSideModifier.SupportsMuting;
    }

    private void SetIsMicMutedCommandExecute(bool parameter)
    {
      LogMuteAdjustment(parameter, _fittingDataManager.FittingDescription.FittingSides);
      // SetIsMutedAsync is not awaited, so _settings changes only when the modifier raises its own
      // events.
      _modifierManager.FittingSideModifier.SetIsMutedAsync(parameter);
    }

    private bool ToggleIsMicMutedCommandCanExecute(object arg)
    {
      // With no fitting data, or with no fitting side set, the command is disabled. When both
      // sides are fitted, one side that can mute is enough to enable it.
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

    private void ToggleIsMicMutedCommandExecute(object obj)
    {
      if (_fittingDataManager.FittingDescription.FittingSides == Sides.None)
      {
        return;
      }

      // With a single fitting side, the toggle inverts that side's cached state and sends it
      // through the fitting-side modifier. With both sides, control goes to
      // SetIsMutedForBothSides.
      if (_fittingDataManager.FittingDescription.FittingSides.IsSingleSide())
      {
        var side = _fittingDataManager.FittingDescription.FittingSides.ToSide().First();

        var isMicMuted = !_settings[side].IsMicrophoneMuted;
        LogMuteAdjustment(isMicMuted, side.ToSides());
        _modifierManager.FittingSideModifier.SetIsMutedAsync(isMicMuted);

        return;
      }

      // If the sides disagree, for example left muted and right unmuted, the first press unmutes
      // both. Only when the two sides agree does the toggle flip them, and the left side's state
      // is taken as the current one.
      if (IsMuteStateMismatch())
      {
        SetIsMutedForBothSides(false);
      }
      else
      {
        var enableMute = !_settings[Side.Left].IsMicrophoneMuted;
        SetIsMutedForBothSides(enableMute);
      }
    }

    private bool ToggleIsMicMutedForActionSideCommandCanExecute(ActionSide actionSide)
    {
      // For Both, the command is enabled if either side can mute; for a single side, only that
      // side is checked.
      return actionSide.IsBoth() ? ActionSide.Both.ToSide().Any(IsMuteAvailable) : IsMuteAvailable(actionSide.ToSide().First());
    }

    private void ToggleIsMicMutedForActionSideCommandExecute(ActionSide actionSide)
    {
      if (actionSide.IsBoth())
      {
        if (IsMuteStateMismatch())
        {
          SetIsMutedForBothSides(false);
        }
        else
        {
          var enableMute = !_settings[Side.Left].IsMicrophoneMuted;
          SetIsMutedForBothSides(enableMute);
        }
      }
      else
      {
        var side = actionSide.ToSide().First();
        // A single side is flipped from its cached state through the modifier for that action
        // side.
        _modifierManager.Modifiers[actionSide].SetIsMutedAsync(!_settings[side].IsMicrophoneMuted);
      }
    }

    /// <summary>
    /// Example: left muted, right unmuted, enableMute false. Only the left side is logged and sent,
    /// so each side that changes gets its own analytics event and its own modifier call.
    /// </summary>
    private void SetIsMutedForBothSides(bool enableMute)
    {
      // Only change the side that does not already have the corresponding mic state.
      foreach (var side in ActionSide.Both.ToSide())
      {
        if (_settings[side].IsMicrophoneMuted != enableMute)
        {
          var actionSide = side.ToActionSide();
          LogMuteAdjustment(enableMute, actionSide.ToSides());
          _modifierManager.Modifiers[actionSide].SetIsMutedAsync(enableMute, actionSide);
        }
      }
    }

    private bool IsMuteAvailable(Side side)
    {
      var modifier = _modifierManager.Modifiers[side.ToActionSide()];
      // Validity comes from the last UpdateSettings call, so a side counts as mutable only after
      // its modifier has been seen as available.
      return _settings[side].IsValid && modifier.IsAvailable && modifier.SupportsMuting;
    }

    private bool IsMuteStateMismatch()
    {
      return _settings[Side.Left].IsMicrophoneMuted != _settings[Side.Right].IsMicrophoneMuted;
    }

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

    private void UpdateSettings()
    {
      // Gathers the changed sides into one flags value, so one SettingsUpdated event covers both
      // sides when both changed; for example, Left plus Right gives Both.
      var onSideUpdated = Sides.None;
      foreach (var swSide in Sides.Both.ToSide())
      {
        var modifier = _modifierManager.Modifiers[swSide.ToActionSide()];
        // A side's validity simply mirrors whether its modifier is available.
        var isValid = modifier.IsAvailable;

        if (_settings[swSide].Update(isValid, modifier.IsMuted))
        {
          onSideUpdated = onSideUpdated.Or(swSide.ToSides());
        }
      }

      if (onSideUpdated != Sides.None)
      {
        SettingsUpdated.Notify(this, new ActionSideEventArgs(onSideUpdated.ToActionSide().Value));
      }
    }

    /// <summary>
    /// All three commands are refreshed together because every CanExecute reads the same cached
    /// settings or modifiers.
    /// </summary>
    private void RaiseCanExecuteChanged()
    {
      ((IRaiseCanExecuteChanged)SetIsMicMutedCommand).RaiseCanExecuteChanged();
      ((IRaiseCanExecuteChanged)ToggleIsMicMutedCommand).RaiseCanExecuteChanged();
      ((IRaiseCanExecuteChanged)ToggleIsMicMutedForActionSideCommand).RaiseCanExecuteChanged();
    }

    private void LogMuteAdjustment(bool isMicMuted, Sides sides)
    {
      // Key 1 holds the affected sides as text, and the event label records whether the adjustment
      // muted or unmuted.
      var values = new Dictionary<uint, string>
      {
        {1, sides.ToString()}
      };

      _analyticsLogger.LogEvent(AnalyticEventCategory.UserAdjustment, AnalyticEventAction.Mute, isMicMuted ? AnalyticEventLabel.Enable : AnalyticEventLabel.Disable, values);
    }
  }
}
