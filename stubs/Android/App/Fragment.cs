// Stand-in for Android.App.Fragment, FragmentManager and FragmentTransaction (Mono.Android): fragments follow their
// activity's lifecycle, their OnCreateView result goes into the container view; transactions run on the UI thread.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Fragment : Java.Lang.Object
    {
        internal const int InitializingState = 0;
        internal const int CreatedState = 1;
        internal const int ActivityCreatedState = 2;
        internal const int StartedState = 3;
        internal const int ResumedState = 4;

        public Fragment()
        {
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal int State { get; set; }

        internal int ContainerId { get; set; }

        internal ViewGroup Container { get; set; }

        public Activity Activity { get; internal set; }

        public View View { get; internal set; }

        public string Tag { get; internal set; }

        public int Id => ContainerId;

        public bool IsAdded { get; internal set; }

        public bool HasOptionsMenu { get; private set; }

        public FragmentManager FragmentManager => IsAdded ? Activity?.FragmentManager : null;

        public Resources Resources => Activity?.Resources ?? throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to Activity");

        public void SetHasOptionsMenu(bool hasMenu)
        {
            if (HasOptionsMenu != hasMenu)
            {
                HasOptionsMenu = hasMenu;
                Activity?.InvalidateOptionsMenu();
            }
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            if (Activity == null)
            {
                throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to Activity");
            }

            ActivityStack.Start(Activity, intent, requestCode, this);
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
    }

    public class FragmentManager : Java.Lang.Object
    {
        private readonly Activity _activity;
        private readonly List<Fragment> _added = new List<Fragment>();
        private readonly List<FragmentTransaction> _pending = new List<FragmentTransaction>();
        private int _state;
        private int _commits;
        private bool _executing;

        internal FragmentManager(Activity activity)
        {
            _activity = activity;
        }

        internal IReadOnlyList<Fragment> Added => _added;

        /// <summary>
        /// Always 0 in this stub, since transactions never enter a back stack here; Android counts
        /// the entries that were added with addToBackStack.
        /// </summary>
        public int BackStackEntryCount => 0;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentById(int id) => _added.LastOrDefault(f => f.ContainerId == id);

        public Fragment FindFragmentByTag(string tag) => tag == null ? null : _added.LastOrDefault(f => f.Tag == tag);

        // Transactions are never added to a back stack here, so there is nothing to pop.
        public void PopBackStack()
        {
        }

        public bool ExecutePendingTransactions()
        {
            if (_executing)
            {
                throw new Java.Lang.IllegalStateException("Recursive entry to executePendingTransactions");
            }

            var executed = false;
            _executing = true;
            try
            {
                while (_pending.Count > 0)
                {
                    var transaction = _pending[0];
                    _pending.RemoveAt(0);
                    transaction.Run();
                    executed = true;
                }
            }
            finally
            {
                _executing = false;
            }

            if (executed)
            {
                _activity.InvalidateOptionsMenu();
            }

            return executed;
        }

        internal int Enqueue(FragmentTransaction transaction)
        {
            _pending.Add(transaction);
            Looper.MainLooper.Post(() =>
            {
                if (!_executing && _activity.State != Activity.LifecycleState.Destroyed)
                {
                    ExecutePendingTransactions();
                }
            });
            return _commits++;
        }

        internal void Add(int containerId, Fragment fragment, string tag)
        {
            if (fragment.IsAdded)
            {
                throw new Java.Lang.IllegalStateException("Fragment already added: " + fragment);
            }

            fragment.ContainerId = containerId;
            fragment.Tag = tag;
            fragment.Activity = _activity;
            fragment.IsAdded = true;
            _added.Add(fragment);
            MoveFragment(fragment, _state);
        }

        internal void Remove(Fragment fragment)
        {
            if (!_added.Remove(fragment))
            {
                return;
            }

            MoveFragment(fragment, Fragment.InitializingState);
            fragment.IsAdded = false;
            fragment.Activity = null;
        }

        internal void Replace(int containerId, Fragment fragment, string tag)
        {
            foreach (var old in _added.Where(f => f.ContainerId == containerId && f != fragment).ToList())
            {
                Remove(old);
            }

            if (!fragment.IsAdded)
            {
                Add(containerId, fragment, tag);
            }
        }

        internal void MoveToState(int state)
        {
            _state = state;
            foreach (var fragment in _added.ToList())
            {
                MoveFragment(fragment, state);
            }

            if (state == Fragment.InitializingState)
            {
                foreach (var fragment in _added.ToList())
                {
                    fragment.IsAdded = false;
                    fragment.Activity = null;
                }

                _added.Clear();
                _pending.Clear();
            }
        }

        private void MoveFragment(Fragment f, int target)
        {
            if (f.State < target)
            {
                if (f.State < Fragment.CreatedState)
                {
                    // savedInstanceState is always null in this stub, here and for OnCreateView
                    // and OnActivityCreated, whereas Android passes the saved Bundle when a
                    // fragment is recreated.
                    f.OnCreate(null);
                    f.State = Fragment.CreatedState;
                }

                if (target >= Fragment.ActivityCreatedState && f.State < Fragment.ActivityCreatedState)
                {
                    ViewGroup container = null;
                    if (f.ContainerId != 0)
                    {
                        container = _activity.FindViewById(f.ContainerId) as ViewGroup
                                    ?? throw new Java.Lang.IllegalArgumentException(string.Format("No view found for id 0x{0:x} ({1}) for fragment {2}", f.ContainerId, AndroidHost.IdName(f.ContainerId), f.GetType().Name));
                    }

                    f.Container = container;
                    f.View = f.OnCreateView(_activity.LayoutInflater, container, null);
                    if (f.View != null && container != null)
                    {
                        container.AddView(f.View);
                    }

                    f.OnActivityCreated(null);
                    f.State = Fragment.ActivityCreatedState;
                }

                if (target >= Fragment.StartedState && f.State < Fragment.StartedState)
                {
                    f.OnStart();
                    f.State = Fragment.StartedState;
                }

                if (target >= Fragment.ResumedState && f.State < Fragment.ResumedState)
                {
                    f.OnResume();
                    f.State = Fragment.ResumedState;
                }
            }
            else if (f.State > target)
            {
                if (f.State >= Fragment.ResumedState && target < Fragment.ResumedState)
                {
                    f.OnPause();
                    f.State = Fragment.StartedState;
                }

                if (f.State >= Fragment.StartedState && target < Fragment.StartedState)
                {
                    f.OnStop();
                    f.State = Fragment.ActivityCreatedState;
                }

                if (f.State >= Fragment.ActivityCreatedState && target < Fragment.ActivityCreatedState)
                {
                    f.OnDestroyView();
                    if (f.View != null)
                    {
                        f.Container?.RemoveView(f.View);
                    }

                    f.View = null;
                    f.Container = null;
                    f.State = Fragment.CreatedState;
                }

                if (f.State >= Fragment.CreatedState && target < Fragment.CreatedState)
                {
                    f.OnDestroy();
                    f.State = Fragment.InitializingState;
                }
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager _manager;
        private readonly List<Action> _operations = new List<Action>();
        private bool _committed;

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            _operations.Add(() => _manager.Add(containerViewId, fragment, tag));
            return this;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            _operations.Add(() => _manager.Replace(containerViewId, fragment, null));
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            _operations.Add(() => _manager.Remove(fragment));
            return this;
        }

        public int Commit()
        {
            if (_committed)
            {
                throw new Java.Lang.IllegalStateException("commit already called");
            }

            _committed = true;
            // Returns a running count that starts at 0 for each manager; Android returns the back
            // stack entry id, or a negative number when the transaction was not added to the back
            // stack.
            return _manager.Enqueue(this);
        }

        internal void Run()
        {
            foreach (var operation in _operations)
            {
                operation();
            }
        }
    }
}
