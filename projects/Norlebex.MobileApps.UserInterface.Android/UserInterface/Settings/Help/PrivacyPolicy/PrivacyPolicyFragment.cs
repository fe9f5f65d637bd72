/*
 * Shows the privacy policy as a translated title and description. The layout is inflated without
 * keeping any view references. Each OnStart starts the view model and then fills the activity
 * title and both text views from its translation manager, and OnStop stops the view model again.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.PrivacyPolicy
{
    public sealed class PrivacyPolicyFragment : Fragment
    {
        private readonly PrivacyPolicyViewModel _viewModel = CompositionRoot.Container.Resolve<PrivacyPolicyViewModel>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.Settings_Help_PrivacyPolicy, container, false);
        }

        public override void OnStart()
        {
            base.OnStart();

            _viewModel.Start();
            TranslateLabels();
        }

        public override void OnStop()
        {
            base.OnStop();

            _viewModel.Stop();
        }

        /// <summary>
        /// Called after Start on every start, so the text follows the current language. The cast
        /// requires the hosting activity to derive from ActivityBase.
        /// </summary>
        private void TranslateLabels()
        {
            ((ActivityBase)Activity).SetActivityTitleTranslation(LocalizationKeys.Help.Privacy);

            Resource.Id.PrivacyPolicy_Title.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Privacy.PrivacyPolicy.Title);
            Resource.Id.PrivacyPolicy_Description.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Privacy.PrivacyPolicy.Description);
        }
    }
}
