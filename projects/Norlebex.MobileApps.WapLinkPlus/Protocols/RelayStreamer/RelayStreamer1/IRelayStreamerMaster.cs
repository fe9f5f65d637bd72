namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1
{
    using System.Threading.Tasks;
    using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Common;
    using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;
    using Norlebex.Wap.Papi.Protocols.Common;

    /// <summary>
    /// Interface to the master side of RelayStreamer protocol - version 1.
    /// </summary>
    public interface IRelayStreamerMaster : IMasterProtocol, IRelayStreamerMasterCallbacksExtension1, IProtocolCtrlCallbacks
    {
        /// <summary>
        /// Asks streamer whether neckloop is plugged into the streamer.
        /// </summary>
        /// <returns>Task for this command. True if neckloop is plugged in; otherwise false.</returns>
        Task<bool> IsNeckloopPluggedAsync();

        /// <summary>
        /// Asks if RC functionality is enabled.
        /// </summary>
        /// <returns>Task for this command. True if RC functionality is enabled; otherwise false.</returns>
        Task<bool> IsRcFunctionEnabledAsync();

        /// <summary>
        /// Gets all three fitting blobs that the streamer saved from the hi(s).
        /// </summary>
        /// <returns>Task for this command. Array of three fitting blobs.</returns>
        Task<byte[]> GetFittingBlobInfoAsync();

        /// <summary>
        /// Gets fitting blob from the streamer.
        /// </summary>
        /// <returns>Task for this command. Fitting blob array.</returns>
        Task<byte[]> GetFittingBlobAsync();

        /// <summary>
        /// Request streamer to start a pairing mode where streamer will be able to pair to new hi(s).
        /// </summary>
        /// <returns>Task for this command.</returns>
        Task StartPairingModeAsync();

        /// <summary>
        /// Inquire over streamer whether pairing is active or not.
        /// </summary>
        /// <returns>Task for this command. True if pairing mode is active; otherwise false.</returns>
        Task<bool> IsInPairingModeAsync();

        /// <summary>
        /// Asks if streamer is configurable.
        /// </summary>
        /// <returns>Task for this command. True if streamer is configurable; otherwise false.</returns>
        Task<bool> IsConfigurableAsync();

        /// <summary>
        /// Sets phone number for action with speed dial button.
        /// </summary>
        /// <param name="number">Speed dial number.</param>
        /// <returns>Task for this command.</returns>
        Task SetSpeedDialNumberAsync(string number);

        /// <summary>
        /// Gets phone number for action with speed dial button.
        /// </summary>
        /// <returns>Task for this command. Speed dial number.</returns>
        Task<string> GetSpeedDialNumberAsync();

        /// <summary>
        /// Sets alert mode on streamer.
        /// </summary>
        /// <param name="alertMode">Alert mode to be set.</param>
        /// <returns>Task for this command.</returns>
        Task SetAlertModeAsync(AlertMode alertMode);

        /// <summary>
        /// Gets alert mode set on streamer.
        /// </summary>
        /// <returns>Task for this command. Alert mode.</returns>
        Task<AlertMode> GetAlertModeAsync();

        /// <summary>
        /// Sets voice alert level on streamer.
        /// </summary>
        /// <param name="alertLevel">Voice alert level to be set.</param>
        /// <returns>Task for this command.</returns>
        Task SetVoiceAlertLevelAsync(VoiceAlertLevel alertLevel);

        /// <summary>
        /// Gets voice alert level set on streamer.
        /// </summary>
        /// <returns>Task for this command. Voice alert level.</returns>
        Task<VoiceAlertLevel> GetVoiceAlertLevelAsync();

        /// <summary>
        /// Sets voice alert language on streamer.
        /// </summary>
        /// <param name="language">Voice alert language to be set.</param>
        /// <returns>Task for this command.</returns>
        Task SetVoiceAlertLanguageAsync(VoiceAlertLanguage language);

        /// <summary>
        /// Gets voice alert language set on streamer.
        /// </summary>
        /// <returns>Task for this command. Voice alert language.</returns>
        Task<VoiceAlertLanguage> GetVoiceAlertLanguageAsync();

        /// <summary>
        /// Enable caller ID on streamer.
        /// </summary>
        /// <param name="enable">If set to <c>true</c> [enable].</param>
        /// <returns>Task for this command.</returns>
        Task EnableCallerIdAsync(bool enable);

        /// <summary>
        /// Gets if caller ID is enabled in streamer.
        /// </summary>
        /// <returns>Task for this command. True if caller ID is enabled; otherwise false.</returns>
        Task<bool> IsCallerIdEnabledAsync();

        /// <summary>
        /// Assigns dial function to specified button.
        /// </summary>
        /// <param name="function">New function.</param>
        /// <param name="button">Button to be changed.</param>
        /// <returns>Task for this command.</returns>
        Task AssignDialFunctionToButtonAsync(DialingFunction function, StreamerButton button);

        /// <summary>
        /// Gets current dial function assigned to specified button.
        /// </summary>
        /// <param name="button">Button for which the function is asked.</param>
        /// <returns>Task for this command. Requested dialing function.</returns>
        Task<DialingFunction> GetDialFunctionForButtonAsync(StreamerButton button);

        /// <summary>
        /// Assigns during call function to specified button.
        /// </summary>
        /// <param name="function">New function.</param>
        /// <param name="button">Button to be changed.</param>
        /// <returns>Task for this command.</returns>
        Task AssignDuringCallFunctionToButtonAsync(DuringCallFunction function, StreamerButton button);

        /// <summary>
        /// Gets current during call function assigned to specified button.
        /// </summary>
        /// <param name="button">Button for which the function is asked.</param>
        /// <returns>Task for this command. Requested during call function.</returns>
        Task<DuringCallFunction> GetDuringCallFunctionForButtonAsync(StreamerButton button);

        /// <summary>
        /// Requests streamer to save all set configuration items to non-volatile memory.
        /// </summary>
        /// <returns>Task for this command.</returns>
        Task SaveConfigAsync();

        /// <summary>
        /// Asks if remote control keys on streamer are locked.
        /// </summary>
        /// <returns>Task for this command. True if keys are locked; otherwise false.</returns>
        Task<bool> AreKeysLockedAsync();

        /// <summary>
        /// Changes the state of remote control keys on streamer.
        /// </summary>
        /// <param name="lockKeys">True if keys need to be locked, otherwise false.</param>
        /// <returns>Task for this command.</returns>
        Task LockKeysAsync(bool lockKeys);
    }
}
