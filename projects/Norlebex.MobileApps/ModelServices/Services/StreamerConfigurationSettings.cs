using System.Collections.Generic;
using System.Collections.ObjectModel;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ProductCatalog.Streamer;

// ReSharper disable once CheckNamespace
namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// StreamerConfigurationSettings
    /// </summary>
    public sealed class StreamerConfigurationSettings : ValidatableSettingsBase, IStreamerConfigurationSettings
    {
        /// <summary>
        /// All values keep their defaults and IsValid stays false until Update is called.
        /// </summary>
        private bool _callerIdEnabled;
        private AlertMode _alertMode;
        private VoiceAlertLanguage _voiceAlertLanguage;
        private VoiceAlertLevel _voiceAlertLevel;
        private ReadOnlyDictionary<StreamerButton, DialingFunction> _dialingFunctions;
        private ReadOnlyDictionary<StreamerButton, DuringCallFunction> _duringCallFunctions;
        private string _speedDialNumber;
        private bool _buttonsLocked;
        private bool _isConfigurable;

        /// <summary>
        /// Create an instance of the streamer configuration settings
        /// Default: isValid = false;
        /// </summary>
        public StreamerConfigurationSettings()
        {
            // Both maps start empty rather than null, so readers can enumerate them before the
            // first Update.
            _dialingFunctions = new ReadOnlyDictionary<StreamerButton, DialingFunction>(new Dictionary<StreamerButton, DialingFunction>());
            _duringCallFunctions = new ReadOnlyDictionary<StreamerButton, DuringCallFunction>(new Dictionary<StreamerButton, DuringCallFunction>());
        }

        /// <summary>
        /// Gets whether a caller id should be spoken when on incoming phone call and sounds should be heard for paging.
        /// </summary>
        public bool CallerIdEnabled
        {
            get
            {
                return _callerIdEnabled;
            }
        }

        /// <summary>
        /// Mode for alerting sound played on streamer in dialing 
        /// </summary>
        public AlertMode AlertMode
        {
            get { return _alertMode; }
        }

        /// <summary>
        /// Level for voice alert played on streamer
        /// </summary>
        public VoiceAlertLevel VoiceAlertLevel
        {
            get { return _voiceAlertLevel; }
        }

        /// <summary>
        /// Language for voice alert played on streamer
        /// </summary>
        public VoiceAlertLanguage VoiceAlertLanguage
        {
            get { return _voiceAlertLanguage; }
        }

        /// <summary>
        /// Dialing functions 
        /// </summary>
        public ReadOnlyDictionary<StreamerButton, DialingFunction> DialingFunctions
        {
            get { return _dialingFunctions; }
        }

        /// <summary>
        /// During call functions
        /// </summary>
        public ReadOnlyDictionary<StreamerButton, DuringCallFunction> DuringCallFunctions
        {
            get { return _duringCallFunctions; }
        }

        /// <summary>
        /// Speed dial number
        /// </summary>
        public string SpeedDialNumber
        {
            get { return _speedDialNumber; }
        }

        /// <summary>
        /// Buttons locked
        /// </summary>
        public bool ButtonsLocked
        {
            get { return _buttonsLocked; }
        }

        /// <summary>
        /// If streamer configuration can be set
        /// </summary>
        public bool IsConfigurable
        {
            get { return _isConfigurable; }
        }

        /// <summary>
        /// Update the configuration settings
        /// </summary>
        /// <param name="isValid">true if settings are valid</param>
        /// <param name="alertMode">alert mode played in dialing</param>
        /// <param name="alertLevel">alert level for voice alert</param>
        /// <param name="alertLanguage">alert language for voice alert</param>
        /// <param name="callerIdEnabled">true if caller id set</param>
        /// <param name="dialingFunctions">dialing functions</param>
        /// <param name="duringCallFunctions">during function</param>
        /// <param name="speedDialNumber">speed dial number</param>
        /// <param name="buttonsLocked">button locked</param>
        /// <returns>True if the settings were updated</returns>
        public bool Update(bool isValid, AlertMode alertMode, VoiceAlertLevel alertLevel, VoiceAlertLanguage alertLanguage, bool callerIdEnabled, Dictionary<StreamerButton, DialingFunction> dialingFunctions, Dictionary<StreamerButton, DuringCallFunction> duringCallFunctions, string speedDialNumber, bool buttonsLocked)
        {
            var isUpdated = false;

            // The non-short-circuit |= ensures every field is written and notified even after an
            // earlier one changed.
            isUpdated |= UpdateIsValid(isValid);
            isUpdated |= ChangeAndNotify(ref _callerIdEnabled, callerIdEnabled, "CallerIdEnabled");
            isUpdated |= ChangeAndNotify(ref _alertMode, alertMode, "AlertMode");
            isUpdated |= ChangeAndNotify(ref _voiceAlertLevel, alertLevel, "VoiceAlertLevel");
            isUpdated |= ChangeAndNotify(ref _voiceAlertLanguage, alertLanguage, "VoiceAlertLanguage");
            // A mutable dictionary is passed in and stored; change is judged on the reference, so
            // a new dictionary with equal content still counts as updated.
            isUpdated |= ChangeAndNotify(ref _dialingFunctions, dialingFunctions, "DialingFunctions");
            isUpdated |= ChangeAndNotify(ref _duringCallFunctions, duringCallFunctions, "DuringCallFunctions");
            // The speed dial number may be null here and is stored as given.
            isUpdated |= ChangeAndNotify(ref _speedDialNumber, speedDialNumber, "SpeedDialNumber");
            isUpdated |= ChangeAndNotify(ref _buttonsLocked, buttonsLocked, "ButtonsLocked");

            return isUpdated;
        }

        /// <summary>
        /// Update if configuration is supported
        /// </summary>
        /// <param name="isConfigurable">is streamer configurable</param>
        /// <returns>True if the settings were updated</returns>
        public bool UpdateIsConfigurable(bool isConfigurable)
        {
            // Kept apart from Update, so configurability changes neither validity nor the other
            // fields and is not reset by Update.
            return ChangeAndNotify(ref _isConfigurable, isConfigurable, "IsConfigurable");
        }
    }
}
