using System.Collections.Generic;
using System.Collections.ObjectModel;
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog.Streamer;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Streamer configuration settings implementation.
    /// </summary>
    public sealed class StreamerConfigurationSettings : ValidatableSettingsBase, IStreamerConfigurationSettings
    {

        // private attributes
        private bool _callerIdEnabled;
        private AlertMode _alertMode;
        private VoiceAlertLanguage _voiceAlertLanguage;
        private VoiceAlertLevel _voiceAlertLevel;

        // private fields
        private ReadOnlyDictionary<StreamerButton, DialingFunction> _dialingFunctions;
        private ReadOnlyDictionary<StreamerButton, DuringCallFunction> _duringCallFunctions;
        private string _speedDialNumber;
        private bool _buttonsLocked;
        private bool _isConfigurable;

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamerConfigurationSettings"/> class.
        /// </summary>
        public StreamerConfigurationSettings()
        {
            // Both button maps start empty rather than null, so DialingFunctions and
            // DuringCallFunctions can be read before the first Update without a null check.
            _dialingFunctions = new ReadOnlyDictionary<StreamerButton, DialingFunction>(new Dictionary<StreamerButton, DialingFunction>());
            _duringCallFunctions = new ReadOnlyDictionary<StreamerButton, DuringCallFunction>(new Dictionary<StreamerButton, DuringCallFunction>());
        }

        #region IStreamerConfigurationSettings implementation

        /// <inheritdoc/>
        public bool CallerIdEnabled
        {
            get
            {
                return _callerIdEnabled;
            }
        }

        /// <inheritdoc/>
        public AlertMode AlertMode
        {
            get
            {
                return _alertMode;
            }
        }

        /// <inheritdoc/>
        public VoiceAlertLevel VoiceAlertLevel
        {
            get
            {
                return _voiceAlertLevel;
            }
        }

        /// <inheritdoc/>
        public VoiceAlertLanguage VoiceAlertLanguage
        {
            get
            {
                return _voiceAlertLanguage;
            }
        }

        /// <inheritdoc/>
        public ReadOnlyDictionary<StreamerButton, DialingFunction> DialingFunctions
        {
            get
            {
                return _dialingFunctions;
            }
        }

        /// <inheritdoc/>
        public ReadOnlyDictionary<StreamerButton, DuringCallFunction> DuringCallFunctions
        {
            get
            {
                return _duringCallFunctions;
            }
        }

        /// <inheritdoc/>
        public string SpeedDialNumber
        {
            get
            {
                return _speedDialNumber;
            }
        }

        /// <inheritdoc/>
        public bool ButtonsLocked
        {
            get
            {
                return _buttonsLocked;
            }
        }

        /// <inheritdoc/>
        public bool IsConfigurable
        {
            get
            {
                return _isConfigurable;
            }
        }

        #endregion // IStreamerConfigurationSettings implementation

        #region Methods

        /// <summary>
        /// Update settings
        /// </summary>
        /// <param name="isValid">Value, indicating whether settings is valid.</param>
        /// <param name="alertMode">Alert mode setting.</param>
        /// <param name="alertLevel">Alert level setting.</param>
        /// <param name="alertLanguage">Alert language setting.</param>
        /// <param name="callerIdEnabled">Determines, whether Caller Id is enabled.</param>
        /// <param name="dialingFunctions">Functions bound to buttons while not in a Phone Call.</param>
        /// <param name="duringCallFunctions">Functions bound to buttons while in a Phone Call.</param>
        /// <param name="speedDialNumber">Speed dial number.</param>
        /// <param name="buttonsLocked">Determines, whether buttons are locked.</param>
        /// <returns>Value indicating whether any setting changed.</returns>
        public bool Update(bool isValid, AlertMode alertMode, VoiceAlertLevel alertLevel, VoiceAlertLanguage alertLanguage,
            bool callerIdEnabled, Dictionary<StreamerButton, DialingFunction> dialingFunctions, Dictionary<StreamerButton, DuringCallFunction> duringCallFunctions, string speedDialNumber, bool buttonsLocked)
        {
            // Each step uses the non-short-circuiting |= so every setting is compared and
            // notified, even after an earlier one has already reported a change.
            bool settingsRaisedChange = false;

            // Validity is updated first, so its notification is raised before the notifications
            // for the individual values.
            settingsRaisedChange |= UpdateIsValid(isValid);
            settingsRaisedChange |= ChangeAndNotify(ref _callerIdEnabled, callerIdEnabled, "CallerIdEnabled");
            settingsRaisedChange |= ChangeAndNotify(ref _alertMode, alertMode, "AlertMode");
            settingsRaisedChange |= ChangeAndNotify(ref _voiceAlertLevel, alertLevel, "VoiceAlertLevel");
            settingsRaisedChange |= ChangeAndNotify(ref _voiceAlertLanguage, alertLanguage, "VoiceAlertLanguage");
            // The new dictionary replaces the current read-only wrapper, so a caller passing the
            // same contents in a new instance may still raise a change notification.
            settingsRaisedChange |= ChangeAndNotify(ref _dialingFunctions, dialingFunctions, "DialingFunctions");
            settingsRaisedChange |= ChangeAndNotify(ref _duringCallFunctions, duringCallFunctions, "DuringCallFunctions");
            // Speed dial number may be passed as null; it is stored and compared as given, with no
            // check here.
            settingsRaisedChange |= ChangeAndNotify(ref _speedDialNumber, speedDialNumber, "SpeedDialNumber");
            settingsRaisedChange |= ChangeAndNotify(ref _buttonsLocked, buttonsLocked, "ButtonsLocked");

            return settingsRaisedChange;
        }

        /// <summary>
        /// Updates IsConfigurable state.
        /// </summary>
        /// <param name="isConfigurable">Value indicating whether Streamer is configurable.</param>
        /// <returns>Value indicating whether IsConfigurable state changed.</returns>
        public bool UpdateIsConfigurable(bool isConfigurable)
        {
            // IsConfigurable is kept outside Update, so refreshing the other settings never alters
            // it and it raises its own notification.
            return ChangeAndNotify(ref _isConfigurable, isConfigurable, "IsConfigurable");
        }

        #endregion // Methods
    }
}
