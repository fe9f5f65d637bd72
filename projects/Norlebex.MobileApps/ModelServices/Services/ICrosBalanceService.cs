using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface that defines the service for operating the CROS balance.
    /// </summary>
    public interface ICrosBalanceService : ISettingsService<ICrosBalanceSettings>
    {
        /// <summary>
        /// Command to set the balance position.
        /// </summary>
        ICommand<int> SetBalancePositionCommand { get; }

        /// <summary>
        /// Command to shift balance to the CROS side.
        /// </summary>
        ICommand ShiftBalanceToCrosSideCommand { get; }

        /// <summary>
        /// Command to shift balance to the Hi side.
        /// </summary>
        ICommand ShiftBalanceToHiSideCommand { get; }

        /// <summary>
        /// Command to set the minimum volume to the CROS side.
        /// </summary>
        ICommand SetMinimumAsCrosSide { get; }

        /// <summary>
        /// Command to set the maximum volume to the CROS side.
        /// </summary>
        ICommand SetMaximumAsCrosSide { get; }
    }
}
