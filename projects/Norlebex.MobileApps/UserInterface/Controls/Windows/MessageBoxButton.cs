/*
 * Pairs a button's default text with the result it reports, plus an optional custom text that
 * overrides the default for display. A shared null instance with empty text and result None marks
 * an unused button slot.
 */
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.UserInterface.Controls.Windows
{
    public sealed class MessageBoxButton
    {
        /// <summary>
        /// Every caller shares this one object, so setting CustomButtonText on it would affect all
        /// dialogs; MessageBoxDialogBase checks for it before writing.
        /// </summary>
        private static readonly MessageBoxButton NullInstanceBackingField = new MessageBoxButton(string.Empty, MessageBoxResult.None);
        private readonly string _buttonText;
        private string _customButtonText;
        private readonly MessageBoxResult _messageBoxResult;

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

        /// <summary>
        /// Null or empty custom text falls back to the default text.
        /// </summary>
        public string GetButtonTextOrCustomIfAvailable()
        {
            return string.IsNullOrEmpty(CustomButtonText) ? ButtonText : CustomButtonText;
        }

        public static MessageBoxButton NullInstance
        {
            get { return NullInstanceBackingField; }
        }
    }
}
