using System;

namespace Norlebex.MobileApps.UserInterface.Controls.Windows
{
    /// <summary>
    /// Modal dialog that could contain a simple button or a custom view
    /// </summary>
    public interface IModalDialog
    {
        /// <summary>
        /// Shows the platform specific dialog as a modal window
        /// </summary>
        void ShowDialog();

        /// <summary>
        /// Triggers a command to close and dismiss the dialog
        /// </summary>
        void DismissDialog();

        /// <summary>
        /// Allow for button closure to trigger pre- and post- control handlers
        /// </summary>
        bool DismissOnClick { set; get; }

        /// <summary>
        /// Used to trigger a post-agent method after dialog has closed
        /// </summary>
        event EventHandler DialogClosed;
    }
}
