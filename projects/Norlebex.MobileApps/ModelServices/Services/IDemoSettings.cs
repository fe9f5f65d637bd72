using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface for the settings to enable and disable the demo.
    /// </summary>
    public interface IDemoSettings : IValidatableSettings
    {
        /// <summary>
        /// Property that represents the demo has been enabled or not.
        /// </summary>
        bool IsDemoEnabled { get; }
    }
}
