using System;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog.Streamer;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary> Interface for the streamer configuration service.</summary>
    public interface IStreamerConfigurationService : ISettingsService<IStreamerConfigurationSettings>
    {
        /// <summary>
        /// The command to set whether the caller id is enabled.
        /// </summary>
        ICommand<bool> SetCallerIdEnabledCommand { get; }

        /// <summary>
        /// The command to set the alert mode to on hold periodical beep or slow flashing.
        /// </summary>
        ICommand<AlertMode> SetAlertModeCommand { get; }

        /// <summary>
        /// The command to set the volume of the voice alert.
        /// </summary>
        ICommand<VoiceAlertLevel> SetVoiceAlertLevelCommand { get; }

        /// <summary>
        /// The command to set the language for the voice prompts.
        /// </summary>
        ICommand<VoiceAlertLanguage> SetVoiceAlertLanguageCommand { get; }

        /// <summary>
        /// The command to set a new function for dialling for the specified streamer button.
        /// </summary>
        ICommand<StreamerButton, DialingFunction> SetDialingFunctionCommand { get; }

        /// <summary>
        /// The command to set a new function while in a call for the specified streamer button.
        /// </summary>
        ICommand<StreamerButton, DuringCallFunction> SetDuringCallFunctionCommand { get; }

        /// <summary>
        /// The command to set the number of the remote for speed dialing.
        /// </summary>
        ICommand<string> SetSpeedDialNumberCommand { get; }

        /// <summary>
        /// The command to enable/disable the physical lock of the buttons.
        /// </summary>
        ICommand<bool> LockButtonsCommand { get; }

        /// <summary>
        /// The command to start the entering of the pairing mode of the streamer.
        /// </summary>
        ICommand StartPairingCommand { get; }

        /// <summary>
        /// Triggered when the remote configuration is not a configurable.
        /// </summary>
        event EventHandler NotConfigurable;
    }
}
