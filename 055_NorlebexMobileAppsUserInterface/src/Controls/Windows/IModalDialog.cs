using System;

namespace Norlebex.MobileApps.UserInterface.Controls.Windows
{
    /// <summary>
    /// An interface to hold data and behavior for native modal dialogs.
    /// </summary>
    public interface IModalDialog
    {
        /// <summary>
        /// Presents the native dialog as modal on screen.
        /// </summary>
        void ShowDialog();

        /// <summary>
        /// Dismisses the native dialog.
        /// </summary>
        void DismissDialog();

        /// <summary>
        /// Gets or sets a value indicating whether clicks dismiss the dialog.
        /// </summary>
        bool DismissOnClick { get; set; }

        /// <summary>
        /// Occurs when the native dialog was closed.
        /// </summary>
        event EventHandler DialogClosed;
    }
}
