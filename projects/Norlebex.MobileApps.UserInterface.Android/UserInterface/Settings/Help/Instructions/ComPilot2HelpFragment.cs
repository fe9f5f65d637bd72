/*
 * Shows the ComPilot2 instruction page, a fragment that inflates a fixed layout. On each start it
 * starts its view model and applies translated texts to the activity title, four section headlines
 * and thirteen item titles. On stop it only stops the view model. It keeps no view references and
 * subscribes to no events, so OnCreateView returns the inflated layout unchanged and OnStop has
 * nothing to detach.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;
using Android.OS;
using Norlebex.MobileApps.Localization;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.Instructions
{
    public sealed class ComPilot2HelpFragment : Fragment
    {
        #region Fields

        /// <summary>
        /// Resolved once, when the fragment object is constructed.
        /// </summary>
        private readonly ComPilot2HelpViewModel _viewModel = CompositionRoot.Container.Resolve<ComPilot2HelpViewModel>();

        #endregion

        #region Lifecycle Methods

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment framework adds the returned view to
            // container itself.
            var view = inflater.Inflate(Resource.Layout.Fragment_Help_Instructions_ComPilot2, container, false);
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            // Started before TranslateLabels reads its TranslationManager.
            _viewModel.Start();
            TranslateLabels();
        }

        public override void OnStop()
        {
            base.OnStop();

            // Only the view model needs stopping; this fragment attached no handlers.
            _viewModel.Stop();
        }
        #endregion

        #region Methods

        /// <summary>
        /// The cast requires the host to derive from ActivityBase, which ComPilot2HelpActivity does
        /// through SingleFragmentActivityBase as the Activity namespace shows only if that base
        /// derives from it; any other host makes the cast throw InvalidCastException. The title key
        /// is the same one HelpFragment uses for the button that opens this page.
        /// </summary>
        private void TranslateLabels()
        {
            ((ActivityBase)Activity).SetActivityTitleTranslation(LocalizationKeys.Help.ComPilot2Instructions);
            // The four headline keys come from the shared Help.Instructions group; the item titles
            // below use the ComPilot2 group.
            Resource.Id.ButtonsHeadlineTextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.Buttons);
            Resource.Id.InputsHeadlineTextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.Inputs);
            Resource.Id.IndicatorLightsHeadlineTextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.IndicatorLights);
            Resource.Id.OtherHeadlineTextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.Other);

            // Key numbers run on across sections: IndicatorLightsTitle01 to 11 map to Title01 to
            // Title11, then the Other section continues from Title12.
            Resource.Id.IndicatorLightsTitle01TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilot2.Title01);
            Resource.Id.IndicatorLightsTitle02TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilot2.Title02);
            Resource.Id.IndicatorLightsTitle03TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilot2.Title03);
            Resource.Id.IndicatorLightsTitle04TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilot2.Title04);
            Resource.Id.IndicatorLightsTitle05TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilot2.Title05);
            Resource.Id.IndicatorLightsTitle06TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilot2.Title06);
            Resource.Id.IndicatorLightsTitle07TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilot2.Title07);
            Resource.Id.IndicatorLightsTitle08TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilot2.Title08);
            Resource.Id.IndicatorLightsTitle09TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilot2.Title09);
            Resource.Id.IndicatorLightsTitle10TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilot2.Title10);
            Resource.Id.IndicatorLightsTitle11TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilot2.Title11);
            // OtherTitle01TextView takes Title12 and OtherTitle02TextView takes Title13, not the
            // Other group's own 01 and 02.
            Resource.Id.OtherTitle01TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilot2.Title12);
            Resource.Id.OtherTitle02TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilot2.Title13);
        }
        #endregion
    }
}
