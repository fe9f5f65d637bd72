/*
 * Keeps a settings snapshot in sync with the current streamer's configuration modifier and exposes
 * commands that change that configuration. All three modifier manager events funnel into
 * UpdateSettings, which copies the modifier's values into the shared _settings object, raises
 * SettingsUpdated only when that copy changed, and then refreshes every command's CanExecute
 * state. Each value-setting command hands its new value to SetNewValue, which ignores unchanged
 * values, asks the streamer whether it is configurable, and then either writes and saves, reports
 * NotConfigurable, or drops the change. The pairing command calls the modifier directly instead.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers;
using Norlebex.MobileApps.ModelServices.Analytics;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Streamer;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.ProductCatalog.Streamer;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class StreamerConfigurationService : IStreamerConfigurationService, ISettingsService<IStreamerConfigurationSettings>
    {
        /// <summary>
        /// The single settings instance returned by Settings; UpdateSettings updates it in place,
        /// so consumers keep one reference and learn about changes through SettingsUpdated.
        /// </summary>
        private readonly StreamerConfigurationSettings _settings = new StreamerConfigurationSettings();

        /// <summary>
        /// Built once in the constructor and exposed through read-only properties; every CanExecute
        /// delegate reads the modifier at query time, so results follow the streamer's current
        /// availability.
        /// </summary>
        private readonly ICommand<bool> _enableCallerIdCommand;
        private readonly ICommand<AlertMode> _alertModeCommand;
        private readonly ICommand<VoiceAlertLevel> _voiceAlertLevelCommand;
        private readonly ICommand<VoiceAlertLanguage> _voiceAlertLanguageCommand;
        private readonly ICommand<StreamerButton, DialingFunction> _dialingFunctionCommand;
        private readonly ICommand<StreamerButton, DuringCallFunction> _duringCallFunctionCommand;
        private readonly ICommand<string> _speedDialCommand;
        private readonly ICommand<bool> _lockButtonsCommand;
        private readonly ICommand _startPairingCommand;

        /// <summary>
        /// Modifier is read from this manager on every call, never cached in a field, so a modifier
        /// swapped in by ModifierChanged is used by the very next command.
        /// </summary>
        private readonly IStreamerModifierManager<IStreamerConfigurationModifier> _modifierManager;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        public StreamerConfigurationService(
            IModifierManagerFactory modifierManagerFactory, 
            IDefaultAnalyticsLogger analyticsLogger)
        {
            // The factory is only needed to create the manager here, so it is checked but not
            // stored, while the logger keeps the value Guard returns.
            Guard.ArgumentNotNull(modifierManagerFactory, nameof(modifierManagerFactory));
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, nameof(analyticsLogger));

            _modifierManager = modifierManagerFactory.CreateCurrentStreamerModifierManager<IStreamerConfigurationModifier>();
            // All three manager events lead to the same full refresh, so the snapshot does not
            // depend on which kind of change occurred.
            _modifierManager.ModifierChanged += OnModifierChanged;
            _modifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;
            _modifierManager.ModifierUpdated += OnModifierUpdated;

            _enableCallerIdCommand = new Command<bool>(EnableCallerIdCommandExecute, EnableCallerIdCommandCanExecute);
            _alertModeCommand = new Command<AlertMode>(AlertModeCommandExecute, AlertModeCommandCanExecute);
            _voiceAlertLevelCommand = new Command<VoiceAlertLevel>(VoiceAlertLevelCommandExecute, VoiceAlertLevelCommandCanExecute);
            _voiceAlertLanguageCommand =
                new Command<VoiceAlertLanguage>(VoiceAlertLanguageCommandExecute, VoiceAlertLanguageCommandCanExecute);
            _dialingFunctionCommand =
                new Command<StreamerButton, DialingFunction>(DialingFunctionCommandExecute, DialingFunctionCommandCanExecute);
            _duringCallFunctionCommand =
                new Command<StreamerButton, DuringCallFunction>(DuringCallFunctionCommandExecute,
                    DuringCallFunctionCommandCanExecute);
            _speedDialCommand = new Command<string>(SpeedDialCommandExecute, SpeedDialCommandCanExecute);
            _lockButtonsCommand = new Command<bool>(LockButtonsCommandExecute, LockButtonsCommandCanExecute);
            _startPairingCommand = new Command(StartPairingCommandExecute, StartPairingCommandCanExecute);

            // Runs last because it raises CanExecuteChanged on every command field, which must
            // already be assigned; it also fills Settings before the first modifier event arrives.
            UpdateSettings();
        }

        public IStreamerConfigurationSettings Settings => _settings;

        public event EventHandler SettingsUpdated;

        public ICommand<bool> SetCallerIdEnabledCommand => _enableCallerIdCommand;

        public ICommand<AlertMode> SetAlertModeCommand => _alertModeCommand;

        public ICommand<VoiceAlertLevel> SetVoiceAlertLevelCommand => _voiceAlertLevelCommand;

        public ICommand<VoiceAlertLanguage> SetVoiceAlertLanguageCommand => _voiceAlertLanguageCommand;

        public ICommand<StreamerButton, DialingFunction> SetDialingFunctionCommand
            => _dialingFunctionCommand;

        public ICommand<StreamerButton, DuringCallFunction> SetDuringCallFunctionCommand
            => _duringCallFunctionCommand;

        public ICommand<string> SetSpeedDialNumberCommand => _speedDialCommand;

        public ICommand<bool> LockButtonsCommand => _lockButtonsCommand;

        public ICommand StartPairingCommand => _startPairingCommand;

        /// <summary>
        /// Raised by SetNewValue when the streamer reports it cannot be configured, immediately
        /// followed by SettingsUpdated.
        /// </summary>
        public event EventHandler NotConfigurable;

        /// <summary>
        /// As async void, the command returns to its invoker before the write and save finish, and
        /// the invoker cannot await or catch them.
        /// </summary>
        private async void EnableCallerIdCommandExecute(bool enable)
        {
            // Logging comes before the comparison in SetNewValue, so the event is recorded even
            // when the value is unchanged or the streamer refuses the change.
            LogEnableCallerIdEvent(enable);

            // The old value comes from the live modifier, not from _settings, so the comparison
            // uses the device state even if the snapshot lags behind.
            await SetNewValue(_modifierManager.Modifier.IsCallerIdEnabled, enable, async e => await _modifierManager.Modifier.SetCallerIdEnabledAsync(e));
        }

        private bool EnableCallerIdCommandCanExecute(
            bool arg)
        {
            return _modifierManager.Modifier.IsAvailable;
        }

        private async void AlertModeCommandExecute(AlertMode mode)
        {
            LogAlertModeEvent(mode);

            await SetNewValue(
                _modifierManager.Modifier.AlertMode,
                mode,
                async e => await _modifierManager.Modifier.SetAlertModeAsync(e));
        }

        private bool AlertModeCommandCanExecute(AlertMode mode)
        {
            // Besides requiring availability, the None placeholder is refused so it can never be
            // written to the streamer.
            return _modifierManager.Modifier.IsAvailable && (mode != AlertMode.None);
        }

        private async void VoiceAlertLevelCommandExecute(
            VoiceAlertLevel level)
        {
            LogVoiceAlertLevelEvent(level);

            await SetNewValue(
                _modifierManager.Modifier.VoiceAlertLevel,
                level,
                async e => await _modifierManager.Modifier.SetVoiceAlertLevelAsync(e));
        }

        private bool VoiceAlertLevelCommandCanExecute(
            VoiceAlertLevel level)
        {
            return _modifierManager.Modifier.IsAvailable && (level != VoiceAlertLevel.None);
        }

        private async void VoiceAlertLanguageCommandExecute(
            VoiceAlertLanguage language)
        {
            LogVoiceAlertLanguageEvent(language);

            await SetNewValue(
                _modifierManager.Modifier.VoiceAlertLanguage,
                language,
                async e => await _modifierManager.Modifier.SetVoiceAlertLanguageAsync(e));
        }

        private bool VoiceAlertLanguageCommandCanExecute(
            VoiceAlertLanguage language)
        {
            return _modifierManager.Modifier.IsAvailable && (language != VoiceAlertLanguage.None);
        }

        private async void DuringCallFunctionCommandExecute(
            StreamerButton button, 
            DuringCallFunction function)
        {
            LogDuringCallFunctionEvent(function);

            // The button is captured by the lambda because SetNewValue passes only the function
            // value, and the modifier's task is returned directly rather than awaited inside the
            // lambda.
            await SetNewValue(
                _modifierManager.Modifier.GetDuringCallFunction(button),
                function,
                f => _modifierManager.Modifier.SetDuringCallFunctionAsync(f, button));
        }

        private bool DuringCallFunctionCommandCanExecute(
            StreamerButton button, 
            DuringCallFunction function)
        {
            // The button argument does not affect the result; only availability and the Unknown
            // placeholder are checked.
            return _modifierManager.Modifier.IsAvailable && (function != DuringCallFunction.Unknown);
        }

        private async void DialingFunctionCommandExecute(
            StreamerButton button, 
            DialingFunction function)
        {
            LogDialingFunctionEvent(function);

            await SetNewValue(
                _modifierManager.Modifier.GetDialingFunction(button),
                function,
                f => _modifierManager.Modifier.SetDialingFunctionAsync(f, button));
        }

        private bool DialingFunctionCommandCanExecute(
            StreamerButton button, 
            DialingFunction function)
        {
            return _modifierManager.Modifier.IsAvailable && (function != DialingFunction.Unknown);
        }

        /// <summary>
        /// Unlike the other setters, no analytics event is logged, and CanExecute places no
        /// restriction on the number's content.
        /// </summary>
        private async void SpeedDialCommandExecute(string number)
        {
            await SetNewValue(
                _modifierManager.Modifier.SpeedDialNumber,
                number,
                async n => await _modifierManager.Modifier.SetSpeedDialNumberAsync(n));
        }

        private bool SpeedDialCommandCanExecute(string arg)
        {
            return _modifierManager.Modifier.IsAvailable;
        }

        private async void LockButtonsCommandExecute(bool enableLock)
        {
            LogLockButtonEvent(enableLock);

            await SetNewValue(
                _modifierManager.Modifier.AreButtonsLocked,
                enableLock,
                async l => await _modifierManager.Modifier.LockButtonsAsync(l));
        }

        private bool LockButtonsCommandCanExecute(bool arg)
        {
            return _modifierManager.Modifier.IsAvailable;
        }

        /// <summary>
        /// Pairing skips SetNewValue entirely: no equality check, no configurability query and no
        /// save.
        /// </summary>
        private async void StartPairingCommandExecute(object obj)
        {
            await _modifierManager.Modifier.StartPairingModeAsync();
        }


        private bool StartPairingCommandCanExecute(object arg)
        {
            return _modifierManager.Modifier.IsAvailable;
        }

            /// <summary>
            /// Rebuilds the whole snapshot from the current modifier; it is the only code that
            /// updates _settings after construction.
            /// </summary>
            private void UpdateSettings()
        {
            IStreamerConfigurationModifier modifier = _modifierManager.Modifier;

            // Fresh dictionaries are built on each refresh and cover only the Previous and Next
            // buttons, so the snapshot never holds per-button functions for any other button.
            Dictionary<StreamerButton, DialingFunction> dialingFunction = new Dictionary<StreamerButton, DialingFunction>
            {
                {StreamerButton.PreviousButton, modifier.GetDialingFunction(StreamerButton.PreviousButton)},
                {StreamerButton.NextButton, modifier.GetDialingFunction(StreamerButton.NextButton)}
            };

            Dictionary<StreamerButton, DuringCallFunction> duringCallFunction = new Dictionary<StreamerButton, DuringCallFunction>
            {
                {StreamerButton.PreviousButton, modifier.GetDuringCallFunction(StreamerButton.PreviousButton)},
                {StreamerButton.NextButton, modifier.GetDuringCallFunction(StreamerButton.NextButton)}
            };

            // Update's boolean decides notification, so a refresh that finds identical values
            // raises no SettingsUpdated and causes no needless redraw.
            if (_settings.Update(modifier.IsAvailable,
                modifier.AlertMode,
                modifier.VoiceAlertLevel,
                modifier.VoiceAlertLanguage,
                modifier.IsCallerIdEnabled,
                dialingFunction,
                duringCallFunction,
                modifier.SpeedDialNumber,
                modifier.AreButtonsLocked))
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }

            // Raised on every refresh regardless of Update's result, so bound controls re-query
            // CanExecute whenever the manager reports any change.
            SetCallerIdEnabledCommand.RaiseCanExecuteChanged();
            SetAlertModeCommand.RaiseCanExecuteChanged();
            SetVoiceAlertLevelCommand.RaiseCanExecuteChanged();
            SetVoiceAlertLanguageCommand.RaiseCanExecuteChanged();
            SetDialingFunctionCommand.RaiseCanExecuteChanged();
            SetDuringCallFunctionCommand.RaiseCanExecuteChanged();
            SetSpeedDialNumberCommand.RaiseCanExecuteChanged();
            LockButtonsCommand.RaiseCanExecuteChanged();
            StartPairingCommand.RaiseCanExecuteChanged();
        }

        private void LogEnableCallerIdEvent(bool enable)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryConfiguration, AnalyticEventAction.EnableCallerId, enable ? AnalyticEventLabel.Enable : AnalyticEventLabel.Disable);
        }

        private void LogAlertModeEvent(AlertMode alertMode)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryConfiguration, AnalyticEventAction.AlertMode, AnalyticEventLabel.FromAlertMode(alertMode));
        }

        private void LogVoiceAlertLevelEvent(VoiceAlertLevel voiceAlertLevel)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryConfiguration, AnalyticEventAction.VoiceAlertlevel, AnalyticEventLabel.FromVoiceAlertLevel(voiceAlertLevel));
        }

        private void LogVoiceAlertLanguageEvent(VoiceAlertLanguage voiceAlertLanguage)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryConfiguration, AnalyticEventAction.VoiceAlertLanguage, AnalyticEventLabel.FromVoiceAlertLanguage(voiceAlertLanguage));
        }

        private void LogDuringCallFunctionEvent(DuringCallFunction duringCallFunction)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryConfiguration, AnalyticEventAction.DuringCallFunction, AnalyticEventLabel.FromDuringCallFunction(duringCallFunction));
        }

        private void LogDialingFunctionEvent(DialingFunction dialingFunction)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryConfiguration, AnalyticEventAction.DialingFunction, AnalyticEventLabel.FromDialingFunction(dialingFunction));
        }

        private void LogLockButtonEvent(bool enableLock)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryConfiguration, AnalyticEventAction.LockButtons, enableLock ? AnalyticEventLabel.Enable : AnalyticEventLabel.Disable);
        }

        /// <summary>
        /// Shared write path for every value-setting command; setAction receives only the new
        /// value, so any extra key such as a button must be captured by the caller's lambda.
        /// </summary>
        public async Task SetNewValue<T>(T oldValue, T newValue, Func<T, Task> setAction)
        {
            // Nothing happens when the value is unchanged: no configurability query, no set and no
            // save. Either value may be null, such as a speed dial number that is not yet set.
            if (!EqualityComparer<T>.Default.Equals(oldValue, newValue))
            {
                // Example: changing AlertMode from one mode to another reaches this query; only
                // the Configurable state leads to setAction and then a save. _settings is not
                // touched here and changes only through UpdateSettings.
                StreamerConfigurabilityState state = await _modifierManager.Modifier.GetStreamerConfigurabilityStateAsync();
                switch (state)
                {
                    // An Unknown state drops the change silently, raising no event.
                    case StreamerConfigurabilityState.Unknown:
                        break;

                    case StreamerConfigurabilityState.NotConfigurable:
                        NotConfigurable.Notify(this, EventArgs.Empty);
                        // SettingsUpdated follows even though _settings is unchanged, so listeners
                        // can re-read it and show the stored values again instead of the refused
                        // one.
                        SettingsUpdated.Notify(this, EventArgs.Empty);
                        break;

                    case StreamerConfigurabilityState.Configurable:
                        await setAction(newValue);

                        // The save runs only after setAction's task completes, so it persists the
                        // value just written.
                        await _modifierManager.Modifier.SaveConfigurationAsync();
                        break;
                    default:
                        // Any state outside the three handled values throws; from the async void
                        // command methods this exception cannot reach the command's invoker.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Same full refresh as the other two handlers.
        /// </summary>
        private void OnModifierUpdated(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        /// <summary>
        /// An availability change alters every CanExecute result, which UpdateSettings republishes.
        /// </summary>
        private void OnModifierIsAvailableChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        /// <summary>
        /// A new modifier replaces all values, so the full snapshot is rebuilt from it.
        /// </summary>
        private void OnModifierChanged(object sender, EventArgs eventArgs)
        {
            UpdateSettings();
        }
    }
}
