// Stand-in for Android.App.Activity (Mono.Android): content view in a window, lifecycle driven by the host's
// ActivityStack, options menu, results, and the activity's FragmentManager.
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Activity : ContextThemeWrapper
    {
        private FrameLayout _decor;
        private FrameLayout _content;
        private LayoutInflater _inflater;
        private string _title;
        private Menu _menu;

        public Activity()
        {
            FragmentManager = new FragmentManager(this);
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            FragmentManager = new FragmentManager(this);
        }

        internal enum LifecycleState
        {
            Initialized,
            Created,
            Started,
            Resumed,
            Destroyed
        }

        internal LifecycleState State { get; private set; }

        internal Activity ResultTo { get; set; }

        internal Fragment ResultFragment { get; set; }

        internal int RequestCode { get; set; } = -1;

        internal Result ResultCode { get; private set; } = Result.Canceled;

        internal Intent ResultData { get; private set; }

        internal View Decor => _decor;

        public Intent Intent { get; set; }

        public bool IsFinishing { get; private set; }

        public FragmentManager FragmentManager { get; }

        /// <summary>
        /// Always an action bar here; on Android the property is null when the theme or window has
        /// no action bar.
        /// </summary>
        public ActionBar ActionBar { get; } = new ActionBar();

        public LayoutInflater LayoutInflater => _inflater ?? (_inflater = new LayoutInflater(this));

        public MenuInflater MenuInflater => new MenuInflater(this);

        public override Context ApplicationContext => Application.Context;

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                ActionBar.Title = value;
            }
        }

        public void SetContentView(int layoutResID)
        {
            EnsureDecor();
            _content.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, _content, true);
        }

        public void SetContentView(View view)
        {
            EnsureDecor();
            _content.RemoveAllViews();
            _content.AddView(view);
        }

        public View FindViewById(int id) => _decor?.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public void RunOnUiThread(Action action)
        {
            var looper = Looper.MainLooper;
            if (looper.IsCurrentThread)
            {
                action();
            }
            else
            {
                looper.Post(action);
            }
        }

        public void Finish()
        {
            if (IsFinishing)
            {
                return;
            }

            IsFinishing = true;
            ActivityStack.Finish(this);
        }

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public void StartActivityForResult(Intent intent, int requestCode) => ActivityStack.Start(this, intent, requestCode, null);

        public void InvalidateOptionsMenu() => _menu = null;

        protected virtual void OnCreate(Bundle savedInstanceState) => FragmentManager.MoveToState(Fragment.CreatedState);

        /// <summary>
        /// These callbacks have empty bodies and nothing checks that an override calls the base
        /// method, while Android throws SuperNotCalledException when an override of onStart,
        /// onResume or the other lifecycle methods skips it.
        /// </summary>
        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        /// <summary>
        /// Finishes at once; Android's OnBackPressed first pops the fragment back stack and
        /// finishes only when there was nothing to pop.
        /// </summary>
        public virtual void OnBackPressed() => Finish();

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        // The menu the action bar shows: the activity's items, then those of fragments that have an options menu.
        internal Menu OptionsMenu
        {
            get
            {
                if (_menu == null)
                {
                    var menu = new Menu();
                    if (OnCreateOptionsMenu(menu))
                    {
                        foreach (var fragment in FragmentManager.Added.Where(f => f.HasOptionsMenu).ToList())
                        {
                            fragment.OnCreateOptionsMenu(menu, MenuInflater);
                        }
                    }

                    _menu = menu;
                }

                return _menu;
            }
        }

        internal bool PerformOptionsItemSelected(IMenuItem item) =>
            OnOptionsItemSelected(item) || FragmentManager.Added.Where(f => f.HasOptionsMenu).ToList().Any(f => f.OnOptionsItemSelected(item));

        internal void PerformCreate()
        {
            State = LifecycleState.Created;
            // The saved state passed to OnCreate is always null here, so state is never restored
            // as on Android when an activity is recreated.
            OnCreate(null);
            FragmentManager.MoveToState(Fragment.ActivityCreatedState);
        }

        internal void PerformStart(bool restart)
        {
            if (restart)
            {
                OnRestart();
            }

            FragmentManager.ExecutePendingTransactions();
            OnStart();
            State = LifecycleState.Started;
            FragmentManager.MoveToState(Fragment.StartedState);
        }

        internal void PerformResume()
        {
            OnResume();
            State = LifecycleState.Resumed;
            FragmentManager.MoveToState(Fragment.ResumedState);
            EnsureDecor();
            _decor.DispatchAttachedToWindow();
            _menu = null;
        }

        internal void PerformPause()
        {
            FragmentManager.MoveToState(Fragment.StartedState);
            OnPause();
            State = LifecycleState.Started;
        }

        internal void PerformStop()
        {
            FragmentManager.MoveToState(Fragment.ActivityCreatedState);
            OnStop();
            State = LifecycleState.Created;
        }

        internal void PerformDestroy()
        {
            FragmentManager.MoveToState(Fragment.InitializingState);
            OnDestroy();
            State = LifecycleState.Destroyed;
            foreach (var dialog in AndroidHost.ShownDialogs.Where(d => ActivityStack.FindActivity(d.Context) == this).ToList())
            {
                dialog.Dismiss();
            }

            _decor?.DispatchDetachedFromWindow();
        }

        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        internal void MarkFinishing() => IsFinishing = true;

        private void EnsureDecor()
        {
            if (_decor == null)
            {
                _decor = new FrameLayout(this);
                _content = new FrameLayout(this) { Id = Android.Resource.Id.Content };
                _decor.AddView(_content);
            }
        }
    }
}
