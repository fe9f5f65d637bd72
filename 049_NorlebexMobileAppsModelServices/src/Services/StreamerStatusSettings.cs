using System.ComponentModel;
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.Model.Streamer;
using Norlebex.MobileApps.ProductCatalog;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Represents the current status of a streamer from the plugin perspective.
    /// </summary>
    /// <seealso cref="Norlebex.MobileApps.Core.Audiological.Presentation.Services.ValidatableSettingsBase"/>
    /// <seealso cref="INotifyPropertyChanged"/>
    public sealed class StreamerStatusSettings : ValidatableSettingsBase, IStreamerStatusSettings
    {
        private IStreamerProductInfo _productInfo;
        private bool _hasBatteryStatus;
        private BatteryState _batteryState;
        private int _batteryLevel;
        /// <summary>
        /// Starts as true, so the first StreamingDisabled event reports a change and a first
        /// StreamingEnabled does not.
        /// </summary>
        private bool _isStreamingEnabled = true;

        /// <summary>
        /// Updates all the properties with their new values and raises their property changed notification if needed.
        /// </summary>
        /// <param name="isValid">if set to <c>true</c> indicates that the streamer status is currently valid.</param>
        /// <param name="productInfo">The streamer product info.</param>
        /// <param name="hasBatteryStatus">Whether the streamer device has a battery level indicator.</param>
        /// <param name="batteryState">State of the streamer's battery.</param>
        /// <param name="batteryLevel">The streamer's battery level.</param>
        /// <returns><c>true</c> if any of the properties were changed; <c>false</c> otherwise.</returns>
        public bool Update(bool isValid, IStreamerProductInfo productInfo, bool hasBatteryStatus, BatteryState batteryState, int batteryLevel)
        {
            // Each step runs regardless of earlier results, since |= does not short-circuit; every
            // changed property sends its own notification.
            var isUpdated = false;

            // Validity is set first, so listeners see IsValid change before the product and
            // battery values that follow.
            isUpdated |= UpdateIsValid(isValid);
            // Product info, a reference, counts as changed whenever the object differs, as decided
            // by ChangeAndNotify.
            isUpdated |= ChangeAndNotify(ref _productInfo, productInfo, nameof(ProductInfo));
            isUpdated |= ChangeAndNotify(ref _hasBatteryStatus, hasBatteryStatus, nameof(HasBatteryStatus));
            isUpdated |= ChangeAndNotify(ref _batteryState, batteryState, nameof(BatteryState));
            isUpdated |= ChangeAndNotify(ref _batteryLevel, batteryLevel, nameof(BatteryLevel));

            // True if any of the five values changed; for example, only the battery level going
            // from 40 to 35 still returns true.
            return isUpdated;
        }

        /// <summary>
        /// Updates the state of the is streaming enabled property.
        /// </summary>
        /// <param name="isStreamingEnabled">If set to <c>true</c> the streamer can be used as input for low latency data streaming.</param>
        /// <returns><c>true</c> if the <see cref="IsStreamingEnabled"/> property was changed; <c>false</c> otherwise.</returns>
        public bool UpdateIsStreamingEnabled(bool isStreamingEnabled)
        {
            // Returns false when the value is unchanged, so callers can skip raising their own
            // event.
            return ChangeAndNotify(ref _isStreamingEnabled, isStreamingEnabled, nameof(IsStreamingEnabled));
        }

        /// <summary>
        /// Gets the product information.
        /// </summary>
        /// <value>
        /// The product information.
        /// </value>
        public IStreamerProductInfo ProductInfo => _productInfo;

        /// <summary>
        /// Gets a value indicating whether the streamer device can be used as input for low latency data streaming.
        /// </summary>
        /// <value>
        /// <c>true</c>, if streaming is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsStreamingEnabled => _isStreamingEnabled;

        /// <summary>
        /// Gets a value whether the streamer device has a battery level indicator.
        /// </summary>
        /// <value>
        ///   <c>true</c> if there is a battery level indicator; otherwise, <c>false</c>.
        /// </value>
        public bool HasBatteryStatus => _hasBatteryStatus;

        /// <summary>
        /// Gets the state of the battery.
        /// </summary>
        /// <value>
        /// The state of the battery.
        /// </value>
        public BatteryState BatteryState => _batteryState;

        /// <summary>
        /// Gets the battery level.
        /// </summary>
        /// <value>
        /// The battery level.
        /// </value>
        public int BatteryLevel => _batteryLevel;
    }
}
