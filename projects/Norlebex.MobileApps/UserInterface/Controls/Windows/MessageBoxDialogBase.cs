/*
 * Base for message box dialogs: it keeps the title, the message and up to three buttons, and the
 * chosen MessageBoxButtons set decides which buttons exist. Assigning the set rebuilds all three
 * slots, translating each standard word through the translation manager, while unused slots hold
 * the shared MessageBoxButton.NullInstance. Subclasses implement ShowDialog and DismissDialog,
 * read Button1 to Button3 for display, and call NotifyMessageBoxClosed with the result of the
 * pressed button so MessageBoxClosed subscribers learn the outcome.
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
        private string _title = string.Empty;
        private string _message = string.Empty;
        private readonly ITranslationManager _translationManager;
        private MessageBoxButtons _messageBoxButtons;
        private MessageBoxButton _button1 = MessageBoxButton.NullInstance;
        private MessageBoxButton _button2 = MessageBoxButton.NullInstance;
        private MessageBoxButton _button3 = MessageBoxButton.NullInstance;
        private IViewContainer _view;

        protected MessageBoxDialogBase(ITranslationManager translationManager)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            // Builds the buttons of the default set, Ok, which a dialog shows when no set is chosen.
            InitializeMessageBoxButtons();
        }

        /// <summary>
        /// Raised through NotifyMessageBoxClosed with the MessageBoxResult the subclass passes in.
        /// </summary>
        public event EventHandler<EventArgs<MessageBoxResult>> MessageBoxClosed;

        public MessageBoxButtons MessageBoxButtons
        {
            get { return _messageBoxButtons; }
            // Every assignment, even of the current value, rebuilds the buttons and so drops any
            // custom texts set earlier.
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

        /// <summary>
        /// Set custom texts after MessageBoxButtons; before that the slot holds the shared null
        /// instance that every dialog uses, so the text is ignored.
        /// </summary>
        public string CustomButton1Text
        {
            get { return _button1.CustomButtonText; }
            // The reference check keeps the shared null instance from receiving text; for the Ok
            // set, for example, the CustomButton2Text and CustomButton3Text setters do nothing.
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
        /// Slots that the current set does not use return MessageBoxButton.NullInstance, whose
        /// result is None and whose text is empty, so a subclass can compare against it to leave a
        /// button out.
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

        public abstract void ShowDialog();

        public abstract void DismissDialog();

        /// <summary>
        /// Wraps the result in EventArgs and raises MessageBoxClosed with this dialog as sender.
        /// </summary>
        protected void NotifyMessageBoxClosed(MessageBoxResult messageBoxResult)
        {
            MessageBoxClosed.Notify(this, new EventArgs<MessageBoxResult>(messageBoxResult));
        }

        private void InitializeMessageBoxButtons()
        {
            // Resetting first clears slots the new set does not use, so switching from YesNoCancel
            // to Ok leaves buttons 2 and 3 empty. A set value with no case here leaves all three
            // slots as the null instance.
            _button1 = MessageBoxButton.NullInstance;
            _button2 = MessageBoxButton.NullInstance;
            _button3 = MessageBoxButton.NullInstance;

            switch (MessageBoxButtons)
            {
                // Standard sets fill their slots in a fixed order, with Cancel, when present, in
                // the last used slot, and each result matches its word. For example, YesNo gives
                // Button1 Yes and Button2 No.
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
                // Custom buttons start with empty default text and the results Button1 to Button3,
                // so their visible text comes only from the CustomButtonNText properties set
                // afterwards.
                case MessageBoxButtons.Custom:
                    _button1 = new MessageBoxButton(string.Empty, MessageBoxResult.Button1);
                    _button2 = new MessageBoxButton(string.Empty, MessageBoxResult.Button2);
                    _button3 = new MessageBoxButton(string.Empty, MessageBoxResult.Button3);
                    break;
            }
        }

        /// <summary>
        /// The word is translated once, when the button is built, so the stored text stays in the
        /// language that was active when the set was assigned until the set is assigned again.
        /// </summary>
        private MessageBoxButton CreateMessageBoxButton(BasicWord content, MessageBoxResult result)
        {
            string buttonText = _translationManager.TranslateEnum(content);
            return new MessageBoxButton(buttonText, result);
        }
    }
}
