// Stand-in for the Android Support libraries (V4 LocalBroadcastManager and ViewPager, V13 FragmentPagerAdapter).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.Content
{
    // Broadcasts that stay inside the app; receivers get them on the UI thread with the app context.
    public sealed class LocalBroadcastManager : Java.Lang.Object
    {
        private static LocalBroadcastManager _instance;

        private LocalBroadcastManager(Context context)
        {
            Context = context;
        }

        private Context Context { get; }

        public static LocalBroadcastManager GetInstance(Context context)
        {
            lock (typeof(LocalBroadcastManager))
            {
                return _instance ?? (_instance = new LocalBroadcastManager(context.ApplicationContext));
            }
        }

        public void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => Broadcasts.Register(true, Context, receiver, filter, null);

        public void UnregisterReceiver(BroadcastReceiver receiver) => Broadcasts.Unregister(true, receiver);

        public bool SendBroadcast(Intent intent) => Broadcasts.Send(true, intent);
    }
}

namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        internal event EventHandler DataSetChanged;

        public abstract int Count { get; }

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) =>
            throw new Java.Lang.RuntimeException("Required method instantiateItem was not overridden");

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
        }

        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);

        public virtual void StartUpdate(ViewGroup container)
        {
        }

        public virtual void FinishUpdate(ViewGroup container)
        {
        }

        public void NotifyDataSetChanged() => DataSetChanged?.Invoke(this, EventArgs.Empty);
    }

    // Pages next to the current one are built too, as with Android's default off-screen limit of one.
    public class ViewPager : ViewGroup
    {
        private readonly Dictionary<int, Java.Lang.Object> _items = new Dictionary<int, Java.Lang.Object>();
        private PagerAdapter _adapter;
        private int _currentItem;

        public ViewPager(Context context) : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public PagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter != null)
                {
                    _adapter.DataSetChanged -= OnDataSetChanged;
                    _adapter.StartUpdate(this);
                    foreach (var item in _items)
                    {
                        _adapter.DestroyItem(this, item.Key, item.Value);
                    }

                    _adapter.FinishUpdate(this);
                }

                _items.Clear();
                _adapter = value;
                _currentItem = 0;
                if (_adapter != null)
                {
                    _adapter.DataSetChanged += OnDataSetChanged;
                    Populate();
                }
            }
        }

        public int CurrentItem
        {
            get => _currentItem;
            set
            {
                if (_adapter == null || _adapter.Count == 0)
                {
                    return;
                }

                var position = Math.Max(0, Math.Min(value, _adapter.Count - 1));
                if (position == _currentItem)
                {
                    return;
                }

                _currentItem = position;
                Populate();
                PageSelected?.Invoke(this, new PageSelectedEventArgs(position));
            }
        }

        internal IEnumerable<Android.Views.View> CurrentPageViews =>
            _adapter != null && _items.TryGetValue(_currentItem, out var item) ? Children.Where(c => _adapter.IsViewFromObject(c, item)) : Enumerable.Empty<Android.Views.View>();

        /// <summary>
        /// On a data change this stub only clamps the current position and adds missing neighbours,
        /// while the support ViewPager also asks the adapter where each existing item now belongs
        /// and rebuilds the pages it reports as gone.
        /// </summary>
        private void OnDataSetChanged(object sender, EventArgs e)
        {
            _currentItem = Math.Max(0, Math.Min(_currentItem, _adapter.Count - 1));
            Populate();
        }

        /// <summary>
        /// The support ViewPager destroys pages that fall outside the off-screen range, but this
        /// stub never does, so _items only grows until the adapter is replaced.
        /// </summary>
        private void Populate()
        {
            _adapter.StartUpdate(this);
            for (var position = Math.Max(0, _currentItem - 1); position <= Math.Min(_adapter.Count - 1, _currentItem + 1); position++)
            {
                if (!_items.ContainsKey(position))
                {
                    _items[position] = _adapter.InstantiateItem(this, position);
                }
            }

            _adapter.FinishUpdate(this);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }
}

namespace Android.Support.V13.App
{
    // Pages are fragments of the given manager, added into the pager and found again by their tag.
    public abstract class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        private readonly Android.App.FragmentManager _fragmentManager;
        private Android.App.FragmentTransaction _transaction;

        protected FragmentPagerAdapter(Android.App.FragmentManager fm)
        {
            _fragmentManager = fm;
        }

        public abstract Android.App.Fragment GetItem(int position);

        public virtual long GetItemId(int position) => position;

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var name = "android:switcher:" + container.Id + ":" + GetItemId(position);
            var fragment = _fragmentManager.FindFragmentByTag(name);
            if (fragment == null)
            {
                fragment = GetItem(position);
                (_transaction ?? (_transaction = _fragmentManager.BeginTransaction())).Add(container.Id, fragment, name);
            }

            return fragment;
        }

        /// <summary>
        /// The support FragmentPagerAdapter detaches the fragment here and keeps it in the manager,
        /// but this stub removes it instead.
        /// </summary>
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            (_transaction ?? (_transaction = _fragmentManager.BeginTransaction())).Remove((Android.App.Fragment)@object);
        }

        public override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object) => ((Android.App.Fragment)@object).View == view;

        public override void FinishUpdate(ViewGroup container)
        {
            if (_transaction != null)
            {
                _transaction.Commit();
                _transaction = null;
                _fragmentManager.ExecutePendingTransactions();
            }
        }
    }
}
