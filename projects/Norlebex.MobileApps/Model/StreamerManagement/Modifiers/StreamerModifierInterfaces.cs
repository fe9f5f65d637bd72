/*
 * Declares the streamer modifier contracts, all derived from the common IStreamerModifier marker.
 * The battery contract reports state and level. The connectivity contract asks whether the
 * streamer can connect through CanStreamerConnectToHisAsync and sends a beep to a chosen side. The
 * configuration contract pairs each setting with a synchronous read and an awaitable write.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.Streamer;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog.Streamer;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers
{
    /// <summary>
    /// A modifier that belongs to the streamer.
    /// </summary>
    public interface IStreamerModifier : IModifier
    {
    }

    public interface IStreamerBatteryStatusModifier : IStreamerModifier
    {
        bool HasBatteryStatus { get; }

        BatteryState BatteryState { get; }

        int BatteryLevel { get; }
    }

    public interface IStreamerConnectivityModifier : IStreamerModifier
    {
        Task<StreamerConnectabilityState> CanStreamerConnectToHisAsync();

        /// <summary>
        /// The ActionSide argument picks the side that gets the beep.
        /// </summary>
        Task SendBeepAsync(ActionSide side);
    }

    /// <summary>
    /// Values are read from properties or per-button getters without awaiting, while every change,
    /// pairing mode and saving go through awaitable methods.
    /// </summary>
    public interface IStreamerConfigurationModifier : IStreamerModifier
    {
        Task<StreamerConfigurabilityState> GetStreamerConfigurabilityStateAsync();

        string SpeedDialNumber { get; }

        Task SetSpeedDialNumberAsync(string number);

        AlertMode AlertMode { get; }

        Task SetAlertModeAsync(AlertMode mode);

        VoiceAlertLevel VoiceAlertLevel { get; }

        Task SetVoiceAlertLevelAsync(VoiceAlertLevel level);

        VoiceAlertLanguage VoiceAlertLanguage { get; }

        Task SetVoiceAlertLanguageAsync(VoiceAlertLanguage language);

        /// <summary>
        /// Button settings are read per StreamerButton, so each button can hold its own function.
        /// </summary>
        DialingFunction GetDialingFunction(StreamerButton button);

        Task SetDialingFunctionAsync(DialingFunction function, StreamerButton button);

        DuringCallFunction GetDuringCallFunction(StreamerButton button);

        Task SetDuringCallFunctionAsync(DuringCallFunction function, StreamerButton button);

        bool IsCallerIdEnabled { get; }

        Task SetCallerIdEnabledAsync(bool enable);

        Task StartPairingModeAsync();

        bool AreButtonsLocked { get; }

        Task LockButtonsAsync(bool lockButtons);

        Task SaveConfigurationAsync();
    }
}
