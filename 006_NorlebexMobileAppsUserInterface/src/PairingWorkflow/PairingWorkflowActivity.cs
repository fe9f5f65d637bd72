/*
 * Runs the guided pairing screen. OnCreate sets the container layout, tells the view model to
 * start the pairing workflow, adds the introduction fragment only when the container is still
 * empty, installs the toolbar and sets a translated action-bar title. The workflow is ended in
 * OnStop only when the activity is finishing, so stops caused by backgrounding leave it running.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.UserInterface.Common;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    /// <summary>
    /// The Pairing Workflow activity. This is the guided pairing process for the device.
    /// </summary>
    [Activity(
        Theme = "@style/FuzionTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class PairingWorkflowActivity : ActionBarActivityBase
    {
        private Toolbar _activityToolbar;
        private const int FragmentContainerId = Resource.Id.fragment_container;

        private Toolbar ActivityToolbar
        {
            get { return _activityToolbar ?? (_activityToolbar = FindViewById<Toolbar>(Resource.Id.activity_toolbar)); }
        }

        private readonly PairingIntroductionViewModel _viewModel;

        public PairingWorkflowActivity()
            : base(Resource.Id.demo_bar_fragment_container)
        {
            _viewModel = CompositionRoot.Container.Resolve<PairingIntroductionViewModel>();
        }

        /// <summary>
        /// StartPairingWorkflow is called on every creation, including recreation.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Container);
            _viewModel.StartPairingWorkflow();
            InitializeFragment();
            InitializeToolbar();
            // Runs after InitializeToolbar so that the title goes to the toolbar installed as the
            // support action bar.
            SupportActionBar.Title = _viewModel.TranslationManager.Translate(Norlebex.MobileApps.Localization.LocalizationKeys.PairingIntroduction.Title);
        }

        protected override void OnStop()
        {
            // IsFinishing separates a real exit from a stop where the activity may return, and
            // only a real exit ends the workflow.
            if (IsFinishing)
            {
                _viewModel.EndPairingWorkflow();
            }

            base.OnStop();
        }

        private void InitializeFragment()
        {
            // After recreation the fragment manager has already restored a fragment into the
            // container. Adding a second one on top of it would duplicate the screen, so the
            // method returns early.
            var fragment = SupportFragmentManager.FindFragmentById(FragmentContainerId);
            if (fragment != null)
            {
                return;
            }

            // The introduction fragment is given this container id, which FragmentBase keeps as
            // FragmentContainerId for any LoadFragment calls the fragment makes.
            SupportFragmentManager.BeginTransaction()
                .Add(FragmentContainerId, new PairingIntroductionFragment(FragmentContainerId))
                .Commit();
        }

        private void InitializeToolbar()
        {
            if (ActivityToolbar != null)
            {
                SetSupportActionBar(ActivityToolbar);
            }
        }
    }
}
