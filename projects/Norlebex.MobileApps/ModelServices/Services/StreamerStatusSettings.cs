using Norlebex.MobileApps.Model.Streamer;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ProductCatalog;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Provides information about a streamer device. The settings are used by the user interface to visualize the streamer device state
    /// and receive user input to adjust the streamer device. The user input is translated by the model to modifications on the
    /// streamer device. 
    /// As the wireless connection to the streamer may be subject to temporary interrupts, the settings will be invalidated, if the programming
    /// device no longer receives messages from the streamer device. Clients should listen to the SettingsUpdated event to receive notifications,
    /// if an update (or invalidation) is due. 
    /// </summary>
    public sealed class StreamerStatusSettings : ValidatableSettingsBase, IStreamerStatusSettings
    {
        private IStreamerProductInfo _productInfo;
        /// <summary>
        /// Streaming is treated as enabled until a disabled notification arrives.
        /// </summary>
        private bool _isStreamingEnabled = true;
        private bool _hasBatteryStatus;
        private BatteryState _batteryState;
        private int _batteryLevel;

        /// <summary>
        /// Gets information about the streamer device.
        /// </summary>
        public IStreamerProductInfo ProductInfo
        {
            get { return _productInfo; }
        }

        /// <summary>
        /// Indicates whether streaming from the streamer device is enabled or not. 
        /// </summary>
        public bool IsStreamingEnabled
        {
            get { return _isStreamingEnabled; }
        }

        /// <summary>
        /// Indicates whether the streamer has battery status
        /// </summary>
        public bool HasBatteryStatus
        {
            get { return _hasBatteryStatus; }
        }

        /// <summary>
        /// Gets the current state of the battery.
        /// </summary>
        public BatteryState BatteryState
        {
            get { return _batteryState; }
        }

        /// <summary>
        /// Gets the current battery level.
        /// </summary>
        public int BatteryLevel
        {
            get { return _batteryLevel; }
        }

        /// <summary>
        /// Updates the settings.
        /// </summary>
        /// <param name="isValid">Indicates whether the settings are valid or not.</param>
        /// <param name="productInfo">Product information describing the streamer.</param>
        /// <param name="hasBatteryStatus">Indicates whether the streamer has battery status.</param>
        /// <param name="batteryState">Indicates the current state of the battery.</param>
        /// <param name="batteryLevel">Indicates the current battery level in percent.</param>
        /// <returns>Indication, whether or not at least one of the settings has changed.</returns>
        public bool Update(bool isValid, IStreamerProductInfo productInfo, bool hasBatteryStatus, BatteryState batteryState, int batteryLevel)
        {
            var isChanged = false;
            // Each step uses |= rather than || so every field is assigned and raises its own
            // property notification, even after an earlier one has already reported a change.
            isChanged |= UpdateIsValid(isValid);
            isChanged |= ChangeAndNotify(ref _productInfo, productInfo, "ProductInfo");
            isChanged |= ChangeAndNotify(ref _hasBatteryStatus, hasBatteryStatus, "HasBatteryStatus");
            isChanged |= ChangeAndNotify(ref _batteryState, batteryState, "BatteryState");
            isChanged |= ChangeAndNotify(ref _batteryLevel, batteryLevel, "BatteryLevel");
            return isChanged;
        }

        /// <summary>
        /// Updates the IsStreamingEnabled setting.
        /// </summary>
        /// <param name="isStreamingEnabled">Indicates whether the streaming is enabled or not.</param>
        /// <returns>Indication, whether or not at least one of the settings has changed.</returns>
        public bool UpdateIsStreamingEnabled(bool isStreamingEnabled)
        {
            // Returns false when the value is unchanged, letting the caller skip the
            // SettingsUpdated event.
            return ChangeAndNotify(ref _isStreamingEnabled, isStreamingEnabled, "IsStreamingEnabled");
        }
    }
}
