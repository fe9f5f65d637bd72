// Stand-in for Android.App.Dialog and AlertDialog (Mono.Android): a shown dialog has its own attached view tree,
// listed in AndroidHost.ShownDialogs; alert buttons are Button views the host can click.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private readonly FrameLayout _decor;
        private bool _created;
        private bool _dismissing;

        public Dialog(Context context) : this(context, 0)
        {
        }

        /// <summary>
        /// The theme id is ignored here, while Android builds the dialog with that theme.
        /// </summary>
        public Dialog(Context context, int themeResId)
        {
            Context = context;
            _decor = new FrameLayout(context);
        }

        public Context Context { get; }

        public bool IsShowing { get; private set; }

        internal string TitleText { get; private set; }

        internal View Decor => _decor;

        internal bool Cancelable { get; private set; } = true;

        public event EventHandler CancelEvent;

        public void SetContentView(View view)
        {
            _decor.RemoveAllViews();
            _decor.AddView(view);
        }

        public virtual void SetTitle(string title) => TitleText = title;

        /// <summary>
        /// The flag is ignored here; on Android a touch outside a cancelable dialog then cancels
        /// it.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel)
        {
        }

        public void SetCancelable(bool flag) => Cancelable = flag;

        public View FindViewById(int id) => _decor.FindViewById(id);

        public void Show()
        {
            if (IsShowing)
            {
                return;
            }

            if (!_created)
            {
                _created = true;
                OnCreate(null);
            }

            OnStart();
            IsShowing = true;
            AndroidHost.AddDialog(this);
            _decor.DispatchAttachedToWindow();
        }

        public void Dismiss()
        {
            var looper = Looper.MainLooper;
            if (!looper.IsCurrentThread)
            {
                looper.Post(Dismiss);
                return;
            }

            if (!IsShowing || _dismissing)
            {
                return;
            }

            _dismissing = true;
            try
            {
                _decor.DispatchDetachedFromWindow();
                OnDetachedFromWindow();
                AndroidHost.RemoveDialog(this);
                IsShowing = false;
                OnStop();
            }
            finally
            {
                _dismissing = false;
            }
        }

        // As on Android, a cancel (the back key) tells the cancel listeners of a shown dialog and then dismisses it.
        public void Cancel()
        {
            var looper = Looper.MainLooper;
            if (!looper.IsCurrentThread)
            {
                looper.Post(Cancel);
                return;
            }

            if (IsShowing)
            {
                CancelEvent?.Invoke(this, EventArgs.Empty);
            }

            Dismiss();
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnStop()
        {
        }

        public virtual void OnDetachedFromWindow()
        {
        }

        /// <summary>
        /// Always false here; Android's Dialog cancels the dialog and returns true for a touch
        /// outside its window when it is cancelable and set to cancel on such touches.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e) => false;

        public virtual void OnBackPressed()
        {
            if (Cancelable)
            {
                Cancel();
            }
        }
    }

    public class AlertDialog : Dialog
    {
        private readonly Dictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> _buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
        private readonly Dictionary<int, Button> _buttonViews = new Dictionary<int, Button>();
        private string _message;
        private View _view;
        private TextView _titleView;
        private TextView _messageView;

        protected AlertDialog(Context context) : base(context)
        {
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context _context;

            public Builder(Context context)
            {
                _context = context;
            }

            public AlertDialog Create() => new AlertDialog(_context);
        }

        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => _buttons[-1] = (text, handler);

        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => _buttons[-2] = (text, handler);

        public void SetButton3(string text, EventHandler<DialogClickEventArgs> handler) => _buttons[-3] = (text, handler);

        public override void SetTitle(string title)
        {
            base.SetTitle(title);
            if (_titleView != null)
            {
                _titleView.Text = title;
            }
        }

        public void SetMessage(string message)
        {
            _message = message;
            if (_messageView != null)
            {
                _messageView.Text = message;
            }
        }

        public void SetView(View view) => _view = view;

        public Button GetButton(int whichButton) => _buttonViews.TryGetValue(whichButton, out var button) ? button : null;

        // Title, message, custom view and the buttons (positive, negative, neutral: ids button1, button2, button3).
        protected override void OnCreate(Bundle savedInstanceState)
        {
            var layout = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            _titleView = new TextView(Context) { Id = Android.Resource.Id.Title, Text = TitleText, Visibility = TitleText == null ? ViewStates.Gone : ViewStates.Visible };
            _messageView = new TextView(Context) { Id = Android.Resource.Id.Message, Text = _message, Visibility = _message == null ? ViewStates.Gone : ViewStates.Visible };
            layout.AddView(_titleView);
            layout.AddView(_messageView);
            if (_view != null)
            {
                var custom = new FrameLayout(Context) { Id = Android.Resource.Id.Custom };
                custom.AddView(_view);
                layout.AddView(custom);
            }

            foreach (var (which, id) in new[] { (-1, Android.Resource.Id.Button1), (-2, Android.Resource.Id.Button2), (-3, Android.Resource.Id.Button3) })
            {
                if (!_buttons.TryGetValue(which, out var button))
                {
                    continue;
                }

                var view = new Button(Context) { Id = id, Text = button.Text };
                view.Click += (s, e) =>
                {
                    button.Handler?.Invoke(this, new DialogClickEventArgs(which));
                    Dismiss();
                };
                _buttonViews[which] = view;
                layout.AddView(view);
            }

            SetContentView(layout);
        }
    }
}
