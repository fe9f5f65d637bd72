/*
 * Simulates a streamer accessory's configuration entirely in memory. The constructor seeds every
 * setting from the first accessory configuration profile of the demo data provider. After that,
 * each setter overwrites its field and each getter returns it. Both setters and getters log the
 * call and return an already completed task, so every call finishes synchronously, and none of the
 * methods shown use the device connection. No value is persisted: a new instance starts again from
 * the demo profile.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Demo.Relay.Streamer
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using CommunicationProvider.Connectivity;
    using CommunicationProvider.Relay.Streamer;
    using Data;
    using Data.Descriptions.Communication;
    using Model.Streamer.Configuration;
    using ProductCatalog.Streamer;
    using Utility;

    /// <summary>
    ///     Demo communication provider <see cref="IStreamerConfigurationRelay" />.
    /// </summary>
    public sealed class StreamerConfigurationRelay : RelayBase, IStreamerConfigurationRelay
    {
        #region Fields

        /// <summary>
        /// Read only during construction, to pick the profile that seeds the fields.
        /// </summary>
        readonly IDemoDataProvider _dataProvider;
        /// <summary>
        /// Keyed by button, so each button holds at most one function. The empty initial
        /// dictionaries are replaced wholesale by UpdateState during construction.
        /// </summary>
        Dictionary<StreamerButton, DuringCallFunction> _duringCallFunctionMap = new Dictionary<StreamerButton, DuringCallFunction>();
        Dictionary<StreamerButton, DialingFunction> _dialingFunctionMap = new Dictionary<StreamerButton, DialingFunction>();
        bool _isCallerIdEnabled;
        bool _areButtonsLocked;
        /// <summary>
        /// The first profile from the data provider, whose description supplied the initial values.
        /// </summary>
        IAccessoryConfigurationProfile _currentAccessoryConfigurationProfile;
        VoiceAlertLanguage _voiceAlertLanguage;
        VoiceAlertLevel _voiceAlertLevel;
        AlertMode _alertMode;
        /// <summary>
        /// Stored exactly as it comes from the description or from SetPredefinedDialNumberAsync, so
        /// null or empty values are kept as they are.
        /// </summary>
        string _predefinedNumber;

        #endregion

        #region Constructors and Destructors

        /// <see cref="StreamerConfigurationRelay" />
        public StreamerConfigurationRelay(IDemoDataProvider dataProvider, IDeviceConnection deviceConnection)
            : base(deviceConnection)
        {
            // Must be assigned before the next call, because that call reads the profiles through
            // this field.
            _dataProvider = Core.Guard.ArgumentNotNull(dataProvider, nameof(dataProvider));

            // Seeding here means a bad demo data set fails when the relay is constructed, not on
            // the first getter call.
            UpdateAccessoryConfigurationProfile();
        }

        #endregion

        #region IStreamerConfigurationRelay

        /// <inheritdoc />
        public Task<bool> IsConfigurableAsync()
        {
            this.LogDemoAction(nameof(IsConfigurableAsync));
            // Reports true as a constant; the description's IsConfigurable value is not consulted.
            return CompletedTaskFactory.CreateCompletedTask(true);
        }

        /// <inheritdoc />
        public Task SaveConfigurationAsync()
        {
            // Only logs; the current values stay in the fields and are not written anywhere.
            this.LogDemoAction(nameof(SaveConfigurationAsync));
            return CompletedTaskFactory.CreateCompletedTask();
        }

        /// <inheritdoc />
        public Task StartPairingModeAsync()
        {
            // Logs the request and changes no state.
            this.LogDemoAction(nameof(StartPairingModeAsync));
            return CompletedTaskFactory.CreateCompletedTask();
        }

        /// <inheritdoc />
        public Task SetPredefinedDialNumberAsync(string number)
        {
            this.LogDemoAction(nameof(SetPredefinedDialNumberAsync));
            // Stored without validation. GetPredefinedDialNumberAsync returns exactly this value,
            // including null.
            _predefinedNumber = number;
            return CompletedTaskFactory.CreateCompletedTask();
        }

        /// <inheritdoc />
        public Task<string> GetPredefinedDialNumberAsync()
        {
            this.LogDemoAction(nameof(GetPredefinedDialNumberAsync));
            return CompletedTaskFactory.CreateCompletedTask(_predefinedNumber);
        }

        /// <inheritdoc />
        public Task SetAlertModeAsync(AlertMode alertMode)
        {
            this.LogDemoAction(nameof(SetAlertModeAsync));
            _alertMode = alertMode;
            return CompletedTaskFactory.CreateCompletedTask();
        }

        /// <inheritdoc />
        public Task<AlertMode> GetAlertModeAsync()
        {
            this.LogDemoAction(nameof(GetAlertModeAsync));
            return CompletedTaskFactory.CreateCompletedTask(_alertMode);
        }

        /// <inheritdoc />
        public Task SetVoiceAlertLevelAsync(VoiceAlertLevel alertLevel)
        {
            this.LogDemoAction(nameof(SetVoiceAlertLevelAsync));
            _voiceAlertLevel = alertLevel;
            return CompletedTaskFactory.CreateCompletedTask();
        }

        /// <inheritdoc />
        public Task<VoiceAlertLevel> GetVoiceAlertLevelAsync()
        {
            this.LogDemoAction(nameof(GetVoiceAlertLevelAsync));
            return CompletedTaskFactory.CreateCompletedTask(_voiceAlertLevel);
        }

        /// <inheritdoc />
        public Task SetVoiceAlertLanguageAsync(VoiceAlertLanguage language)
        {
            this.LogDemoAction(nameof(SetVoiceAlertLanguageAsync));
            _voiceAlertLanguage = language;
            return CompletedTaskFactory.CreateCompletedTask();
        }

        /// <inheritdoc />
        public Task<VoiceAlertLanguage> GetVoiceAlertLanguageAsync()
        {
            this.LogDemoAction(nameof(GetVoiceAlertLanguageAsync));
            return CompletedTaskFactory.CreateCompletedTask(_voiceAlertLanguage);
        }

        /// <inheritdoc />
        public Task EnableCallerIdAsync(bool enable)
        {
            this.LogDemoAction(nameof(EnableCallerIdAsync));
            _isCallerIdEnabled = enable;
            return CompletedTaskFactory.CreateCompletedTask();
        }

        /// <inheritdoc />
        public Task<bool> IsCallerIdEnabledAsync()
        {
            this.LogDemoAction(nameof(IsCallerIdEnabledAsync));
            return CompletedTaskFactory.CreateCompletedTask(_isCallerIdEnabled);
        }

        /// <inheritdoc />
        public Task LockButtonsAsync(bool lockButtons)
        {
            this.LogDemoAction(nameof(LockButtonsAsync));
            // Only updates the flag that AreButtonsLockedAsync returns.
            _areButtonsLocked = lockButtons;
            return CompletedTaskFactory.CreateCompletedTask();
        }

        /// <inheritdoc />
        public Task SetButtonDialFunctionAsync(DialingFunction function, StreamerButton button)
        {
            this.LogDemoAction(nameof(SetButtonDialFunctionAsync));
            // The indexer adds the button or replaces its entry, so setting the same button twice
            // keeps the last function. Buttons not present in the demo data can be added this way.
            _dialingFunctionMap[button] = function;
            return CompletedTaskFactory.CreateCompletedTask();
        }

        /// <inheritdoc />
        public Task<DialingFunction> GetButtonDialFunctionAsync(StreamerButton button)
        {
            this.LogDemoAction(nameof(GetButtonDialFunctionAsync));
            // A button that was never set and was not in the demo profile yields
            // default(DialingFunction) rather than an exception.
            var dialFunction = default(DialingFunction);
            if (_dialingFunctionMap.ContainsKey(button))
            {
                dialFunction = _dialingFunctionMap[button];
            }

            return CompletedTaskFactory.CreateCompletedTask(dialFunction);
        }

        /// <inheritdoc />
        public Task SetButtonDuringCallFunctionAsync(DuringCallFunction function, StreamerButton button)
        {
            this.LogDemoAction(nameof(SetButtonDuringCallFunctionAsync));
            _duringCallFunctionMap[button] = function;
            return CompletedTaskFactory.CreateCompletedTask();
        }

        /// <inheritdoc />
        public Task<DuringCallFunction> GetButtonDuringCallFunctionAsync(StreamerButton button)
        {
            this.LogDemoAction(nameof(GetButtonDuringCallFunctionAsync));
            // Same lookup as for dialing functions: an unmapped button returns
            // default(DuringCallFunction).
            var dialFunction = default(DuringCallFunction);
            if (_duringCallFunctionMap.ContainsKey(button))
            {
                dialFunction = _duringCallFunctionMap[button];
            }

            return CompletedTaskFactory.CreateCompletedTask(dialFunction);
        }

        /// <inheritdoc />
        public Task<bool> AreButtonsLockedAsync()
        {
            this.LogDemoAction(nameof(AreButtonsLockedAsync));
            return CompletedTaskFactory.CreateCompletedTask(_areButtonsLocked);
        }

        /// <inheritdoc />
        public event System.EventHandler KeyLockStatusChanged;

        #endregion

        #region Private Behaviour

        /// <summary>
        /// Guards the First() call in UpdateAccessoryConfigurationProfile, turning an empty profile
        /// sequence into a descriptive InvalidOperationException instead of the generic one from
        /// First().
        /// </summary>
        void EnsureAccessoryConfigurationDescriptionExists()
        {
            if (!_dataProvider.AccessoryConfigurationProfiles.Any())
            {
                throw new System.InvalidOperationException("Expecting at least one accessory configuration with demo data.");
            }
        }

        void UpdateAccessoryConfigurationProfile()
        {
            EnsureAccessoryConfigurationDescriptionExists();

            // Only the first profile is used; any further profiles the provider holds are ignored
            // by this relay.
            _currentAccessoryConfigurationProfile = _dataProvider.AccessoryConfigurationProfiles.First();
            UpdateState(_currentAccessoryConfigurationProfile.AccessoryConfigurationDescription);
        }

        /// <summary>
        /// Copies every value from the description into the fields, so later setters change the
        /// relay's own copy and never the description.
        /// </summary>
        void UpdateState(IAccessoryConfigurationDescription description)
        {
            _isCallerIdEnabled = description.IsCallerIdEnabled;
            _areButtonsLocked = description.AreButtonsLocked;
            _voiceAlertLanguage = description.VoiceAlertLanguage;
            _voiceAlertLevel = description.VoiceAlertLevel;
            _voiceAlertLevel = description.VoiceAlertLevel;
            _alertMode = description.AlertMode;
            _predefinedNumber = description.PredefinedDialNumber;
            // ToDictionary builds new maps from the description's lists. For example, entries for
            // two different buttons give a two-key map, while two entries for the same button
            // throw ArgumentException and abort construction.
            _dialingFunctionMap = description.DialingFunctions.ToDictionary(i => i.StreamerButton, i => i.DialingFunction);
            _duringCallFunctionMap = description.DuringCallFunctions.ToDictionary(i => i.StreamerButton, i => i.DuringCallFunction);
        }

        #endregion
    }
}
