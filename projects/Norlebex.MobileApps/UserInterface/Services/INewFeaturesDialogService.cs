using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Services
{
    /// <summary>
    /// Interface to show new features dialog
    /// </summary>
    public interface INewFeaturesDialogService
    {
        /// <summary>
        /// Gets the command to show new features dialog
        /// </summary>
        ICommand ShowNewFeaturesDialogCommand { get; }
    }
}
