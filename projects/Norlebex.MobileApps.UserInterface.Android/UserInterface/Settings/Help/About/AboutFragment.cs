/*
 * About screen that inflates a static layout and fills its text views from translations on each
 * start. The title is a translated format string filled with the app's major, minor and patch
 * version numbers. Every other section (description, compatibility, functionality, terms of use,
 * Elroto, manufacturer, disclaimer) gets its title and text from paired localization keys. The
 * view model is started before the labels are read and stopped in OnStop.
 */
using System.Globalization;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.Localization;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.About
{
    public sealed class AboutFragment : Fragment
    {
        /// <summary>
        /// Resolved when the fragment is constructed. TranslateLabels reads both TranslationManager
        /// and AppVersionSettings from it.
        /// </summary>
        private readonly AboutViewModel _viewModel = CompositionRoot.Container.Resolve<AboutViewModel>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.Settings_Help_About, container, false);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            _viewModel.Start();

            // Runs after OnCreateView, so View, the fragment's root, is available for the title
            // lookup.
            TranslateLabels();
        }

        public override void OnStop()
        {
            base.OnStop();

            _viewModel.Stop();
        }

        private void TranslateLabels()
        {
            var titleView = View.FindViewById<TextView>(Resource.Id.Settings_HelpAbout_Title);
            var aboutTitle = _viewModel.TranslationManager.Translate(LocalizationKeys.About.RcApp.Title);
            // The translated text is the format string, and the three version parts fill arguments
            // 0, 1 and 2. For example, "Version {0}.{1}.{2}" with 3, 4 and 1 gives "Version
            // 3.4.1". Invariant culture keeps the number formatting independent of the device
            // locale. A placeholder above {2} or a stray brace in the translation makes
            // string.Format throw FormatException.
            titleView.Text = string.Format(CultureInfo.InvariantCulture, aboutTitle, 
                _viewModel.AppVersionSettings.MajorVersion, _viewModel.AppVersionSettings.MinorVersion, _viewModel.AppVersionSettings.PatchVersion);

            // The remaining labels go through TranslateViewText, each view id paired with its
            // localization key.
            Resource.Id.Settings_HelpAbout_Description.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.RcApp.Description);

            Resource.Id.Settings_HelpAbout_CompatibilityTitle.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Compatibility.Title);
            Resource.Id.Settings_HelpAbout_CompatibilityText.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Compatibility.Description);

            Resource.Id.Settings_HelpAbout_FunctionalityTitle.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Functionality.Title);
            Resource.Id.Settings_HelpAbout_FunctionalityText.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Functionality.Description);

            Resource.Id.Settings_HelpAbout_TermsOfUseTitle.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.TermsOfUse.Title);
            Resource.Id.Settings_HelpAbout_TermsOfUseText.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.TermsOfUse.Description);

            Resource.Id.Settings_HelpAbout_ElrotoTitle.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Elroto.Title);
            Resource.Id.Settings_HelpAbout_ElrotoText.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Elroto.Description);

            Resource.Id.Settings_HelpAbout_ManufacturerTitle.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Manufacturer.Title);
            Resource.Id.Settings_HelpAbout_ManufacturerLabel.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Manufacturer.Description);

            Resource.Id.Settings_HelpAbout_DisclaimerTitle.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Disclaimer.Title);
            Resource.Id.Settings_HelpAbout_DisclaimerLabel.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Disclaimer.Description);
        }
    }
}
