using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface of the service, that provides selection settings for sides.
    /// </summary>
    public interface IActionSideSelectionService : ISettingsService<IActionSideSelectionSettings>
    {
        /// <summary>
        /// The command that selects the sides.
        /// </summary>
        ICommand<ActionSide> SetSelectedSidesCommand { get; }
    }
}
