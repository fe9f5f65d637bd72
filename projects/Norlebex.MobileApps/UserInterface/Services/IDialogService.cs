using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.UserInterface.Controls.Windows;

namespace Norlebex.MobileApps.UserInterface.Services
{
    /// <summary>
    /// Type safe creation of any modal dialog presented on the platform.
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// Returns a new, unshown dialog each time; the caller configures it and then calls
        /// ShowDialog.
        /// </summary>
        IMessageBoxDialog CreateMessageBoxDialog();

        IModalDialog CreateModalDialog(IViewContainer viewContainer);
    }
}
