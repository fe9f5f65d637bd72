namespace Norlebex.MobileApps.ModelServices.Services
{
    using System;
    using Core.Audiological.Presentation.Services;
    using Core.Presentation.Commands;
    using Model.Streamer.Configuration;
    using ProductCatalog.Streamer;
    using UserInterface.Common;

    /// <summary>
    /// Service to get/set streamer configuration.
    /// </summary>
    public interface IStreamerConfigurationService : ISettingsService<IStreamerConfigurationSettings>
    {
        #region Properties

        /// <summary>
        /// Command to set caller id enabled.
        /// </summary>
        ICommand<bool> SetCallerIdEnabledCommand { get; }

        /// <summary>
        /// Command to set the alert mode.
        /// </summary>
        ICommand<AlertMode> SetAlertModeCommand { get; }

        /// <summary>
        /// Command to set the voice alert language.
        /// </summary>
        ICommand<VoiceAlertLanguage> SetVoiceAlertLanguageCommand { get; }

        /// <summary>
        /// Command to set the voice alert level.
        /// </summary>
        ICommand<VoiceAlertLevel> SetVoiceAlertLevelCommand { get; }

        /// <summary>
        /// Command to set the dialing function of a button.
        /// </summary>
        ICommand<StreamerButton, DialingFunction> SetDialingFunctionCommand { get; }

        /// <summary>
        /// Command to set the during call function of a button.
        /// </summary>
        ICommand<StreamerButton, DuringCallFunction> SetDuringCallFunctionCommand { get; }

        /// <summary>
        /// Command to set the speed dial number.
        /// </summary>
        ICommand<string> SetSpeedDialNumberCommand { get; }

        /// <summary>
        /// Command to enable lock.
        /// </summary>
        ICommand<bool> LockButtonsCommand { get; }

        /// <summary>
        /// Command to start pairing.
        /// </summary>
        ICommand StartPairingCommand { get; }

        #endregion

        #region Events

        /// <summary>
        /// Called when the request returned that the configuration cannot be changed.
        /// </summary>
        event EventHandler NotConfigurable;

        #endregion
    }
}
