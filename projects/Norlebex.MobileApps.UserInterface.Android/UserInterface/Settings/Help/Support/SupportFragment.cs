/*
 * Shows the support page as four title and text pairs: FAQ, troubleshooting, connection and user
 * guide. OnStart starts the view model before the labels are translated, and OnStop stops it. No
 * view references or handlers are kept, so the layout needs only the eight text views the resource
 * ids name.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.Support
{
    /// <summary>
    /// Support page: title and text pairs, all filled from translations on each start.
    /// </summary>
    public sealed class SupportFragment : Fragment
    {
        /// <summary>
        /// Resolved as the fragment object is built. Its TranslationManager is the single source of
        /// every string on the page.
        /// </summary>
        private readonly SupportViewModel _viewModel = CompositionRoot.Container.Resolve<SupportViewModel>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.Settings_Help_Support, container, false);
        }

        public override void OnStart()
        {
            base.OnStart();

            // Started before translating, so the translation manager is used only on a started
            // view model.
            _viewModel.Start();
            TranslateLabels();
        }

        public override void OnStop()
        {
            base.OnStop();

            _viewModel.Stop();
        }

        /// <summary>
        /// Sets the activity title first, which requires the host to derive from ActivityBase, then
        /// pairs each resource id with its key. A pair left out here keeps the text from the
        /// layout.
        /// </summary>
        private void TranslateLabels()
        {
            ((ActivityBase)Activity).SetActivityTitleTranslation(LocalizationKeys.Help.Support);

            Resource.Id.Support_FaqTitle.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Support.FAQ.Title);
            Resource.Id.Support_FaqText.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Support.FAQ.Description);
            Resource.Id.Support_TroubleshootingTitle.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Support.Troubleshooting.Title);
            Resource.Id.Support_TroubleshootingText.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Support.Troubleshooting.Description);
            Resource.Id.Support_ConnectionTitle.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Support.Connection.Title);
            Resource.Id.Support_ConnectionText.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Support.Connection.Description);
            Resource.Id.Support_UserGuideTitle.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Support.UserGuide.Title);
            Resource.Id.Support_UserGuideText.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Support.UserGuide.Description);
        }
    }
}
