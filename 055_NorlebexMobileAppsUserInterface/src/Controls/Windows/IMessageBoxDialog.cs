using System;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.UserInterface.Controls.Windows
{
    /// <summary>
    /// A window/dialog to display native alert dialogs.
    /// </summary>
    public interface IMessageBoxDialog
    {
        /// <summary>
        /// Gets or sets which buttons to show in the dialog.
        /// </summary>
        MessageBoxButtons MessageBoxButtons { get; set; }

        /// <summary>
        /// Gets or sets the title of the dialog.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Gets or sets the message of the dialog.
        /// </summary>
        string Message { get; set; }

        /// <summary>
        /// Gets or sets the content view of the dialog.
        /// </summary>
        IViewContainer View { get; set; }

        /// <summary>
        /// Gets or sets the text of the optional custom button 1.
        /// </summary>
        string CustomButton1Text { get; set; }

        /// <summary>
        /// Gets or sets the text of the optional custom button 2.
        /// </summary>
        string CustomButton2Text { get; set; }

        /// <summary>
        /// Gets or sets the text of the optional custom button 3.
        /// </summary>
        string CustomButton3Text { get; set; }

        /// <summary>
        /// Presents the native dialog as an alert message on screen.
        /// </summary>
        void ShowDialog();

        /// <summary>
        /// Dismisses the native dialog.
        /// </summary>
        void DismissDialog();

        /// <summary>
        /// Occurs when the native dialog was closed.
        /// </summary>
        event EventHandler<EventArgs<MessageBoxResult>> MessageBoxClosed;
    }
}
