/*
 * Serves as the base for message box dialogs, turning a chosen button set into up to three
 * translated buttons and reporting the clicked button's result through MessageBoxClosed. Setting
 * MessageBoxButtons rebuilds all three slots and fills unused ones with the shared null button.
 * Custom texts are written onto the current button objects, so they must be set after the button
 * set. Subclasses display the dialog in ShowDialog, read Button1 to Button3 for labels and
 * results, and call NotifyMessageBoxClosed with the result of the button pressed.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Localization;

namespace Norlebex.MobileApps.UserInterface.Controls.Windows
{
    public abstract class MessageBoxDialogBase : IMessageBoxDialog
    {
        #region Fields

        private readonly ITranslationManager _translationManager;
        private MessageBoxButtons _messageBoxButtons;

        private string _title = string.Empty;
        private string _message = string.Empty;
        private IViewContainer _view;

        /// <summary>
        /// Each slot starts as the shared null button, and the constructor then fills the slots for
        /// the initial button set.
        /// </summary>
        private MessageBoxButton _button1 = MessageBoxButton.NullInstance;
        private MessageBoxButton _button2 = MessageBoxButton.NullInstance;
        private MessageBoxButton _button3 = MessageBoxButton.NullInstance;

        #endregion

        #region Constructors

        protected MessageBoxDialogBase(ITranslationManager translationManager)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            // Builds the buttons of the default set, Ok, which a dialog shows when no set is chosen.
            InitializeMessageBoxButtons();
        }

        #endregion

        #region Events

        public event EventHandler<EventArgs<MessageBoxResult>> MessageBoxClosed;

        #endregion

        #region Properties

        public MessageBoxButtons MessageBoxButtons
        {
            get { return _messageBoxButtons; }
            // Rebuilding replaces the button objects, so custom texts set before this assignment
            // are lost; for example, setting CustomButton1Text first and MessageBoxButtons
            // afterwards leaves Button1 with no custom text.
            set
            {
                _messageBoxButtons = value;
                InitializeMessageBoxButtons();
            }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        public IViewContainer View
        {
            get { return _view; }
            set { _view = value; }
        }

        public string CustomButton1Text
        {
            // Reading an unused slot returns the shared null button's custom text.
            get { return _button1.CustomButtonText; }
            // Before MessageBoxButtons is set, the slot holds the shared null instance, which
            // every dialog and button slot shares, so the text is ignored.
            set { if (!ReferenceEquals(_button1, MessageBoxButton.NullInstance)) _button1.CustomButtonText = value; }
        }

        public string CustomButton2Text
        {
            get { return _button2.CustomButtonText; }
            set { if (!ReferenceEquals(_button2, MessageBoxButton.NullInstance)) _button2.CustomButtonText = value; }
        }

        public string CustomButton3Text
        {
            get { return _button3.CustomButtonText; }
            set { if (!ReferenceEquals(_button3, MessageBoxButton.NullInstance)) _button3.CustomButtonText = value; }
        }

        /// <summary>
        /// An unused slot returns MessageBoxButton.NullInstance, whose text is empty and whose
        /// result is None.
        /// </summary>
        protected MessageBoxButton Button1
        {
            get { return _button1; }
        }

        protected MessageBoxButton Button2
        {
            get { return _button2; }
        }

        protected MessageBoxButton Button3
        {
            get { return _button3; }
        }

        #endregion

        #region Methods

        public abstract void ShowDialog();

        public abstract void DismissDialog();

        /// <summary>
        /// Wraps the result in EventArgs and raises MessageBoxClosed through the Notify extension,
        /// with this dialog as sender.
        /// </summary>
        protected void NotifyMessageBoxClosed(MessageBoxResult messageBoxResult)
        {
            MessageBoxClosed.Notify(this, new EventArgs<MessageBoxResult>(messageBoxResult));
        }

        private void InitializeMessageBoxButtons()
        {
            // Clearing first keeps buttons of an earlier set from lingering; for example,
            // switching from YesNoCancel to Ok leaves slots 2 and 3 as the null button.
            _button1 = MessageBoxButton.NullInstance;
            _button2 = MessageBoxButton.NullInstance; 
            _button3 = MessageBoxButton.NullInstance; 

            // Wherever a set includes Cancel, Cancel occupies the last filled slot, for example
            // slot 2 for OkCancel and slot 3 for YesNoCancel.
            switch (MessageBoxButtons)
            {
                case MessageBoxButtons.Ok:
                    _button1 = CreateMessageBoxButton(BasicWord.Ok, MessageBoxResult.Ok);
                    break;
                case MessageBoxButtons.OkCancel:
                    _button1 = CreateMessageBoxButton(BasicWord.Ok, MessageBoxResult.Ok);
                    _button2 = CreateMessageBoxButton(BasicWord.Cancel, MessageBoxResult.Cancel);
                    break;
                case MessageBoxButtons.RetryCancel:
                    _button1 = CreateMessageBoxButton(BasicWord.Retry, MessageBoxResult.Retry);
                    _button2 = CreateMessageBoxButton(BasicWord.Cancel, MessageBoxResult.Cancel);
                    break;
                case MessageBoxButtons.Cancel:
                    _button1 = CreateMessageBoxButton(BasicWord.Cancel, MessageBoxResult.Cancel);
                    break;
                case MessageBoxButtons.ContinueRetryCancel:
                    _button1 = CreateMessageBoxButton(BasicWord.Continue, MessageBoxResult.Continue);
                    _button2 = CreateMessageBoxButton(BasicWord.Retry, MessageBoxResult.Retry);
                    _button3 = CreateMessageBoxButton(BasicWord.Cancel, MessageBoxResult.Cancel);
                    break;
                case MessageBoxButtons.YesNo:
                    _button1 = CreateMessageBoxButton(BasicWord.Yes, MessageBoxResult.Yes);
                    _button2 = CreateMessageBoxButton(BasicWord.No, MessageBoxResult.No);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    _button1 = CreateMessageBoxButton(BasicWord.Yes, MessageBoxResult.Yes);
                    _button2 = CreateMessageBoxButton(BasicWord.No, MessageBoxResult.No);
                    _button3 = CreateMessageBoxButton(BasicWord.Cancel, MessageBoxResult.Cancel);
                    break;
                case MessageBoxButtons.RightLeft:
                    _button1 = CreateMessageBoxButton(BasicWord.Right, MessageBoxResult.Right);
                    _button2 = CreateMessageBoxButton(BasicWord.Left, MessageBoxResult.Left);
                    break;
                case MessageBoxButtons.RightLeftCancel:
                    _button1 = CreateMessageBoxButton(BasicWord.Right, MessageBoxResult.Right);
                    _button2 = CreateMessageBoxButton(BasicWord.Left, MessageBoxResult.Left);
                    _button3 = CreateMessageBoxButton(BasicWord.Cancel, MessageBoxResult.Cancel);
                    break;
                // Custom buttons get empty default text and the results Button1 to Button3, so
                // their displayed labels come only from CustomButton1Text to CustomButton3Text via
                // GetButtonTextOrCustomIfAvailable.
                case MessageBoxButtons.Custom:
                    _button1 = new MessageBoxButton(string.Empty, MessageBoxResult.Button1);
                    _button2 = new MessageBoxButton(string.Empty, MessageBoxResult.Button2);
                    _button3 = new MessageBoxButton(string.Empty, MessageBoxResult.Button3);
                    break;
                // Any value not listed leaves all three slots as the null button.
                default:
                    break;
            }
        }

        private MessageBoxButton CreateMessageBoxButton(BasicWord content, MessageBoxResult result)
        {
            // The label is translated once, here, so it reflects the language active when the set
            // was chosen and does not follow later language changes until MessageBoxButtons is set
            // again.
            var buttonText = _translationManager.TranslateEnum(content);
            return new MessageBoxButton(buttonText, result);
        }

        #endregion
    }
}
