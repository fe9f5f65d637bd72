using System.Threading.Tasks;

using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2
{
    /// <summary>
    /// Specifies the functions of the streamer.
    /// </summary>
    public interface IRelayStreamerMaster2 :
        IMasterProtocol,
        IRelayStreamerMasterCallbacksExtension1,
        IRelayStreamerMaster2Callbacks
    {
        /// <summary>
        /// Returns the neck loop availability status.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains <c>true</c> if the neck loop is available ; otherwise, <c>false</c>.</returns>
        Task<bool> IsNeckloopPluggedAsync();

        /// <summary>
        /// Gets a flag indicating if the REM CTRL function is enabled or not.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains <c>true</c> if the REM CTRL function is enabled; otherwise, <c>false</c>.</returns>
        Task<bool> IsRcFunctionEnabledAsync();

        /// <summary>
        /// Gets the fitting blob information.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains the fitting blob information as byte array on success.</returns>
        Task<byte[]> GetFittingBlobInfoAsync();

        /// <summary>
        /// Gets the fitting blob as a byte array.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains the fitting blob as a byte array on success.</returns>
        Task<byte[]> GetFittingBlobAsync();

        /// <summary>
        /// Starts the pairing mode.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that represents the asynchronous start operation.</returns>
        Task StartPairingModeAsync();

        /// <summary>
        /// Determines whether the streamer is in pairing mode.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains <c>true</c> if the streamer is in pairing mode; otherwise, <c>false</c>.</returns>
        Task<bool> IsInPairingModeAsync();

        /// <summary>
        /// Determines whether the streamer is configurable.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains <c>true</c> if the streamer is configurable; otherwise, <c>false</c>.</returns>
        Task<bool> IsConfigurableAsync();

        /// <summary>
        /// Sets the speed dial number.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <returns>Returns a <see cref="Task"/> that represents the asynchronous set operation.</returns>
        Task SetSpeedDialNumberAsync(string number);

        /// <summary>
        /// Gets the speed dial number.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains the speed dial number on success.</returns>
        Task<string> GetSpeedDialNumberAsync();

        /// <summary>
        /// Sets the alert mode.
        /// </summary>
        /// <param name="alertMode">The alert mode.</param>
        /// <returns>Returns a <see cref="Task"/> that represents the asynchronous set operation.</returns>
        Task SetAlertModeAsync(AlertMode alertMode);

        /// <summary>
        /// Gets the alert mode.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains the alert mode on success.</returns>
        Task<AlertMode> GetAlertModeAsync();

        /// <summary>
        /// Sets the voice alert level.
        /// </summary>
        /// <param name="alertLevel">The alert level.</param>
        /// <returns>Returns a <see cref="Task"/> that represents the asynchronous set operation.</returns>
        Task SetVoiceAlertLevelAsync(VoiceAlertLevel alertLevel);

        /// <summary>
        /// Gets the voice alert level.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains the voice alert level on success.</returns>
        Task<VoiceAlertLevel> GetVoiceAlertLevelAsync();

        /// <summary>
        /// Sets the voice alert language.
        /// </summary>
        /// <param name="language">The language.</param>
        /// <returns>Returns a <see cref="Task"/> that represents the asynchronous set operation.</returns>
        Task SetVoiceAlertLanguageAsync(VoiceAlertLanguage language);

        /// <summary>
        /// Gets the voice alert language.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains the voice alert language on success.</returns>
        Task<VoiceAlertLanguage> GetVoiceAlertLanguageAsync();

        /// <summary>
        /// Enables the caller id.
        /// </summary>
        /// <param name="enable"><c>true</c> to enable the caller id; otherwise, <c>false</c>.</param>
        /// <returns>Returns a <see cref="Task"/> that represents the asynchronous enable operation.</returns>
        Task EnableCallerIdAsync(bool enable);

        /// <summary>
        /// Determines whether the caller id is enabled.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains <c>true</c> if the caller id is enabled; otherwise, <c>false</c> on success.</returns>
        Task<bool> IsCallerIdEnabledAsync();

        /// <summary>
        /// Assigns the dial function to button.
        /// </summary>
        /// <param name="function">The dialing function.</param>
        /// <param name="button">The streamer button.</param>
        /// <returns>Returns a <see cref="Task"/> that represents the asynchronous assign operation.</returns>
        Task AssignDialFunctionToButtonAsync(DialingFunction function, StreamerButton button);

        /// <summary>
        /// Gets the dialing function for the specified streamer button.
        /// </summary>
        /// <param name="button">The button.</param>
        /// <returns>Returns a <see cref="Task"/> that contains the dialing function on success.</returns>
        Task<DialingFunction> GetDialFunctionForButtonAsync(StreamerButton button);

        /// <summary>
        /// Assigns the during call function to button.
        /// </summary>
        /// <param name="function">The during call function.</param>
        /// <param name="button">The streamer button.</param>
        /// <returns>Returns a <see cref="Task"/> that represents the asynchronous assign operation.</returns>
        Task AssignDuringCallFunctionToButtonAsync(DuringCallFunction function, StreamerButton button);

        /// <summary>
        /// Gets the during call function for the specified streamer button.
        /// </summary>
        /// <param name="button">The button.</param>
        /// <returns>Returns a <see cref="Task"/> that contains the during call function on success.</returns>
        Task<DuringCallFunction> GetDuringCallFunctionForButtonAsync(StreamerButton button);

        /// <summary>
        /// Saves the configuration.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that represents the asynchronous save operation.</returns>
        Task SaveConfigAsync();

        /// <summary>
        /// Determines of the streamer keys are locked.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains <c>true</c> if the keys are locked; otherwise, <c>false</c> on success.</returns>
        Task<bool> AreKeysLockedAsync();

        /// <summary>
        /// Locks the streamer keys.
        /// </summary>
        /// <param name="lockKeys">if set to <c>true</c> to lock the keys; otherwise, <c>false</c>.</param>
        /// <returns>Returns a <see cref="Task"/> that represents the asynchronous lock operation.</returns>
        Task LockKeysAsync(bool lockKeys);

        /// <summary>
        /// Gets the battery status.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains the battery status on success.</returns>
        Task<BatteryStatus> GetBatteryStatusAsync();
    }
}
