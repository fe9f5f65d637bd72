/*
 * Keeps a settings snapshot of the current streamer in step with the modifier held by a modifier
 * manager, and offers commands that write user choices back to the accessory. The constructor
 * subscribes to three manager events, builds the commands and then refreshes once; each later
 * event runs the same refresh. The refresh copies the modifier's values into the snapshot, raises
 * SettingsUpdated only when the snapshot changed, and makes every command re-query CanExecute.
 * Most commands log an analytics event and then go through SetNewValue, which skips unchanged
 * values, checks whether the accessory accepts changes, and either writes and saves or raises
 * NotConfigurable.
 */
namespace Norlebex.MobileApps.ModelServices.Services
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Core;
    using Core.Common.Events;
    using Core.Presentation.Commands;
    using Internal.ModifierManagers;
    using Internal.ModifierManagers.Streamer;
    using Model.Common.Modifiers;
    using Model.Streamer.Configuration;
    using Model.StreamerManagement.Modifiers;
    using ProductCatalog.Streamer;
    using Analytics;
    using Command = Core.Presentation.Commands.Command;
    using ICommand = Core.Presentation.Commands.ICommand;

    /// <summary>
    /// Service to get/set streamer configuration.
    /// </summary>
    public sealed class StreamerConfigurationService : IStreamerConfigurationService
    {
        #region Fields

        /// <summary>
        /// The one snapshot instance returned by Settings. It is never replaced; UpdateSettings
        /// refreshes it through Update, so a reference taken from Settings stays current.
        /// </summary>
        private readonly StreamerConfigurationSettings _settings = new StreamerConfigurationSettings();

        /// <summary>
        /// Created once in the constructor. The two-argument button commands use the
        /// UserInterface.Common command types, while the others use Core.Presentation.Commands, so
        /// each group is cast separately when raising CanExecuteChanged.
        /// </summary>
        private readonly ICommand<bool> _enableCallerIdCommand;
        private readonly ICommand<AlertMode> _alertModeCommand;
        private readonly ICommand<VoiceAlertLevel> _voiceAlertLevelCommand;
        private readonly ICommand<VoiceAlertLanguage> _voiceAlertLanguageCommand;
        private readonly UserInterface.Common.ICommand<StreamerButton, DialingFunction> _dialingFunctionCommand;
        private readonly UserInterface.Common.ICommand<StreamerButton, DuringCallFunction> _duringCallFunctionCommand;
        private readonly ICommand<string> _speedDialCommand;
        private readonly ICommand<bool> _lockButtonsCommand;
        private readonly ICommand _startPairingCommand;

        /// <summary>
        /// Every method reads _modifierManager.Modifier at call time instead of caching it, so
        /// reads and writes always go to whichever modifier the manager holds at that moment.
        /// </summary>
        private readonly IStreamerModifierManager<IStreamerConfigurationModifier> _modifierManager;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamerConfigurationService" /> class.
        /// </summary>
        /// <param name="modifierManagerFactory">The modifier manager factory.</param>
        /// <param name="analyticsLogger">The analytics logger.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="modifierManagerFactory"/> is <c>null</c>.
        /// <paramref name="analyticsLogger"/> is <c>null</c>.
        /// </exception>
        public StreamerConfigurationService(IModifierManagerFactory modifierManagerFactory, IDefaultAnalyticsLogger analyticsLogger)
        {
            // The factory is only needed to create the manager, so it is checked but not stored;
            // the analytics logger is kept because Guard returns the checked value.
            Guard.ArgumentNotNull(modifierManagerFactory, nameof(modifierManagerFactory));
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, nameof(analyticsLogger));

            _modifierManager = modifierManagerFactory.CreateCurrentStreamerModifierManager<IStreamerConfigurationModifier>();
            // All three manager events lead to the same full refresh in UpdateSettings.
            _modifierManager.ModifierChanged += OnModifierChanged;
            _modifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;
            _modifierManager.ModifierUpdated += OnModifierUpdated;

            _enableCallerIdCommand = new Command<bool>(EnableCallerIdCommandExecute, EnableCallerIdCommandCanExecute);
            _alertModeCommand = new Command<AlertMode>(AlertModeCommandExecute, AlertModeCommandCanExecute);
            _voiceAlertLevelCommand = new Command<VoiceAlertLevel>(VoiceAlertLevelCommandExecute, VoiceAlertLevelCommandCanExecute);
            _voiceAlertLanguageCommand = new Command<VoiceAlertLanguage>(VoiceAlertLanguageCommandExecute, VoiceAlertLanguageCommandCanExecute);
            _dialingFunctionCommand = new UserInterface.Common.Command<StreamerButton, DialingFunction>(DialingFunctionCommandExecute, DialingFunctionCommandCanExecute);
            _duringCallFunctionCommand = new UserInterface.Common.Command<StreamerButton, DuringCallFunction>(DuringCallFunctionCommandExecute, DuringCallFunctionCommandCanExecute);
            _speedDialCommand = new Command<string>(SpeedDialCommandExecute, SpeedDialCommandCanExecute);
            _lockButtonsCommand = new Command<bool>(LockButtonsCommandExecute, LockButtonsCommandCanExecute);
            _startPairingCommand = new Command(StartPairingCommandExecute, StartPairingCommandCanExecute);

            // Fills the snapshot from the modifier's state at construction. It must come after the
            // commands are built, because UpdateSettings casts each command property to raise
            // CanExecuteChanged.
            UpdateSettings();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the streamer configuration settings.
        /// </summary>
        public IStreamerConfigurationSettings Settings => _settings;

        #region Commands

        /// <summary>
        /// Command to set caller id enabled.
        /// </summary>
        public ICommand<bool> SetCallerIdEnabledCommand => _enableCallerIdCommand;

        /// <summary>
        /// Command to set the alert mode.
        /// </summary>
        public ICommand<AlertMode> SetAlertModeCommand => _alertModeCommand;

        /// <summary>
        /// Command to set the voice alert language.
        /// </summary>
        public ICommand<VoiceAlertLanguage> SetVoiceAlertLanguageCommand => _voiceAlertLanguageCommand;

        /// <summary>
        /// Command to set the voice alert level.
        /// </summary>
        public ICommand<VoiceAlertLevel> SetVoiceAlertLevelCommand => _voiceAlertLevelCommand;

        /// <summary>
        /// Command to set the dialing function of a button.
        /// </summary>
        public UserInterface.Common.ICommand<StreamerButton, DialingFunction> SetDialingFunctionCommand => _dialingFunctionCommand;

        /// <summary>
        /// Command to set the during call function of a button.
        /// </summary>
        public UserInterface.Common.ICommand<StreamerButton, DuringCallFunction> SetDuringCallFunctionCommand => _duringCallFunctionCommand;

        /// <summary>
        /// Command to set the speed dial number.
        /// </summary>
        public ICommand<string> SetSpeedDialNumberCommand => _speedDialCommand;

        /// <summary>
        /// Command to enable lock.
        /// </summary>
        public ICommand<bool> LockButtonsCommand => _lockButtonsCommand;

        /// <summary>
        /// Command to start pairing.
        /// </summary>
        public ICommand StartPairingCommand => _startPairingCommand;
        #endregion

        #endregion

        #region Events

        /// <summary>
        ///     Called when the settings of the service are updated.
        /// </summary>
        public event EventHandler SettingsUpdated;

        /// <summary>
        /// Called when the request returned that the configuration cannot be changed.
        /// </summary>
        public event EventHandler NotConfigurable;

        #endregion

        #region Commands

        /// <summary>
        /// The analytics event is logged before SetNewValue compares values, so re-selecting the
        /// value already set is still logged even though nothing is sent.
        /// </summary>
        private async void EnableCallerIdCommandExecute(bool enable)
        {
            LogEnableCallerIdEvent(enable);
            await SetNewValue(_modifierManager.Modifier.IsCallerIdEnabled, enable, _modifierManager.Modifier.SetCallerIdEnabledAsync);
        }

        /// <summary>
        /// Only the modifier's availability matters; both true and false are accepted as targets.
        /// </summary>
        private bool EnableCallerIdCommandCanExecute(bool arg)
        {
            return ((IModifier)_modifierManager.Modifier).IsAvailable;
        }

        private async void AlertModeCommandExecute(AlertMode mode)
        {
            LogAlertModeEvent(mode);
            await SetNewValue(_modifierManager.Modifier.AlertMode, mode, _modifierManager.Modifier.SetAlertModeAsync);
        }

        /// <summary>
        /// NotAvailable is refused as a target value, so it can never be written to the accessory;
        /// the same rule holds for level, language and both button functions.
        /// </summary>
        private bool AlertModeCommandCanExecute(AlertMode mode)
        {
            return ((IModifier)_modifierManager.Modifier).IsAvailable && mode != AlertMode.NotAvailable;
        }

        private async void VoiceAlertLevelCommandExecute(VoiceAlertLevel level)
        {
            LogVoiceAlertLevelEvent(level);
            await SetNewValue(_modifierManager.Modifier.VoiceAlertLevel, level, _modifierManager.Modifier.SetVoiceAlertLevelAsync);
        }

        private bool VoiceAlertLevelCommandCanExecute(VoiceAlertLevel level)
        {
            return ((IModifier)_modifierManager.Modifier).IsAvailable && level != VoiceAlertLevel.NotAvailable;
        }

        private async void VoiceAlertLanguageCommandExecute(VoiceAlertLanguage language)
        {
            LogVoiceAlertLanguageEvent(language);
            await SetNewValue(_modifierManager.Modifier.VoiceAlertLanguage, language, _modifierManager.Modifier.SetVoiceAlertLanguageAsync);
        }

        private bool VoiceAlertLanguageCommandCanExecute(VoiceAlertLanguage language)
        {
            return ((IModifier)_modifierManager.Modifier).IsAvailable && language != VoiceAlertLanguage.NotAvailable;
        }

        /// <summary>
        /// SetNewValue passes only the value to its delegate, so the lambda captures the button to
        /// address the right one. The old value is read for that button only, which means the Left
        /// and Right buttons are compared independently.
        /// </summary>
        private async void DuringCallFunctionCommandExecute(StreamerButton button, DuringCallFunction function)
        {
            LogDuringCallFunctionEvent(function);
            await SetNewValue(_modifierManager.Modifier.GetDuringCallFunction(button), function, f => _modifierManager.Modifier.SetDuringCallFunctionAsync(f, button));
        }

        private bool DuringCallFunctionCommandCanExecute(StreamerButton button, DuringCallFunction function)
        {
            return ((IModifier)_modifierManager.Modifier).IsAvailable && function != DuringCallFunction.NotAvailable;
        }

        private async void DialingFunctionCommandExecute(StreamerButton button, DialingFunction function)
        {
            LogDialingFunctionEvent(function);
            // Same per-button pattern as the during-call function: the old value is read for this
            // button and the lambda supplies the button to the setter.
            await SetNewValue(_modifierManager.Modifier.GetDialingFunction(button), function, f => _modifierManager.Modifier.SetDialingFunctionAsync(f, button));
        }

        private bool DialingFunctionCommandCanExecute(StreamerButton button, DialingFunction function)
        {
            return ((IModifier)_modifierManager.Modifier).IsAvailable && function != DialingFunction.NotAvailable;
        }

        /// <summary>
        /// The event is logged with the Set label and carries no part of the number. Because the
        /// old number may be null, SetNewValue's null-tolerant comparison matters here.
        /// </summary>
        private async void SpeedDialCommandExecute(string number)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryConfiguration, AnalyticEventAction.SpeedDial, AnalyticEventLabel.Set);
            await SetNewValue(_modifierManager.Modifier.SpeedDialNumber, number, _modifierManager.Modifier.SetSpeedDialNumberAsync);
        }

        private bool SpeedDialCommandCanExecute(string arg)
        {
            return ((IModifier)_modifierManager.Modifier).IsAvailable;
        }

        private async void LockButtonsCommandExecute(bool enableLock)
        {
            LogLockButtonEvent(enableLock);
            // Lock changes follow the same compare, check and save path as the other settings.
            await SetNewValue(_modifierManager.Modifier.AreButtonsLocked, enableLock, _modifierManager.Modifier.EnableLockAsync);
        }

        private bool LockButtonsCommandCanExecute(bool arg)
        {
            return ((IModifier)_modifierManager.Modifier).IsAvailable;
        }

        /// <summary>
        /// Pairing bypasses SetNewValue: no comparison with a current value, no configurability
        /// check, no save and no analytics event.
        /// </summary>
        private async void StartPairingCommandExecute(object obj)
        {
            await _modifierManager.Modifier.StartPairingModeAsync();
        }

        private bool StartPairingCommandCanExecute(object arg)
        {
            return ((IModifier)_modifierManager.Modifier).IsAvailable;
        }
        #endregion

        #region Private

        /// <summary>
        /// Rebuilds the snapshot entirely from the current modifier, so it reflects the modifier
        /// just swapped in when the manager reports a change.
        /// </summary>
        private void UpdateSettings()
        {
            var modifier = _modifierManager.Modifier;

            // Each dictionary always has exactly two entries, keyed Left and Right, each mapped to
            // that button's current function; for example Left to the modifier's dialing function
            // for the left button.
            var dialingFunctions = new[] { StreamerButton.Left, StreamerButton.Right }.ToDictionary(b => b, b => modifier.GetDialingFunction(b));
            var duringCallFunction = new[] { StreamerButton.Left, StreamerButton.Right }.ToDictionary(b => b, b => modifier.GetDuringCallFunction(b));

            var settingsUpdated = _settings.Update(
                ((IModifier)modifier).IsAvailable,
                modifier.AlertMode,
                modifier.VoiceAlertLevel,
                modifier.VoiceAlertLanguage,
                modifier.IsCallerIdEnabled,
                dialingFunctions,
                duringCallFunction,
                modifier.SpeedDialNumber,
                modifier.AreButtonsLocked);

            // SettingsUpdated depends on Update reporting a change, but the CanExecuteChanged
            // calls below run on every refresh, so bound controls re-query availability even when
            // no setting changed.
            if (settingsUpdated)
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }

            ((IRaiseCanExecuteChanged)SetCallerIdEnabledCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)SetAlertModeCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)SetVoiceAlertLevelCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)SetVoiceAlertLanguageCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)SetDialingFunctionCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)SetDuringCallFunctionCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)SetSpeedDialNumberCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)LockButtonsCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)StartPairingCommand).RaiseCanExecuteChanged();
        }

        private void LogEnableCallerIdEvent(bool enable)
        {
            // A bool becomes an Enable or Disable label; the lock helper below does the same.
            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryConfiguration, AnalyticEventAction.EnableCallerId, enable ? AnalyticEventLabel.Enable : AnalyticEventLabel.Disable);
        }

        private void LogAlertModeEvent(AlertMode alertMode)
        {
            // The enum helpers convert the chosen value into a label through AnalyticEventLabel
            // and log it under the AccessoryConfiguration category.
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

        #endregion

        #region SetValue

        /// <summary>
        /// Sends a change to the accessory only when it differs from the current value, and only
        /// after asking whether the accessory accepts configuration changes right now. oldValue
        /// may be null, for example a speed dial number that is still unset.
        /// </summary>
        public async Task SetNewValue<T>(T oldValue, T newValue, Func<T, Task> setAction)
        {
            // Static object.Equals tolerates null, so a null old number compared with "123"
            // proceeds, while two nulls or equal enum values return at once with no request, no
            // event and no save.
            if (!Equals(oldValue, newValue))
            {
                // The configurability state is requested again before every write and is not
                // cached between commands.
                switch (await _modifierManager.Modifier.GetStreamerConfigurabilityStateAsync())
                {
                    // Unknown drops the change silently: nothing is written and no event is
                    // raised.
                    case StreamerConfigurabilityState.Unknown:
                        break;

                    // SettingsUpdated is raised even though the snapshot did not change, so
                    // consumers re-read Settings, which still holds the old value, and discard the
                    // value the user had picked.
                    case StreamerConfigurabilityState.NotConfigurable:
                        NotConfigurable.Notify(this, EventArgs.Empty);
                        SettingsUpdated.Notify(this, EventArgs.Empty);
                        break;

                    // The new value is written first and the configuration saved afterwards; if
                    // the write throws, the save is skipped. The snapshot is not touched here and
                    // changes only when a manager event runs UpdateSettings.
                    case StreamerConfigurabilityState.Configurable:
                        await setAction(newValue);
                        await _modifierManager.Modifier.SaveConfigurationAsync();
                        break;

                    default:
                        // An unrecognised state throws; from the async void command callbacks this
                        // exception does not return to the command's caller.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// The three handlers make no distinction between updated values, changed availability and
        /// a swapped modifier; each runs the same full refresh.
        /// </summary>
        private void OnModifierUpdated(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void OnModifierIsAvailableChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void OnModifierChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }
        #endregion
    }
}
