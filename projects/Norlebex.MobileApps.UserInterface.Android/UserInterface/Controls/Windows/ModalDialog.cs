/*
 * A modal dialog over one wrapped view. Like the message box, it requests showing through the
 * dialog service and builds a ViewDialog when ShowDialog(activity) runs on the UI thread. Two
 * flags handle a dismissal that arrives between the request and the build, and in that case the
 * pending show is skipped. The ViewDialog reports its closing through NotifyDialogClosed.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Norlebex.MobileApps.UserInterface.Controls.Windows.Internal;
using Norlebex.MobileApps.UserInterface.Services;
using Norlebex.MobileApps.UserInterface.Library;
namespace Norlebex.MobileApps.UserInterface.Controls.Windows
{
    public sealed class ModalDialog : ModalDialogBase, IActivityDialog
    {
        private readonly IActivityDialogService _dialogService;
        private readonly View _view;

        private bool _wasDismissedBeforeShown;
        private bool _isShowDialogPending;

        private ViewDialog _dialog;

        public ModalDialog(IActivityDialogService dialogService, IViewContainer viewContainer)
        {
            _dialogService = Core.Guard.ArgumentNotNull(dialogService, "dialogService");
            // The view is resolved once, and the same instance is placed in every ViewDialog this
            // object creates.
            _view = Core.Guard.ArgumentNotNull(viewContainer, "viewContainer").GetView<View>();
        }

        public override void ShowDialog()
        {
            // Marks the request as outstanding, so a DismissDialog call before the build is
            // recorded instead of closing a dialog.
            _isShowDialogPending = true;

            _dialogService.NotifyShowDialogRequested(this);
        }

        public override void DismissDialog()
        {
            if (_isShowDialogPending)
            {
                _wasDismissedBeforeShown = true;
                return;
            }

            _dialog.Close();
            _dialog = null;
        }

        public void ShowDialog(Activity activity)
        {
            activity.RunOnUiThread(
                () =>
                {
                    // Cleared first, so that any later DismissDialog closes the dialog built here.
                    _isShowDialogPending = false;

                    if (_wasDismissedBeforeShown)
                    {
                        _wasDismissedBeforeShown = false;
                        return;
                    }

                    // A repeated request while the dialog is showing is ignored.
                    if (_dialog != null && _dialog.IsShowing)
                    {
                        return;
                    }
                    
                    _dialog = CreateDialog(activity);
                    _dialog.Show();
                });
        }

        private ViewDialog CreateDialog(Activity activity)
        {
            var viewDialog = new ViewDialog(activity, _view, Resource.Style.ModalDialogStyle, NotifyDialogClosed);
            // DismissOnClick is copied when the dialog is built, so changing it later affects only
            // dialogs built afterwards.
            viewDialog.DismissOnClick = DismissOnClick;

            return viewDialog;
        }
    }
}
