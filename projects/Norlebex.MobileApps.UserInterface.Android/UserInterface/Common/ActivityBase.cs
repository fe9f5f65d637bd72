#region Using Directives

using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

using Calligraphy;

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.UserInterface.Controls.Windows;
using Norlebex.MobileApps.UserInterface.Services;

#endregion

namespace Norlebex.MobileApps.UserInterface.Common
{
    /// <summary>
    ///   Base class for all <see cref="Activity" /> implementations with the following features:
    ///   1) Support for typefaces (accessibility)
    ///   2) Queuing of actions while paused and showing of requested dialogs
    /// </summary>
    public abstract class ActivityBase : Activity
    {
        #region Fields

        /// <summary>
        /// Set in OnPause and cleared in OnResume; decides whether RunWhenUnpaused runs now or
        /// queues.
        /// </summary>
        private bool _isPaused;

        // Services
        private readonly IActivityDialogService _dialogService = CompositionRoot.Container.Resolve<IActivityDialogService>();
        private readonly ITranslationManager _translationManager = CompositionRoot.Container.Resolve<ITranslationManager>();
        private readonly IList<Action> _queuedActions = new List<Action>();
        private string _activityTitleTranslationKey;

        #endregion

        #region Constructors and Destructor
        protected ActivityBase()
        {
        }
        #endregion
        #region Methods

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Reapplies a key set through SetActivityTitleTranslation before OnCreate.
            if (!String.IsNullOrEmpty(_activityTitleTranslationKey))
            {
                Title = _translationManager.Translate(_activityTitleTranslationKey);
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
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

            // Actions queued while paused are dropped once the activity stops; they do not survive
            // into the next start.
            _queuedActions.Clear();

            // Dialog requests are only received between OnStart and OnStop, so no dialog is shown
            // on a stopped activity.
            UnregisterEvents();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Handle the action bar back navigation (Up button)
            if (item.ItemId == Android.Resource.Id.Home)
            {
                NavigateBack();
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void AttachBaseContext(Context context)
        {
            // Wrapping the context lets Calligraphy apply its typefaces to every inflated view of
            // the activity.
            base.AttachBaseContext(new CalligraphyContextWrapper(context));
        }

        /// <summary>
        /// The key is kept so OnCreate can translate the title again.
        /// </summary>
        public void SetActivityTitleTranslation(string translationKey)
        {
            _activityTitleTranslationKey = translationKey;
            Title = _translationManager.Translate(translationKey);
        }

        /// <summary>
        /// Runs the action immediately if we're not paused; otherwise queues it
        /// until the activity is resumed. This is done because there are situations
        /// where we may need to relay some code after the activity is available,
        /// but only if it's not paused.
        /// </summary>
        /// <param name="action">Given action</param>
        protected void RunWhenUnpaused(Action action)
        {
            if (!_isPaused)
                action();
            else
                _queuedActions.Add(action);
        }

        private void OnShowDialogRequested(object sender, Core.Common.Events.EventArgs<IActivityDialog> eventArgs)
        {
            // Moved to the UI thread, since the dialog service may raise the event from any thread,
            // and there queued while paused.
            RunOnUiThread(() => RunWhenUnpaused(() =>
            {
                IActivityDialog dialog = eventArgs.Data;
                
                if (dialog != null)
                {
                    dialog.ShowDialog(this);
                }
            }));
        }

        private void NavigateBack()
        {
            // Up pops the fragment back stack first and finishes the activity only when it is
            // empty.
            if (FragmentManager.BackStackEntryCount > 0)
            {
                FragmentManager.PopBackStack();
            }
            else
            {
                Finish();
            }
        }

        /// <summary>
        /// The queue is cleared only after all actions run; an action that throws leaves the rest
        /// queued.
        /// </summary>
        private void InvokeQueuedActions()
        {
            foreach (var action in _queuedActions)
            {
                action();
            }
            _queuedActions.Clear();
        }

        private void RegisterEvents()
        {
            _dialogService.ShowDialogRequested += OnShowDialogRequested;
        }

        private void UnregisterEvents()
        {
            _dialogService.ShowDialogRequested -= OnShowDialogRequested;
        }

        #endregion
    }
}
