/*
 * Shows one page of a view-pager introduction. OnCreateView inflates the page's layout, and every
 * OnStart fills its title and description text through the translation manager given to the
 * constructor, so the text is set again on each start rather than once at creation.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.UserInterface.Extensions;

namespace Norlebex.MobileApps.UserInterface.Introduction
{
    public sealed class IntroductionStageOneFragment : ViewPagerFragmentBase
    {
        private readonly ITranslationManager _translationManager;

        public IntroductionStageOneFragment(ITranslationManager translationManager)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The container is passed only for layout parameters and attachToRoot is false,
            // because the fragment machinery adds the returned view to the pager itself.
            var view = inflater.Inflate(Resource.Layout.IntroductionStageOneView, container, false);
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            TranslateLabels();
        }

        private void TranslateLabels()
        {
            // Each call pairs a view id from this page's layout with a localization key.
            Resource.Id.IntroductionStageOneLabelTitle.TranslateViewText<TextView>(this, _translationManager, LocalizationKeys.Introduction.StageOne.Title);
            Resource.Id.IntroductionStageOneLabelDescription.TranslateViewText<TextView>(this, _translationManager, LocalizationKeys.Introduction.StageOne.Description);
        }
    }
}
