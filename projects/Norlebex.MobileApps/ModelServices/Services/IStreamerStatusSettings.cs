using Norlebex.MobileApps.Model.Streamer;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ProductCatalog;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface that defines the settings regarding the status of the streamer application.
    /// </summary>
    public interface IStreamerStatusSettings : IValidatableSettings
    {
        /// <summary>
        /// Property that holds streamer product information.
        /// </summary>
        IStreamerProductInfo ProductInfo { get; }

        /// <summary>
        /// Property holding whether the streaming will be enabled or not.
        /// </summary>
        bool IsStreamingEnabled { get; }

        /// <summary>
        /// Property holding if the streamer battery status is supported or not.
        /// </summary>
        bool HasBatteryStatus { get; }

        /// <summary>
        /// Property holding the battery state.
        /// </summary>
        BatteryState BatteryState { get; }

        /// <summary>
        /// Property holding the battery level.
        /// </summary>
        int BatteryLevel { get; }
    }
}
