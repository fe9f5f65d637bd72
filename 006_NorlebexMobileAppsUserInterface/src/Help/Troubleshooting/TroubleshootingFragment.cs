/*
 * Troubleshooting menu with two buttons. Each opens a TroubleshootingSectionFragment built from a
 * descriptor list held by the view model, then logs an analytics screen. The new fragment replaces
 * the content of FragmentContainerId and goes onto the back stack, so Back returns to this menu.
 * Handlers and the view model are started in OnStart and stopped in OnStop, and cached buttons are
 * cleared on each view creation.
 */
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;

namespace Norlebex.MobileApps.UserInterface.Help.Troubleshooting
{
    public sealed class TroubleshootingFragment : FragmentBase
    {
        private readonly TroubleshootingViewModel _viewModel = CompositionRoot.Container.Resolve<TroubleshootingViewModel>();
    
        /// <summary>
        /// Parameterless constructor, used when HelpFragment loads this screen. The other
        /// constructor passes a container id to the base class, which StartFragment then uses.
        /// </summary>
        public TroubleshootingFragment()
        {
        }

        public TroubleshootingFragment(int fragmentContainerId) : base(fragmentContainerId)
        {
        }

        /// <summary>
        /// Looked up in View on first access and cached until ResetCachedViews runs.
        /// </summary>
        private Button _systemCheckButton;
        public Button SystemCheckButton => _systemCheckButton ?? (_systemCheckButton = View.FindViewById<Button>(Resource.Id.TroubleshootingFragment_SystemCheck));

        private Button _streamingCheckButton;
        public Button StreamingCheckButton => _streamingCheckButton ?? (_streamingCheckButton = View.FindViewById<Button>(Resource.Id.TroubleshootingFragment_StreamingCheck));

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            ResetCachedViews();

            return inflater.Inflate(Resource.Layout.TroubleshootingFragment, container, false);
        }

        public override void OnStart()
        {
            base.OnStart();
            RegisterControlEvents();
            // Handlers are registered before the view model starts, and the labels are set last.
            _viewModel.Start();
            UpdateLabels();
        }

        public override void OnStop()
        {
            // Here base.OnStop runs before the handlers are removed and the view model is stopped.
            base.OnStop();
            UnregisterControlEvents();
            _viewModel.Stop();
        }

        #region Event Handlers

        private void OnSystemCheckButtonClicked(object sender, System.EventArgs e)
        {
            // The descriptors are handed to the section fragment when it is constructed, and the
            // localization key then names the logged analytics screen.
            StartFragment(new TroubleshootingSectionFragment(_viewModel.SystemCheckItemDescriptors));
            _viewModel.LogAnalyticsScreen(LocalizationKeys.Troubleshooting.SystemCheck);
        }

        private void OnStreamingCheckButtonClicked(object sender, System.EventArgs e)
        {
            StartFragment(new TroubleshootingSectionFragment(_viewModel.StreamingCheckItemDescriptors));
            _viewModel.LogAnalyticsScreen(LocalizationKeys.Troubleshooting.StreamingCheck);
        }

        #endregion

        #region Helpers

        private void RegisterControlEvents()
        {
            SystemCheckButton.Click += OnSystemCheckButtonClicked;
            StreamingCheckButton.Click += OnStreamingCheckButtonClicked;
        }

        private void UnregisterControlEvents()
        {
            SystemCheckButton.Click -= OnSystemCheckButtonClicked;
            StreamingCheckButton.Click -= OnStreamingCheckButtonClicked;
        }

        /// <summary>
        /// Replace swaps out whatever is shown in FragmentContainerId. AddToBackStack(null) records
        /// the transaction without a name, so Back restores this menu.
        /// </summary>
        private void StartFragment(Android.Support.V4.App.Fragment fragment)
        {
            FragmentManager
                .BeginTransaction()
                .Replace(FragmentContainerId, fragment)
                .SetTransition(Android.Support.V4.App.FragmentTransaction.TransitFragmentOpen)
                .AddToBackStack(null)
                .Commit();
        }

        /// <summary>
        /// Resets the cached views. This is mainly to prevent MonoDroid related crashes when using the layout caching.
        /// </summary>
        public void ResetCachedViews()
        {
            // The properties will look up both buttons again on next access, which requires View
            // to be set.
            _systemCheckButton = null;
            _streamingCheckButton = null;
        }

        #endregion

        #region Localization

        private void UpdateLabels()
        {
            // Both button labels use the same keys that the click handlers pass to
            // LogAnalyticsScreen.
            Activity.SetActionBarTitle(_viewModel.TranslationManager.Translate(LocalizationKeys.Troubleshooting.Title));
            SystemCheckButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Troubleshooting.SystemCheck);
            StreamingCheckButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Troubleshooting.StreamingCheck);
        }

        #endregion
    }
}
