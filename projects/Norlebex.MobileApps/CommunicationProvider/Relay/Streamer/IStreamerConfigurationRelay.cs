/*
 * Relay for reading and writing streamer settings. These cover a predefined dial number, alert
 * mode, voice alert level and language, caller ID, button lock, and per-button dialing and
 * during-call functions. Each of these settings has a getter paired with its setter, and button
 * functions are keyed by StreamerButton. The relay also offers IsConfigurableAsync,
 * SaveConfigurationAsync and StartPairingModeAsync.
 */
using System;
using System.Threading.Tasks;

using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog.Streamer;

using VoiceAlertLanguage = Norlebex.MobileApps.Model.Streamer.Configuration.VoiceAlertLanguage;


namespace Norlebex.MobileApps.CommunicationProvider.Relay.Streamer
{
    public interface IStreamerConfigurationRelay : IRelay
    {
        //------------------------------------------------------------------------------------------------
        //  Events
        //------------------------------------------------------------------------------------------------
        #region Events

        event EventHandler KeyLockStatusChanged;
        #endregion

        #region Methods

        Task<bool> IsConfigurableAsync();


        Task SaveConfigurationAsync();


        Task StartPairingModeAsync();


        Task SetPredefinedDialNumberAsync(string number);


        Task<string> GetPredefinedDialNumberAsync();


        Task SetAlertModeAsync(AlertMode alertMode);


        Task<AlertMode> GetAlertModeAsync();


        Task SetVoiceAlertLevelAsync(VoiceAlertLevel alertLevel);


        Task<VoiceAlertLevel> GetVoiceAlertLevelAsync();


        Task SetVoiceAlertLanguageAsync(VoiceAlertLanguage language);


        Task<VoiceAlertLanguage> GetVoiceAlertLanguageAsync();


        Task EnableCallerIdAsync(bool enable);


        Task<bool> IsCallerIdEnabledAsync();


        /// <summary>
        /// True locks the buttons and false unlocks them; AreButtonsLockedAsync reads the state
        /// back, and KeyLockStatusChanged is the matching event.
        /// </summary>
        Task LockButtonsAsync(bool lockButtons);


        /// <summary>
        /// Each button has its own dialing function and its own during-call function, which are set
        /// and read separately.
        /// </summary>
        Task SetButtonDialFunctionAsync(DialingFunction function, StreamerButton button);


        Task<DialingFunction> GetButtonDialFunctionAsync(StreamerButton button);


        Task SetButtonDuringCallFunctionAsync(DuringCallFunction function, StreamerButton button);


        Task<DuringCallFunction> GetButtonDuringCallFunctionAsync(StreamerButton button);


        Task<bool> AreButtonsLockedAsync();
        #endregion
    }
}
