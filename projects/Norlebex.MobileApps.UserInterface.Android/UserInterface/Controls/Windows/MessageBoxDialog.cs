/*
 * A message box that is shown in two steps. ShowDialog() only raises a request through the dialog
 * service; the AlertDialog is built later, when ShowDialog(activity) runs its work on that
 * activity's UI thread. The build adds buttons, title, message and an optional custom view. A
 * dismissal that arrives before the box exists is recorded and makes the next build skip. Closing
 * by a button or by cancelling reports a result through the base class.
 */
using Android.App;
using Android.Content;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Services;
using IDialog = Android.Content.IDialogInterface;

namespace Norlebex.MobileApps.UserInterface.Controls.Windows
{
    public sealed class MessageBoxDialog : MessageBoxDialogBase, IActivityDialog
    {
        private readonly IActivityDialogService _dialogService;
        /// <summary>
        /// Null until ShowDialog(activity) builds the box, and set back to null by DismissDialog.
        /// </summary>
        private AlertDialog _alertDialog;
        private bool _dismissRequested;

        public MessageBoxDialog(IActivityDialogService dialogService, ITranslationManager translationManager) : base(translationManager)
        {
          _dialogService = Norlebex.MobileApps.Core.Guard.ArgumentNotNull(dialogService, "dialogService");
        }

        public override void ShowDialog()
        {
            // Reset here so that a dismissal recorded before this request cannot cancel the new
            // show.
            _dismissRequested = false;
            _dialogService.NotifyShowDialogRequested(this);
        }

        public override void DismissDialog()
        {
            // _alertDialog is null before the dialog is created and after a dismissal; a pending
            // show request is then skipped.
            if (_alertDialog == null)
            {
                _dismissRequested = true;
                return;
            }

            _alertDialog.Dismiss();
            _alertDialog = null;
        }

        public void ShowDialog(Activity activity)
        {
            activity.RunOnUiThread(
                () =>
                {
                    // Example: ShowDialog() is called and then DismissDialog() runs before the
                    // UI-thread work; the flag is true here, so nothing is built and the flag is
                    // cleared for the next request.
                    if (_dismissRequested)
                    {
                        _dismissRequested = false;
                        return;
                    }

                    // A second request while the box is still showing does not stack another
                    // dialog.
                    if (_alertDialog != null && _alertDialog.IsShowing)
                    {
                        return;
                    }

                    _alertDialog = new AlertDialog.Builder(activity).Create();
                    SetButtons(_alertDialog);
                    SetValueConditionally(string.IsNullOrEmpty(Title) == false, Title, _alertDialog.SetTitle);
                    SetValueConditionally(string.IsNullOrEmpty(Message) == false, Message, _alertDialog.SetMessage);
                    // Touching outside must not close the box, since closing should always go
                    // through a button and report a result; the back key closes it with None.
                    _alertDialog.SetCanceledOnTouchOutside(false);
                    _alertDialog.CancelEvent += (s, e) => NotifyMessageBoxClosed(MessageBoxResult.None);

                    if (View != null)
                    {
                        // The custom view must be an Android View, otherwise GetView throws.
                        _alertDialog.SetView(View.GetView<Android.Views.View>());
                    }

                    _alertDialog.Show();
                });
        }

        private void NotifyMessageBoxClosed(MessageBoxButton messageBoxButton)
        {
            // Turns the clicked button into its MessageBoxResult for the base class.
            base.NotifyMessageBoxClosed(messageBoxButton.MessageBoxResult);
        }

        private void SetButtons(AlertDialog alertDialog)
        {
            // In the legacy AlertDialog slots, SetButton is positive, SetButton2 is negative and
            // SetButton3 is neutral. So Button2 takes the neutral slot and Button3 takes the
            // negative slot.
            SetButtonIfNotNullOrEmpty(Button1, alertDialog.SetButton);
            SetButtonIfNotNullOrEmpty(Button2, alertDialog.SetButton3);
            SetButtonIfNotNullOrEmpty(Button3, alertDialog.SetButton2);
        }

        private void SetButtonIfNotNullOrEmpty(MessageBoxButton messageBoxButton, System.Action<string, System.EventHandler<DialogClickEventArgs>> setButtonAction)
        {
            var buttonText = messageBoxButton.GetButtonTextOrCustomIfAvailable();

            // Buttons with no text are left out of the dialog entirely.
            if (string.IsNullOrEmpty(buttonText))
            {
                return;
            }

            setButtonAction(buttonText, (s, e) => NotifyMessageBoxClosed(messageBoxButton));
        }

        /// <summary>
        /// Runs assignmentAction with value only when condition is true; title and message use it
        /// to skip empty strings.
        /// </summary>
        private void SetValueConditionally<T>(bool condition, T value, System.Action<T> assignmentAction)
        {
            if (condition == false)
            {
                return;
            }
            
            assignmentAction(value);
        }
    }
}
