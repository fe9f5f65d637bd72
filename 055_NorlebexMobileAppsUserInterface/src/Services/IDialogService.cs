using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.UserInterface.Controls.Windows;

namespace Norlebex.MobileApps.UserInterface.Services
{
    /// <summary>
    /// Defines a service for native dialogs which get presented on top of the current window.
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// Creates a dialog to present simple native alert dialogs.
        /// </summary>
        /// <returns>A dialog to present simple native alert dialogs</returns>
        IMessageBoxDialog CreateMessageBoxDialog();

        /// <summary>
        /// Creates a dialog to present a given view container on top of the current window.
        /// </summary>
        /// <param name="viewContainer">Contains the clickable content to be presented on top of the current window.</param>
        /// <returns>A dialog to present clickable content.</returns>
        IModalDialog CreateModalDialog(IViewContainer viewContainer);
    }
}
