using System;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.UserInterface.Controls.Windows
{
    /// <summary>
    /// Modal dialog that could contain a simple button or a custom view
    /// </summary>
    public interface IMessageBoxDialog
    {
        /// <summary>
        ///  Shows the platform specific dialog as a modal window
        /// </summary>
        void ShowDialog();

        /// <summary>
        /// Triggers a command to close and dismiss the dialog.
        /// </summary>
        void DismissDialog();

        /// <summary>
        /// The message box buttons to display
        /// </summary>
        MessageBoxButtons MessageBoxButtons { get; set; }

        /// <summary>
        /// The title string to use for the dialog
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// The message string to use for the dialog
        /// </summary>
        string Message { get; set; }

        /// <summary>
        /// Custom view to include
        /// Must be of type UIKit.UIView for iOS build
        /// Must be of type Android.Views.View for Android build
        /// </summary>
        IViewContainer View { get; set; }

        /// <summary>
        /// Text of the first custom button
        /// </summary>
        string CustomButton1Text { get; set; }

        /// <summary>
        /// Text of the second custom button
        /// </summary>
        string CustomButton2Text { get; set; }

        /// <summary>
        /// Text of the third custom button
        /// </summary>
        string CustomButton3Text { get; set; }

        /// <summary>
        /// Raised when the message box has been closed, carrying the result
        /// </summary>
        event EventHandler<EventArgs<MessageBoxResult>> MessageBoxClosed;
    }
}
