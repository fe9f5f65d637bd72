/*
 * Gives every action-bar activity in the app a shared base that handles back navigation, the demo
 * bar and dialogs requested from elsewhere. OnStart clears the default toolbar title, loads the
 * demo-bar fragment and then subscribes to demo-setting changes and to dialog requests. OnStop
 * drops them again. Work that needs a resumed activity goes through RunWhenUnpaused, which runs
 * the action at once or queues it until OnResume; OnStop throws away anything still queued. Both
 * Back and the toolbar Home button pop the support fragment back stack, and they finish the
 * activity only when that stack is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Calligraphy;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.UserInterface.Common.Presenter;
using Norlebex.MobileApps.UserInterface.Controls.Windows;
using Norlebex.MobileApps.UserInterface.Demo;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.Services;
using Norlebex.MobileApps.UserInterface.Threading;

namespace Norlebex.MobileApps.UserInterface.Common
{
    public abstract class ActionBarActivityBase : ActionBarActivity
    {
        /// <summary>
        /// Resolved from the container when the instance is created, before any lifecycle method
        /// runs. Its ShowDialogRequested event is subscribed only between OnStart and OnStop.
        /// </summary>
        private readonly IActivityDialogService _dialogService = CompositionRoot.Container.Resolve<IActivityDialogService>();

        /// <summary>
        /// Layout id of the container that holds the demo bar, supplied by the subclass
        /// constructor.
        /// </summary>
        private readonly int _demoBarFragmentContainerId;
        /// <summary>
        /// Actions deferred while the activity is paused. They run in insertion order on resume and
        /// are cleared on stop.
        /// </summary>
        private readonly IList<Action> _queuedActions = new List<Action>();
        private DemoFragment _demoFragment;
        private DemoBarViewModel _demoBarViewModel;
        private bool _isPaused;

        private TextView _activityToolbarTitle;
        private FrameLayout _demoBarFragmentContainer;

        /// <summary>
        /// Looked up lazily because FindViewById only finds the view after the subclass has set its
        /// content view. A null result is not cached, so the next access tries the lookup again.
        /// </summary>
        private FrameLayout DemoBarFragmentContainer
        {
            get
            {
                return _demoBarFragmentContainer ?? (_demoBarFragmentContainer =
                    FindViewById<FrameLayout>(_demoBarFragmentContainerId));
            }
        }

        protected TextView ActivityToolbarTitle
        {
            get { return _activityToolbarTitle ?? (_activityToolbarTitle = FindViewById<TextView>(Resource.Id.activity_toolbar_title)); }
        }

        protected ActionBarActivityBase(int demoBarFragmentContainerId)
        {
            _demoBarFragmentContainerId = demoBarFragmentContainerId;
        }

        /// <summary>
        /// Wraps the base context with Calligraphy's wrapper, so that views inflated by this
        /// activity go through that library.
        /// </summary>
        protected override void AttachBaseContext(Context context)
        {
            var calligraphyContext = CalligraphyContextWrapper.Wrap(context);
            base.AttachBaseContext(calligraphyContext);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toolbar Home/Up button takes the same route as hardware Back. The base
            // implementation still runs afterwards.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                NavigateBack();
            }

            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            NavigateBack();
        }

        /// <summary>
        /// Order matters here: LoadDemoBarFragment resolves _demoBarViewModel, and RegisterEvents
        /// dereferences it, so swapping these two calls would throw.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            ClearDefaultSupportActionBarTitle();
            LoadDemoBarFragment();
            RegisterEvents();
        }

        protected override void OnPause()
        {
            base.OnPause();
            _isPaused = true;
        }

        protected override void OnResume()
        {
            base.OnResume();
            _isPaused = false;
            InvokeQueuedActions();
        }

        protected override void OnStop()
        {
            base.OnStop();
            // Actions queued during a pause that never reached OnResume are discarded rather than
            // run on a stopped activity.
            _queuedActions.Clear();
            UnregisterEvents();
        }

        public void SetActionBarTitle(string title)
        {
            ActivityToolbarTitle.Text = title;
        }

        protected void LoadDemoBarFragment()
        {
            _demoFragment = new DemoFragment();
            _demoBarViewModel = CompositionRoot.Container.Resolve<DemoBarViewModel>();
            SupportFragmentManager.BeginTransaction()
                .Replace(_demoBarFragmentContainerId, _demoFragment)
                .Commit();
            UpdateIsDemoBarShown();
        }

        /// <summary>
        /// Pops the whole back stack (null name with the inclusive flag) before replacing. As a
        /// result at most one entry is ever stacked. For example, after Settings and then Help,
        /// both added with addToBackStack, the count is 1 and Back returns to the fragment that was
        /// present before the first entry.
        /// </summary>
        protected void SetFragmentInContainer(int fragmentContainerId, FragmentBase fragment, bool addToBackStack)
        {
            SupportFragmentManager.PopBackStack(null, Android.Support.V4.App.FragmentManager.PopBackStackInclusive);

            var fragmentTransaction = SupportFragmentManager.BeginTransaction()
                .Replace(fragmentContainerId, fragment);

            if (addToBackStack)
            {
                fragmentTransaction.AddToBackStack(null);
            }

            fragmentTransaction.Commit();
        }

        /// <summary>
        /// While paused, the action is queued for InvokeQueuedActions. Otherwise it runs
        /// synchronously on the calling thread.
        /// </summary>
        protected void RunWhenUnpaused(Action action)
        {
            if (_isPaused)
            {
                _queuedActions.Add(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Pops one fragment when the back stack has entries. With an empty stack it finishes the
        /// activity.
        /// </summary>
        private void NavigateBack()
        {
            if (SupportFragmentManager.BackStackEntryCount > 0)
            {
                SupportFragmentManager.PopBackStack();
            }
            else
            {
                Finish();
            }
        }

        private bool HasDemoBar()
        {
            return _demoFragment != null;
        }

        /// <summary>
        /// Does nothing until LoadDemoBarFragment has created the fragment. Once it has, the
        /// container is shown only while demo mode is enabled and is removed from layout (Gone)
        /// otherwise.
        /// </summary>
        private void UpdateIsDemoBarShown()
        {
            if (HasDemoBar())
            {
                DemoBarFragmentContainer.Visibility = _demoBarViewModel.DemoSettings.IsDemoEnabled ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        private void OnDemoSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the IsDemoEnabled property affects visibility. The update is marshalled to the
            // UI thread whichever thread raised the event.
            if (e.PropertyName == "IsDemoEnabled")
            {
                RunOnUiThread(UpdateIsDemoBarShown);
            }
        }

        private void OnShowDialogRequested(object sender, EventArgs<IActivityDialog> eventArgs)
        {
            // Showing a dialog needs a resumed activity, so the request moves to the UI thread and
            // then waits for the resume.
            RunOnUiThread(() => RunWhenUnpaused(() =>
            {
                var dialog = eventArgs.Data;
                // A request carrying no dialog is ignored.
                if (dialog != null)
                {
                    dialog.ShowDialog(this);
                }
            }));
        }

        private void InvokeQueuedActions()
        {
            // Queued actions run with _isPaused already false, so any RunWhenUnpaused call made
            // inside them executes immediately instead of adding to the list during enumeration.
            foreach (var queuedAction in _queuedActions)
            {
                queuedAction();
            }
            _queuedActions.Clear();
        }

        private void RegisterEvents()
        {
            _demoBarViewModel.DemoSettings.PropertyChanged += OnDemoSettingsPropertyChanged;
            _dialogService.ShowDialogRequested += OnShowDialogRequested;
        }

        /// <summary>
        /// Mirrors RegisterEvents so that handlers are attached exactly once per start/stop cycle.
        /// </summary>
        private void UnregisterEvents()
        {
            _demoBarViewModel.DemoSettings.PropertyChanged -= OnDemoSettingsPropertyChanged;
            _dialogService.ShowDialogRequested -= OnShowDialogRequested;
        }

        private void ClearDefaultSupportActionBarTitle()
        {
            SupportActionBar.Title = string.Empty;
        }
    }
}
