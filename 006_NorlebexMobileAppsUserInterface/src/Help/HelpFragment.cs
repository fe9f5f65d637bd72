/*
 * Help menu screen with six buttons, each of which replaces the current content with a new help
 * fragment through LoadFragment. Cached button references are cleared in OnCreateView, so a new
 * view is searched afresh. Click handlers are added in OnStart and removed in OnStop, and the
 * labels and title are translated on every start.
 */
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.Help.About;
using Norlebex.MobileApps.UserInterface.Help.AccessoryConnectivity;
using Norlebex.MobileApps.UserInterface.Help.Instructions;
using Norlebex.MobileApps.UserInterface.Help.Troubleshooting;

namespace Norlebex.MobileApps.UserInterface.Help
{
    public sealed class HelpFragment : FragmentBase
    {
        /// <summary>
        /// Used here only for its translation manager.
        /// </summary>
        private readonly HelpViewModel _viewModel = CompositionRoot.Container.Resolve<HelpViewModel>();

        /// <summary>
        /// Each button is looked up in View on first access and kept until ResetCachedViews clears
        /// it.
        /// </summary>
        private Button _aboutButton;
        public Button AboutButton => _aboutButton ?? (_aboutButton = View.FindViewById<Button>(Resource.Id.HelpFragment_About));

        private Button _appInstructionsButton;
        public Button AppInstructionsButton => _appInstructionsButton ?? (_appInstructionsButton = View.FindViewById<Button>(Resource.Id.HelpFragment_AppInstructions));

        private Button _uDirect3InstructionsButton;
        public Button UDirect3InstructionsButton => _uDirect3InstructionsButton ?? (_uDirect3InstructionsButton = View.FindViewById<Button>(Resource.Id.HelpFragment_UDirect3Instructions));

        private Button _jalteviaInstructionsButton;
        public Button JalteviaInstructionsButton => _jalteviaInstructionsButton ?? (_jalteviaInstructionsButton = View.FindViewById<Button>(Resource.Id.HelpFragment_JalteviaInstructions));

        private Button _troubleshootingButton;
        public Button TroubleshootingButton => _troubleshootingButton ?? (_troubleshootingButton = View.FindViewById<Button>(Resource.Id.HelpFragment_Troubleshooting));

        private Button _connectionTestButton;
        public Button ConnectionTestButton => _connectionTestButton ?? (_connectionTestButton = View.FindViewById<Button>(Resource.Id.HelpFragment_ConnectionTest));

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // Clearing first makes the properties search the view being inflated now rather than
            // hand back buttons from an earlier view.
            ResetCachedViews();

            return inflater.Inflate(Resource.Layout.HelpFragment, container, false);
        }

        public override void OnStart()
        {
            // Handlers are registered before base.OnStart and the labels are set after it. Both
            // steps read the cached button properties, so the view must already exist.
            RegisterControlEvents();
            base.OnStart();
            UpdateLabels();
        }

        public override void OnStop()
        {
            UnregisterControlEvents();
            base.OnStop();
        }

        #region Events Handlers
        
        private void OnAboutButtonClicked(object sender, System.EventArgs e)
        {
            // Each click builds a new fragment instance, so no state carries over between visits.
            this.LoadFragment(new AboutFragment());
        }

        private void OnAppInstructionsButtonClicked(object sender, System.EventArgs e)
        {
            this.LoadFragment(new AppInstructionsFragment());
        }

        private void OnUDirect3InstructionsButtonClicked(object sender, System.EventArgs e)
        {
            this.LoadFragment(new UDirect3InstructionsFragment());
        }

        private void OnJalteviaInstructionsButtonClicked(object sender, System.EventArgs e)
        {
            this.LoadFragment(new JalteviaInstructionsFragment());
        }

        private void OnTroubleshootingButtonClicked(object sender, System.EventArgs e)
        {
            this.LoadFragment(new TroubleshootingFragment());
        }

        private void OnConnectionTestButtonClicked(object sender, System.EventArgs e)
        {
            // The connection test opens AccessoryConnectivityFragment.
            this.LoadFragment(new AccessoryConnectivityFragment());
        }

        #endregion

        #region Helpers

        private void RegisterControlEvents()
        {
            // This must stay in step with UnregisterControlEvents, or a handler would stay
            // attached to a button after OnStop.
            AboutButton.Click += OnAboutButtonClicked;
            AppInstructionsButton.Click += OnAppInstructionsButtonClicked;
            UDirect3InstructionsButton.Click += OnUDirect3InstructionsButtonClicked;
            JalteviaInstructionsButton.Click += OnJalteviaInstructionsButtonClicked;
            TroubleshootingButton.Click += OnTroubleshootingButtonClicked;
            ConnectionTestButton.Click += OnConnectionTestButtonClicked;
        }

        private void UnregisterControlEvents()
        {
            AboutButton.Click -= OnAboutButtonClicked;
            AppInstructionsButton.Click -= OnAppInstructionsButtonClicked;
            UDirect3InstructionsButton.Click -= OnUDirect3InstructionsButtonClicked;
            JalteviaInstructionsButton.Click -= OnJalteviaInstructionsButtonClicked;
            TroubleshootingButton.Click -= OnTroubleshootingButtonClicked;
            ConnectionTestButton.Click -= OnConnectionTestButtonClicked;
        }

        /// <summary>
        /// Resets the cached views. This is mainly to prevent MonoDroid related crashes when using the layout caching.
        /// </summary>
        public void ResetCachedViews()
        {
            // Only the fields are cleared. Each property fetches its button again from View on the
            // next access.
            _aboutButton = null;
            _appInstructionsButton = null;
            _uDirect3InstructionsButton = null;
            _jalteviaInstructionsButton = null;
            _troubleshootingButton = null;
            _connectionTestButton = null;
        }

        #endregion

        #region Localization

        private void UpdateLabels()
        {
            // Each button's text comes from its own key under LocalizationKeys.Help.
            Activity.SetActionBarTitle(_viewModel.TranslationManager.Translate(LocalizationKeys.Help.Title));
            AboutButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Help.About);
            AppInstructionsButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Help.AppInstructions);
            UDirect3InstructionsButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Help.UDirect3Instructions);
            JalteviaInstructionsButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Help.JalteviaInstructions);
            TroubleshootingButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Help.Troubleshooting);
            ConnectionTestButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Help.ConnectionTest);
        }

        #endregion
    }
}
