/*
 * Shows the help menu of the settings screens: a fragment whose eight buttons open instruction,
 * troubleshooting, links, about, support and privacy screens as separate activities, plus one
 * button that runs a view model command instead. OnCreateView inflates the layout and caches the
 * buttons. OnStart starts the view model, translates the title and labels through the view model's
 * translation manager, and attaches click handlers. OnStop stops the view model and detaches those
 * handlers, so taps are handled only between start and stop. The buttons must already be found
 * before OnStart runs.
 */
using System;
using Android.App;
using Android.Views;
using Android.OS;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.Settings.Help.About;
using Norlebex.MobileApps.UserInterface.Settings.Help.Instructions;
using Norlebex.MobileApps.UserInterface.Settings.Help.Links;
using Norlebex.MobileApps.UserInterface.Settings.Help.PrivacyPolicy;
using Norlebex.MobileApps.UserInterface.Settings.Help.Support;
using Norlebex.MobileApps.UserInterface.Settings.Help.Troubleshooting;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.Help
{
    /// <summary>
    /// Its state is the eight cached button references plus one view model taken from the
    /// composition container.
    /// </summary>
    public sealed class HelpFragment : Fragment
    {
        #region Fields

        /// <summary>
        /// These stay null until OnCreateView runs, and RegisterButtons and UnregisterButtons read
        /// them afterwards. If the layout lacks one of these ids, FindViewById leaves that field
        /// null and the later += throws a NullReferenceException.
        /// </summary>
        private Button _comPilot2InstructionsButton;
        private Button _comPilotAirInstructionsButton;
        private Button _troubleshootingButton;
        private Button _linksButton;
        private Button _supportAppButton;
        private Button _aboutButton;
        private Button _supportButton;
        private Button _privacyPolicyButton;
        /// <summary>
        /// Resolved in the field initializer, once per fragment object, so the same view model
        /// instance serves every start/stop cycle of this fragment.
        /// </summary>
        private readonly HelpViewModel _viewModel = CompositionRoot.Container.Resolve<HelpViewModel>();

        #endregion

        #region Lifecycle Methods

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false: container supplies layout parameters only, and the fragment
            // framework adds the returned view to it.
            View view = inflater.Inflate(Resource.Layout.Fragment_Help, container, false);
            _comPilot2InstructionsButton = view.FindViewById<Button>(Resource.Id.ComPilot2InstructionsButton);
            _comPilotAirInstructionsButton = view.FindViewById<Button>(Resource.Id.ComPilotAirInstructionsButton);
            _troubleshootingButton = view.FindViewById<Button>(Resource.Id.TroubleshootingButton);
            _linksButton = view.FindViewById<Button>(Resource.Id.LinksButton);
            _supportAppButton = view.FindViewById<Button>(Resource.Id.SupportAppButton);
            _aboutButton = view.FindViewById<Button>(Resource.Id.AboutButton);
            _supportButton = view.FindViewById<Button>(Resource.Id.SupportButton);
            _privacyPolicyButton = view.FindViewById<Button>(Resource.Id.PrivacyPolicyButton);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            // The view model is started before TranslateLabels, which reads its
            // TranslationManager, and before any button can fire its command.
            _viewModel.Start();
            TranslateLabels();
            // Handlers are attached on every start and detached on every stop. Without that
            // pairing, a second start would add each handler again, and one tap would then open
            // its screen twice.
            RegisterButtons();
        }

        public override void OnStop()
        {
            base.OnStop();

            _viewModel.Stop();
            // -= removes the same method groups that += added, because delegates to the same
            // instance method compare equal.
            UnregisterButtons();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Activity is the hosting activity. Handlers are subscribed only between OnStart and
        /// OnStop, so the fragment is attached whenever this runs.
        /// </summary>
        private void OnComPilot2InstructionsButtonClick(object sender, EventArgs e)
        {
            Activity.StartActivity(typeof(ComPilot2HelpActivity));
        }

        /// <summary>
        /// Opens ComPilotAir2HelpActivity, the host of ComPilotAir2HelpFragment.
        /// </summary>
        private void OnComPilotAirInstructionsButtonClick(object sender, EventArgs e)
        {
            Activity.StartActivity(typeof(ComPilotAir2HelpActivity));
        }

        private void OnTroubleshootingButtonClick(object sender, EventArgs e)
        {
            Activity.StartActivity(typeof(TroubleshootingActivity));
        }

        private void OnLinksButtonClick(object sender, EventArgs e)
        {
            Activity.StartActivity(typeof(LinksActivity));
        }

        /// <summary>
        /// The only button that starts no activity here; it runs the view model's command with a
        /// null parameter.
        /// </summary>
        private void OnSupportAppButtonClick(object sender, EventArgs e)
        {
            _viewModel.LaunchSupportAppCommand.Execute(null);
        }

        private void OnAboutButtonClick(object sender, EventArgs e)
        {
            Activity.StartActivity(typeof(AboutActivity));
        }

        private void OnSupportButtonClick(object sender, EventArgs e)
        {
            Activity.StartActivity(typeof(SupportActivity));
        }

        private void OnPrivacyPolicyButtonClick(object sender, EventArgs e)
        {
            Activity.StartActivity(typeof(PrivacyPolicyActivity));
        }

        private void RegisterButtons()
        {
            _comPilot2InstructionsButton.Click += OnComPilot2InstructionsButtonClick;
            _comPilotAirInstructionsButton.Click += OnComPilotAirInstructionsButtonClick;
            _troubleshootingButton.Click += OnTroubleshootingButtonClick;
            _linksButton.Click += OnLinksButtonClick;
            _supportAppButton.Click += OnSupportAppButtonClick;
            _aboutButton.Click += OnAboutButtonClick;
            _supportButton.Click += OnSupportButtonClick;
            _privacyPolicyButton.Click += OnPrivacyPolicyButtonClick;
        }

        private void UnregisterButtons()
        {
            _comPilot2InstructionsButton.Click -= OnComPilot2InstructionsButtonClick;
            _comPilotAirInstructionsButton.Click -= OnComPilotAirInstructionsButtonClick;
            _troubleshootingButton.Click -= OnTroubleshootingButtonClick;
            _linksButton.Click -= OnLinksButtonClick;
            _supportAppButton.Click -= OnSupportAppButtonClick;
            _aboutButton.Click -= OnAboutButtonClick;
            _supportButton.Click -= OnSupportButtonClick;
            _privacyPolicyButton.Click -= OnPrivacyPolicyButtonClick;
        }

        /// <summary>
        /// Sets the host's title, which needs the host to derive from ActivityBase; otherwise the
        /// cast throws InvalidCastException. Each label then passes its view id, this fragment, the
        /// view model's translation manager and a localization key to TranslateViewText. This runs
        /// on every OnStart, so the texts are applied again each time the screen starts.
        /// </summary>
        private void TranslateLabels()
        {
            ((ActivityBase)Activity).SetActivityTitleTranslation(LocalizationKeys.Help.Title);
            // The section headline takes its key from the Help.Instructions group, not from Help
            // directly like the button labels below.
            Resource.Id.InformationHeadlineTextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.Title);
            Resource.Id.ComPilot2InstructionsButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.ComPilot2Instructions);
            Resource.Id.ComPilotAirInstructionsButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.ComPilotAirInstructions);
            Resource.Id.TroubleshootingButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Troubleshooting);
            Resource.Id.LinksButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Links);
            Resource.Id.SupportAppButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Apps.SupportApp);
            Resource.Id.AboutButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.About);
            Resource.Id.SupportButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Support);
            Resource.Id.PrivacyPolicyButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Privacy);
        }

        #endregion
    }
}
