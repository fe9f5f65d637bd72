/*
 * Keeps a local cache of a streamer's settings and pushes changes to it through an
 * IStreamerConfigurationRelay. When the relay status becomes Connected, the cache is filled by
 * reading each setting from the device before the base class is told of the status change. Each
 * Set method sends one relay request and updates the cached field only after that request finishes
 * without a RelayException, then calls NotifyModifierUpdated. The getters never contact the
 * device; they return whatever the last fetch, Set call or UpdateModifierState call stored.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog;
using Norlebex.MobileApps.ProductCatalog.Streamer;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers
{
    public sealed class StreamerConfigurationModifier
        : ConnectedRelayModifierBase<IStreamerConfigurationRelay>, IStreamerConfigurationModifier
    {

        #region members

        /// <summary>
        /// Supplies SupportedButtons, which decides for which buttons the per-button functions are
        /// fetched on connect.
        /// </summary>
        private readonly IStreamerProductInfo _productInfo;

        /// <summary>
        /// Starts empty, so SpeedDialNumber returns an empty string until a fetch or Set call fills
        /// it.
        /// </summary>
        private string _speedDialNumber = string.Empty;
        private AlertMode _alertMode;
        private VoiceAlertLevel _voiceAlertLevel;
        private VoiceAlertLanguage _voiceAlertLanguage;
        /// <summary>
        /// Filled per button on connect; a button with no entry reads as
        /// DialingFunction.DefaultOnly through GetDialingFunction.
        /// </summary>
        private Dictionary<StreamerButton, DialingFunction> _dialingFunctions
            = new Dictionary<StreamerButton, DialingFunction>();
        /// <summary>
        /// A button with no entry reads as DuringCallFunction.AnswerOrEndCall through
        /// GetDuringCallFunction.
        /// </summary>
        private Dictionary<StreamerButton, DuringCallFunction> _duringCallFunctions
            = new Dictionary<StreamerButton, DuringCallFunction>();
        private bool _callerIdEnabled;
        private bool _buttonsLocked;

        /// <summary>
        /// Built once by the static constructor through the private parameterless constructor, so
        /// it has no product info and every cached value keeps its field default.
        /// </summary>
        private static readonly StreamerConfigurationModifier NullInstanceBackingValue;

        #endregion


        #region construction + destruction

        static StreamerConfigurationModifier()
        {
            NullInstanceBackingValue = new StreamerConfigurationModifier();
        }

        private StreamerConfigurationModifier()
        {
        }

        public StreamerConfigurationModifier(IStreamerConfigurationRelay relay, IStreamerProductInfo productInfo)
            : base(relay)
        {
            // A null productInfo is rejected here through Guard, since the connect-time fetch
            // loops over its SupportedButtons.
            _productInfo = Guard.ArgumentNotNull(productInfo, "productInfo");
        }

        #endregion


        #region methods

        /// <summary>
        /// Replaces the whole cache at once without any relay request, then notifies once. The two
        /// dictionaries are stored by reference, not copied, so later SetDialingFunctionAsync or
        /// SetDuringCallFunctionAsync calls write into the caller's dictionary objects. Both must
        /// be non-null, because the per-button getters call TryGetValue on them.
        /// </summary>
        public void UpdateModifierState(
            string speedDialNumber, AlertMode alertMode, VoiceAlertLevel voiceAlertLevel,
            VoiceAlertLanguage voiceAlertLanguage, bool callerIdEnabled, bool buttonsLocked,
            Dictionary<StreamerButton, DialingFunction> dialingFunctions,
            Dictionary<StreamerButton, DuringCallFunction> duringCallFunctions
        )
        {
            _speedDialNumber = speedDialNumber;
            _alertMode = alertMode;
            _voiceAlertLevel = voiceAlertLevel;
            _voiceAlertLanguage = voiceAlertLanguage;
            _callerIdEnabled = callerIdEnabled;
            _buttonsLocked = buttonsLocked;
            _dialingFunctions = dialingFunctions;
            _duringCallFunctions = duringCallFunctions;

            NotifyModifierUpdated();
        }

        /// <summary>
        /// Maps to three states: Unsupported when IsAvailable is false or the relay request throws
        /// a RelayException, otherwise Configurable or NotConfigurable according to the device's
        /// answer. A relay failure is logged and reported as Unsupported rather than thrown to the
        /// caller.
        /// </summary>
        public async Task<StreamerConfigurabilityState> GetStreamerConfigurabilityStateAsync()
        {
            if (!IsAvailable)
            {
                return StreamerConfigurabilityState.Unsupported;
            }

            try
            {
                return await Relay.IsConfigurableAsync()
                    ? StreamerConfigurabilityState.Configurable
                    : StreamerConfigurabilityState.NotConfigurable;
            }
            catch (RelayException requestException)
            {
                LogService.Log(this, LogSeverity.Error, "Error while sending IsConfigurable request: {0}", requestException);
            }

            return StreamerConfigurabilityState.Unsupported;
        }

        #region speed dial

        /// <summary>
        /// Gets the speed dial number currently saved in the streamer.
        /// </summary>
        public string SpeedDialNumber
        {
            get { return _speedDialNumber; }
            // Only the Set method assigns through this setter; the connect-time fetch writes the
            // backing field directly.
            private set { _speedDialNumber = value; }
        }


        /// <summary>
        /// Sets the speed dial number to store in the streamer.
        /// </summary>
        /// <param name="number">The speed dial number.</param>
        public async Task SetSpeedDialNumberAsync(string number)
        {
            if (!IsAvailable)
            {
                return;
            }

            try
            {
                await Relay.SetPredefinedDialNumberAsync(number);
                SpeedDialNumber = number;
                NotifyModifierUpdated();
            }
            catch (RelayException requestException)
            {
                LogService.Log(this, LogSeverity.Error, "Error while sending SetSpeedDialNumber request: {0}", requestException);
            }
        }

        #endregion


        #region alert mode

        /// <summary>
        /// Gets the alert mode currently saved in the streamer.
        /// </summary>
        public AlertMode AlertMode
        {
            get { return _alertMode; }
            private set { _alertMode = value; }
        }


        /// <summary>
        /// Sets the alert mode to store in the streamer.
        /// </summary>
        /// <param name="mode">The alert mode.</param>
        public async Task SetAlertModeAsync(AlertMode mode)
        {
            if (!IsAvailable)
            {
                return;
            }

            try
            {
                await Relay.SetAlertModeAsync(mode);
                AlertMode = mode;
                NotifyModifierUpdated();
            }
            catch (RelayException requestException)
            {
                LogService.Log(this, LogSeverity.Error, "Error while sending SetAlertMode request: {0}", requestException);
            }
        }

        #endregion


        #region voice alert level

        /// <summary>
        /// Gets the voice alert level currently saved in the streamer.
        /// </summary>
        public VoiceAlertLevel VoiceAlertLevel
        {
            get { return _voiceAlertLevel; }
            private set { _voiceAlertLevel = value; }
        }


        /// <summary>
        /// Sets the voice alert level to store in the streamer.
        /// </summary>
        /// <param name="level">The voice alert level.</param>
        public async Task SetVoiceAlertLevelAsync(VoiceAlertLevel level)
        {
            if (!IsAvailable)
            {
                return;
            }

            try
            {
                await Relay.SetVoiceAlertLevelAsync(level);
                VoiceAlertLevel = level;
                NotifyModifierUpdated();
            }
            catch (RelayException requestException)
            {
                LogService.Log(this, LogSeverity.Error, "Error while sending SetVoiceAlertLevel request: {0}", requestException);
            }
        }

        #endregion


        #region voice alert language

        /// <summary>
        /// Gets the voice alert language currently saved in the streamer.
        /// </summary>
        public VoiceAlertLanguage VoiceAlertLanguage
        {
            get { return _voiceAlertLanguage; }
            private set { _voiceAlertLanguage = value; }
        }


        /// <summary>
        /// Sets the voice alert language to store in the streamer.
        /// </summary>
        /// <param name="language">The voice alert language.</param>
        public async Task SetVoiceAlertLanguageAsync(VoiceAlertLanguage language)
        {
            if (!IsAvailable)
            {
                return;
            }

            try
            {
                await Relay.SetVoiceAlertLanguageAsync(language);
                VoiceAlertLanguage = language;
                NotifyModifierUpdated();
            }
            catch (RelayException requestException)
            {
                LogService.Log(this, LogSeverity.Error, "Error while sending SetVoiceAlertLanguage request: {0}", requestException);
            }
        }

        #endregion


        #region dialing functions

        /// <summary>
        /// Gets the dialing function of a streamer button.
        /// </summary>
        /// <param name="button">The streamer button.</param>
        public DialingFunction GetDialingFunction(StreamerButton button)
        {
            DialingFunction function;

            // Falls back to DefaultOnly for a button that was never fetched or set, for example
            // any button outside SupportedButtons, or every button before the first connect.
            return _dialingFunctions.TryGetValue(button, out function) ? function : DialingFunction.DefaultOnly;
        }


        /// <summary>
        /// Sets the dialing function to store in the streamer.
        /// </summary>
        /// <param name="function">The dialing function.</param>
        /// <param name="button">The streamer button.</param>
        public async Task SetDialingFunctionAsync(DialingFunction function, StreamerButton button)
        {
            if (!IsAvailable)
            {
                return;
            }

            try
            {
                await Relay.SetButtonDialFunctionAsync(function, button);
                _dialingFunctions[button] = function;
                NotifyModifierUpdated();
            }
            catch (RelayException requestException)
            {
                LogService.Log(this, LogSeverity.Error, "Error while sending SetDialingFunction request: {0}", requestException);
            }
        }

        #endregion


        #region during call functions

        /// <summary>
        /// Gets the during call function of a streamer button.
        /// </summary>
        /// <param name="button">The streamer button.</param>
        public DuringCallFunction GetDuringCallFunction(StreamerButton button)
        {
            DuringCallFunction function;

            // Falls back to AnswerOrEndCall for a button that has no cached entry.
            return _duringCallFunctions.TryGetValue(button, out function) ? function : DuringCallFunction.AnswerOrEndCall;
        }


        /// <summary>
        /// Sets the during call function to store in the streamer.
        /// </summary>
        /// <param name="function">The during call function.</param>
        /// <param name="button">The streamer button.</param>
        public async Task SetDuringCallFunctionAsync(DuringCallFunction function, StreamerButton button)
        {
            if (!IsAvailable)
            {
                return;
            }

            try
            {
                await Relay.SetButtonDuringCallFunctionAsync(function, button);
                _duringCallFunctions[button] = function;
                NotifyModifierUpdated();
            }
            catch (RelayException requestException)
            {
                LogService.Log(this, LogSeverity.Error, "Error while sending SetDuringCallFunction request: {0}", requestException);
            }
        }


        #endregion


        #region caller id

        /// <summary>
        /// Gets a value indicating whether caller id is enabled or disabled.
        /// </summary>
        public bool IsCallerIdEnabled
        {
            get { return _callerIdEnabled; }
            private set { _callerIdEnabled = value; }
        }


        /// <summary>
        /// Enables or disables caller id.
        /// </summary>
        /// <param name="enable">If set to <c>true</c> caller id is enabled; otherwise, <c>false</c>.</param>
        public async Task SetCallerIdEnabledAsync(bool enable)
        {
            if (!IsAvailable)
            {
                return;
            }

            try
            {
                await Relay.EnableCallerIdAsync(enable);
                IsCallerIdEnabled = enable;
                NotifyModifierUpdated();
            }
            catch (RelayException requestException)
            {
                LogService.Log(this, LogSeverity.Error, "Error while sending EnableCallerId request: {0}", requestException);
            }
        }

        #endregion


        #region pairing mode

        /// <summary>
        /// Sets the streamer to pairing mode.
        /// </summary>
        public async Task StartPairingModeAsync()
        {
            if (!IsAvailable)
            {
                return;
            }

            try
            {
                await Relay.StartPairingModeAsync();
            }
            catch (RelayException requestException)
            {
                LogService.Log(this, LogSeverity.Error, "Error while sending StartPairingMode request: {0}", requestException);
            }
        }

        #endregion


        #region lock buttons

        /// <summary>
        /// Gets a value indicating whether buttons are locked.
        /// </summary>
        public bool AreButtonsLocked
        {
            get { return _buttonsLocked; }
            private set { _buttonsLocked = value; }
        }


        /// <summary>
        /// Locks or unlocks the buttons.
        /// </summary>
        /// <param name="lockButtons">If set to <c>true</c>, the buttons are locked.</param>
        public async Task LockButtonsAsync(bool lockButtons)
        {
            if (!IsAvailable)
            {
                return;
            }

            try
            {
                await Relay.LockButtonsAsync(lockButtons);
                AreButtonsLocked = lockButtons;
                NotifyModifierUpdated();
            }
            catch (RelayException requestException)
            {
                LogService.Log(this, LogSeverity.Error, "Error while sending LockButtons request: {0}", requestException);
            }
        }

        #endregion


        #region save configuration

        /// <summary>
        /// Saves the current settings.
        /// </summary>
        public async Task SaveConfigurationAsync()
        {
            if (!IsAvailable)
            {
                return;
            }

            try
            {
                await Relay.SaveConfigurationAsync();
            }
            catch (RelayException requestException)
            {
                LogService.Log(this, LogSeverity.Error, "Error while saving accessory configuration: {0}", requestException);
            }
        }

        #endregion


        /// <summary>
        /// Declared async void because it overrides an event-style handler, so the caller does not
        /// wait for the fetch. Only Connected triggers the fetch; any other status goes straight to
        /// the base call. A RelayException during the fetch is logged and the base call still runs,
        /// with a partly updated cache.
        /// </summary>
        protected override async void OnRelayStatusChanged(object sender, RelayStatus relayStatus)
        {
            if (relayStatus == RelayStatus.Connected)
            {
                try
                {
                    // Any exception other than RelayException is not caught here and skips the
                    // base call below.
                    await UpdateModifierState();
                }
                catch (RelayException requestException)
                {
                    LogService.Log(this, LogSeverity.Error, "Error while getting accessory configuration: {0}", requestException);
                }
            }

            // call base class after receiving the initial state from accessory! 
            // otherwise states would be initialized to default values
            base.OnRelayStatusChanged(sender, relayStatus);
        }


        /// <summary>
        /// Issues requests one after another, six for the scalar settings plus two per supported
        /// button. With three supported buttons, that is 6 + 2 × 3 = 12 awaited requests. Fields
        /// are written directly, so no notification is raised from here. If a request throws, the
        /// fields already read keep their new values and the rest keep their old ones.
        /// </summary>
        private async Task UpdateModifierState()
        {
            _speedDialNumber = await Relay.GetPredefinedDialNumberAsync();
            _alertMode = await Relay.GetAlertModeAsync();
            _voiceAlertLevel = await Relay.GetVoiceAlertLevelAsync();
            _voiceAlertLanguage = await Relay.GetVoiceAlertLanguageAsync();
            _callerIdEnabled = await Relay.IsCallerIdEnabledAsync();
            _buttonsLocked = await Relay.AreButtonsLockedAsync();

            // Entries are overwritten in place rather than the dictionaries being replaced, so
            // entries for buttons outside SupportedButtons survive a reconnect.
            foreach (var button in _productInfo.SupportedButtons)
            {
                _dialingFunctions[button] = await Relay.GetButtonDialFunctionAsync(button);
                _duringCallFunctions[button] = await Relay.GetButtonDuringCallFunctionAsync(button);
            }
        }
        #endregion

        #region properties

        /// <summary>
        /// Gets the null object instance of the <see cref="StreamerConfigurationModifier"/>.
        /// </summary>
        public static IStreamerConfigurationModifier NullInstance
        {
            // Every access returns the same shared object created by the static constructor.
            get { return NullInstanceBackingValue; }
        }

        #endregion
    }
}
