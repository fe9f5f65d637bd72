/*
 * Reads single configuration values from the streamer through the relay for a new configuration
 * modifier. Each getter returns the relay's task directly, without awaiting it, so the read starts
 * when the getter is called and its result arrives when the relay answers. The two per-button
 * getters pass the button through, so each button is read by its own call.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog;
using Norlebex.MobileApps.ProductCatalog.Streamer;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories.Single
{
    /// <summary>
    /// The reads of the streamer's current configuration that fill a new configuration modifier.
    /// </summary>
    public sealed partial class StreamerConfigurationModifierFactory
    {
        private Task<string> GetAlertTone(IStreamerProductInfo productInfo)
        {
            return _relay.GetPredefinedDialNumberAsync();
        }

        private Task<AlertMode> GetAlertMode(IStreamerProductInfo productInfo)
        {
            return _relay.GetAlertModeAsync();
        }

        private Task<VoiceAlertLevel> GetVoiceAlertLevel(IStreamerProductInfo productInfo)
        {
            return _relay.GetVoiceAlertLevelAsync();
        }

        private Task<VoiceAlertLanguage> GetVoiceAlertLanguage(IStreamerProductInfo productInfo)
        {
            return _relay.GetVoiceAlertLanguageAsync();
        }

        private Task<bool> GetIsCallerIdEnabled(IStreamerProductInfo productInfo)
        {
            return _relay.IsCallerIdEnabledAsync();
        }

        private Task<bool> GetIsPhoneNumberEnabled(IStreamerProductInfo productInfo)
        {
            return _relay.AreButtonsLockedAsync();
        }

        /// <summary>
        /// The button argument selects which streamer button's dial function the relay reads.
        /// </summary>
        private Task<DialingFunction> GetDialingFunction(IStreamerProductInfo productInfo, StreamerButton button)
        {
            return _relay.GetButtonDialFunctionAsync(button);
        }

        /// <summary>
        /// The button argument selects which streamer button's during-call function the relay
        /// reads.
        /// </summary>
        private Task<DuringCallFunction> GetDuringCallingFunction(IStreamerProductInfo productInfo, StreamerButton button)
        {
            return _relay.GetButtonDuringCallFunctionAsync(button);
        }
    }
}
