namespace Norlebex.MobileApps.UserInterface.Controls.Windows
{
    /// <summary>
    /// Specifies which message box button a user clicked.
    /// </summary>
    public enum MessageBoxResult
    {
        /// <summary>
        /// The result is not specific
        /// </summary>
        None,

        /// <summary>
        /// The result value is <see cref="BasicWord.Ok" />.
        /// </summary>
        Ok,

        /// <summary>
        /// The result value is <see cref="BasicWord.Cancel" />.
        /// </summary>
        Cancel,

        /// <summary>
        /// The result value is <see cref="BasicWord.Yes" />.
        /// </summary>
        Yes,

        /// <summary>
        /// The result value is <see cref="BasicWord.No" />.
        /// </summary>
        No,

        /// <summary>
        /// The result value is <see cref="BasicWord.Retry" />.
        /// </summary>
        Retry,

        /// <summary>
        /// The result value is <see cref="BasicWord.Continue" />.
        /// </summary>
        Continue,

        /// <summary>
        /// The result value is <see cref="BasicWord.Left" />.
        /// </summary>
        Left,

        /// <summary>
        /// The result value is <see cref="BasicWord.Right" />.
        /// </summary>
        Right,

        /// <summary>
        /// The result value is the text of <see cref="IMessageBoxDialog.CustomButton1Text" />
        /// </summary>
        Button1,

        /// <summary>
        /// The result value is the text of <see cref="IMessageBoxDialog.CustomButton2Text" />
        /// </summary>
        Button2,

        /// <summary>
        /// The result value is the text of <see cref="IMessageBoxDialog.CustomButton3Text" />
        /// </summary>
        Button3
    }
}
