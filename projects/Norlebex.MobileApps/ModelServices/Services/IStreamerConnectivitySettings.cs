using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface defining the settings for hearing instrument availability.
    /// </summary>
    public interface IStreamerConnectivitySettings : IValidatableSettings
    {
        /// <summary>
        /// Property holding whether the accessory is connectable to the hearing instrument.
        /// </summary>
        StreamerConnectabilityState CanAccessoryConnectToHis { get; }
    }
}
