/*
 * Pairs a button's default label with the result reported when it is clicked, and lets an optional
 * custom label override the default for display.
 */
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.UserInterface.Controls.Windows
{
    /// <summary>
    /// Stores message box button contents like button text and the result you get from clicking on that button
    /// </summary>
    public sealed class MessageBoxButton
    {
        private readonly string _buttonText;
        private readonly MessageBoxResult _messageBoxResult;
        /// <summary>
        /// The only mutable field; it is null until set and can be changed at any time after
        /// construction.
        /// </summary>
        private string _customButtonText;

        public MessageBoxButton(string buttonText, MessageBoxResult messageBoxResult)
        {
            _buttonText = Guard.ArgumentNotNull(buttonText, "buttonText");
            _messageBoxResult = Guard.ArgumentIsDefined(messageBoxResult, "MessageBoxResult");
        }

        public string ButtonText
        {
            get { return _buttonText; }
        }

        public string CustomButtonText
        {
            get { return _customButtonText; }
            set { _customButtonText = value; }
        }

        public MessageBoxResult MessageBoxResult
        {
            get { return _messageBoxResult; }
        }

        public string GetButtonTextOrCustomIfAvailable()
        {
            // A null or empty custom text counts as unset, so the default label is returned.
            if (!string.IsNullOrEmpty(CustomButtonText))
            {
                return CustomButtonText;
            }

            return ButtonText;
        }

        #region Null Instance

        public static MessageBoxButton NullInstance
        {
            get { return NullInstanceBackingField; }
        }

        /// <summary>
        /// A single shared instance with empty text and result None marks an unused button slot;
        /// MessageBoxDialogBase compares against it by reference.
        /// </summary>
        private static readonly MessageBoxButton NullInstanceBackingField = 
            new MessageBoxButton(string.Empty, MessageBoxResult.None);

        #endregion
    }
}
