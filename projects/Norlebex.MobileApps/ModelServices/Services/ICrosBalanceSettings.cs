using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface that defines the settings for operating the CROS balance.
    /// </summary>
    public interface ICrosBalanceSettings : IValidatableSettings
    {
        /// <summary>
        /// Property for holding the minimum value that can be set for the CROS balance.
        /// </summary>
        int Minimum { get; }

        /// <summary>
        ///  Property for holding the maximum value that can be set for the CROS balance.
        /// </summary>
        int Maximum { get; }

        /// <summary>
        /// Property holding the current CROS balance setting.
        /// </summary>
        int Current { get; }

        /// <summary>
        /// Property holding the default CROS balance setting.
        /// </summary>
        int Default { get; }

        /// <summary>
        /// Property holding the maximum value that can be set for the CROS side.
        /// </summary>
        int CrosSideMaximum { get; }

        /// <summary>
        /// Property holding the maximum value that can be set for the Hi side.
        /// </summary>
        int HiSideMaximum { get; }
    }  
}
