/*
 * A Dialog that hosts a caller-supplied view and runs a completion action when its window
 * detaches. Closing goes through removing the view from its parent where possible: while the
 * dialog is started it listens for the view's detach event and dismisses itself then. Back
 * presses, touches with DismissOnClick, and Close on a parented view all take this path. Only
 * Close on a view with no parent dismisses directly.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Norlebex.MobileApps.UserInterface.Controls.Windows.Internal
{
    public sealed class ViewDialog : Dialog
    {
        private readonly View _view;
        private readonly Action _completionAction;

        public ViewDialog(Context context, View view, int theme, Action completionAction) : base(context, theme)
        {
            _view = Norlebex.MobileApps.Core.Guard.ArgumentNotNull(view, "view");
            _completionAction = Norlebex.MobileApps.Core.Guard.ArgumentNotNull(completionAction, "completionAction");

            SetContentView(view);
        }

        public bool DismissOnClick { get; set; }

        public void Close()
        {
            if (_view.Parent == null)
            {
                Dismiss();
            }
            else
            {
                RemoveFromParent();
            }
        }

        protected override void OnStart()
        {
            // The handler is attached on start and detached on stop, so detaching the view
            // dismisses the dialog only while the dialog is started.
            _view.ViewDetachedFromWindow += OnViewDetachedFromWindow;
        }

        protected override void OnStop()
        {
            _view.ViewDetachedFromWindow -= OnViewDetachedFromWindow;
        }

        public override void OnDetachedFromWindow()
        {
            // The completion action runs before the base detach logic, once for each time the
            // window detaches.
            _completionAction();

            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// When DismissOnClick is set, any touch event that reaches the dialog while it is showing
        /// closes it and is marked as handled.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            if (DismissOnClick && IsShowing)
            {
                RemoveFromParent();
                return true;
            }

            return base.OnTouchEvent(e);
        }

        public override void OnBackPressed()
        {
            RemoveFromParent();
        }

        private void OnViewDetachedFromWindow(object sender, View.ViewDetachedFromWindowEventArgs e)
        {
            Dismiss();
        }

        /// <summary>
        /// Assumes the parent is a ViewGroup; removing the view raises the detach event that
        /// triggers Dismiss.
        /// </summary>
        private void RemoveFromParent()
        {
            ((ViewGroup) _view.Parent).RemoveView(_view);
        }
    }
}
