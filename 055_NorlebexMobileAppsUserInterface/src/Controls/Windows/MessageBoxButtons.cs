namespace Norlebex.MobileApps.UserInterface.Controls.Windows
{
    /// <summary>
    /// Defines the buttons to be shown on the <see cref="IMessageBoxDialog" />.
    /// </summary>
    public enum MessageBoxButtons
    {
        /// <summary>
        /// The result message box displays an <see cref="BasicWord.Ok"/> button.
        /// </summary>
        Ok,

        /// <summary>
        /// The result message box displays an <see cref="BasicWord.Ok"/> and Cancel
        /// buttons.
        /// </summary>
        OkCancel,

        /// <summary>
        /// The result message box displays an Retry button and Cancel buttons.
        /// </summary>
        RetryCancel,

        /// <summary>
        /// The result message box displays a <see cref="BasicWord.Cancel" /> button.
        /// </summary>
        Cancel,

        /// <summary>
        /// The result message box displays an <see cref="BasicWord.Continue" />, <see cref="BasicWord.Retry" />
        /// and <see cref="BasicWord.Cancel" /> button.
        /// </summary>
        ContinueRetryCancel,

        /// <summary>
        /// The result message box displays an <see cref="BasicWord.Yes" />
        /// and <see cref="BasicWord.No" /> button.
        /// </summary>
        YesNo,

        /// <summary>
        /// The result message box displays an
        /// <see cref="BasicWord.Yes" />, <see cref="BasicWord.No" />
        /// and <see cref="BasicWord.Cancel" /> button.
        /// </summary>
        YesNoCancel,

        /// <summary>
        /// The result message box displays an <see cref="BasicWord.Left" />
        /// and <see cref="BasicWord.Right" /> button.
        /// </summary>
        RightLeft,

        /// <summary>
        /// The result message box displays an
        /// <see cref="BasicWord.Left" />, <see cref="BasicWord.Right" />
        /// and <see cref="BasicWord.Cancel" /> button.
        /// </summary>
        RightLeftCancel,

        /// <summary>
        /// Content is shown in a custom view with custom button labels (optional).
        /// </summary>
        Custom,
    }
}
