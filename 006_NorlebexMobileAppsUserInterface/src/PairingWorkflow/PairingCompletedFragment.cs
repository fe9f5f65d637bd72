/*
 * Last pairing screen, which confirms completion and leads on to the main navigation screen. Up
 * navigation in the action bar is switched off when the view is created. OnStart translates the
 * title and texts and wires the done text as a button. A click finishes the pairing activity and
 * starts NavigationActivity in a new, cleared task.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.Navigation;
using AndroidFragment = Android.Support.V4.App.Fragment;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public sealed class PairingCompletedFragment : FragmentBase
    {
        private TextView _doneTextView;
        private readonly PairingCompletedViewModel _viewModel = CompositionRoot.Container.Resolve<PairingCompletedViewModel>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // With the home and up buttons disabled, the action bar offers no way back into the
            // pairing steps from this screen.
            Activity.SupportActionBar.SetDisplayHomeAsUpEnabled(false);
            Activity.SupportActionBar.SetHomeButtonEnabled(false);

            ResetCachedViews();
            return inflater.Inflate(Resource.Layout.pairing_completed, container, false);
        }

        public override void OnStart()
        {
            base.OnStart();

            RegisterControlEvents();
            UpdateLabels();
            _viewModel.Start();
        }

        public override void OnStop()
        {
            base.OnStop();

            UnregisterControlEvents();
            _viewModel.Stop();
        }

        public TextView DoneTextView
        {
            get
            {
                return _doneTextView ?? (_doneTextView = View.FindViewById<TextView>(Resource.Id.doneTextView));
            }
        }

        private void OnDoneClicked(object sender, System.EventArgs e)
        {
            StartRemoteControlActivity();
        }

        private void RegisterControlEvents()
        {
            DoneTextView.Click += OnDoneClicked;
        }

        private void UnregisterControlEvents()
        {
            DoneTextView.Click -= OnDoneClicked;
        }

        private void UpdateLabels()
        {
            Activity.SetActionBarTitle(_viewModel.TranslationManager.Translate(LocalizationKeys.PairingCompleted.Title));
            Resource.Id.headerTextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.PairingCompleted.Header);
            Resource.Id.doneTextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Enums.UserInterface.Localization.BasicWord.Done);
        }

        private void StartRemoteControlActivity()
        {
            // Finish only schedules the end of the activity, so the fragment is still attached and
            // can start the next activity right after.
            Activity.Finish();

            var intent = new Intent(Activity, typeof(NavigationActivity));
            // NewTask with ClearTask removes every activity of the task before NavigationActivity
            // starts, so back from it cannot return to pairing or the introduction.
            intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);

            StartActivity(intent);
        }

        public void ResetCachedViews()
        {
            _doneTextView = null;
        }
    }
}
