/*
 * A fragment that displays the translated About page. It resolves its view model from the
 * composition container when the fragment is constructed. OnCreateView only inflates the layout.
 * Each OnStart starts the view model and then fills in the action bar title and every label, and
 * OnStop stops the view model. Most labels are set by pairing a resource id with a localization
 * key. The version title is the exception: its translated text is used as a format string and
 * filled with the version numbers.
 */
using System.ComponentModel;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;

namespace Norlebex.MobileApps.UserInterface.Help.About
{
    public sealed class AboutFragment : FragmentBase
    {
        /// <summary>
        /// The view model is resolved once for each fragment instance and kept for the fragment's
        /// whole lifetime.
        /// </summary>
        private readonly AboutViewModel _viewModel = CompositionRoot.Container.Resolve<AboutViewModel>();

        #region Wiring fields

        private TextView _titleTextView;
        #endregion Wiring fields

        public AboutFragment()
        {
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The view is not attached to the container here, because the fragment manager adds
            // the returned view itself.
            Android.Views.View view = inflater.Inflate(Resource.Layout.About, container, false);
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            // The view model is started before the labels are filled, and the labels are rewritten
            // on every start, not only on the first.
            _viewModel.Start();
            UpdateLabels();
        }

        public override void OnStop()
        {
            base.OnStop();

            _viewModel.Stop();
        }

        #region Private helper
        private void UpdateLabels()
        {
            Activity.SetActionBarTitle(_viewModel.TranslationManager.Translate(LocalizationKeys.Help.About));

            // The translated text is a composite format string whose placeholders {0}, {1} and {2}
            // receive the major, minor and patch versions. For example, "Version {0}.{1}.{2}" with
            // 2, 5 and 1 gives "Version 2.5.1".
            var version = _viewModel.TranslationManager.Translate(LocalizationKeys.About.remoteHD.Title);
            TitleTextView.Text = string.Format(CultureInfo.InvariantCulture, version, _viewModel.AppVersionSettings.MajorVersion, _viewModel.AppVersionSettings.MinorVersion, _viewModel.AppVersionSettings.PatchVersion);

            // Each call finds the view by id in this fragment and sets its text to the translation
            // of the key.
            Resource.Id.about_remoteHD_description.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.remoteHD.Description);

            Resource.Id.about_compatibility_title.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Compatibility.Title);
            Resource.Id.about_compatibility_description.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Compatibility.Description);

            Resource.Id.about_functionality_title.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Functionality.Title);
            Resource.Id.about_functionality_description.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Functionality.Description);

            // This pair takes its keys from the Privacy group, while the other entries use About
            // keys.
            Resource.Id.about_appPrivacyPolicy_title.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Privacy.PrivacyPolicy.Title);
            Resource.Id.about_appPrivacyPolicy_description.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Privacy.PrivacyPolicy.Description);

            Resource.Id.about_appTermsOfUse_title.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.TermsOfUse.Title);
            Resource.Id.about_appTermsOfUse_description.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.TermsOfUse.Description);

            Resource.Id.about_DorveniaInformation_title.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Dorvenia.Title);
            Resource.Id.about_DorveniaInformation_description.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Dorvenia.Description);

            Resource.Id.about_DorveniaLSECInformation_title.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Manufacturer.Title);
            Resource.Id.about_DorveniaLSECInformation_description.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Manufacturer.Description);

            Resource.Id.about_disclaimer_title.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Disclaimer.Title);
            Resource.Id.about_disclaimer_description.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Disclaimer.Description);
        }
        #endregion Private helper

        #region View components

        public TextView TitleTextView
        {
            get
            {
                if (_titleTextView == null)
                {
                    // This searches the fragment's view, so it only works after OnCreateView has
                    // returned one, which is the case by the time OnStart runs.
                    _titleTextView = View.FindViewById<TextView>(Resource.Id.about_title);
                }
                return _titleTextView;
            }
        }
  
        #endregion View components
    }
}
