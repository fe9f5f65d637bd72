/*
 * Shows the ComPilotAir instruction page in the same way as the ComPilot2 page. On each start it
 * starts its view model and applies translated texts to the activity title, three section
 * headlines and eight item titles. On stop it only stops the view model. The layout reuses view id
 * names of the ComPilot2 layout, such as ButtonsHeadlineTextView and OtherTitle01TextView, but
 * each id is given its own key here.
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
    public sealed class ComPilotAir2HelpFragment : Fragment
    {
        #region Fields

        /// <summary>
        /// The view model type is ComPilotAirHelpViewModel, even though the fragment and activity
        /// names carry a 2.
        /// </summary>
        private readonly ComPilotAirHelpViewModel _viewModel = CompositionRoot.Container.Resolve<ComPilotAirHelpViewModel>();

        #endregion

        #region Lifecycle Methods

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.Fragment_Help_Instructions_ComPilotAir, container, false);
            return view;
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
        #endregion

        #region Methods

        /// <summary>
        /// Unlike the ComPilot2 page, there is no IndicatorLights headline; only the Buttons,
        /// Inputs and Other headlines are set.
        /// </summary>
        private void TranslateLabels()
        {
            ((ActivityBase)Activity).SetActivityTitleTranslation(LocalizationKeys.Help.ComPilotAirInstructions);
            Resource.Id.ButtonsHeadlineTextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.Buttons);
            Resource.Id.InputsHeadlineTextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.Inputs);
            Resource.Id.OtherHeadlineTextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.Other);

            // InputsTitle01 to 05 take Title01 to Title05 of the ComPilotAir group.
            Resource.Id.InputsTitle01TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilotAir.Title01);
            Resource.Id.InputsTitle02TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilotAir.Title02);
            Resource.Id.InputsTitle03TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilotAir.Title03);
            Resource.Id.InputsTitle04TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilotAir.Title04);
            Resource.Id.InputsTitle05TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilotAir.Title05);
            // Numbering continues across sections: OtherTitle01, 02 and 03 take Title06, Title07
            // and Title08.
            Resource.Id.OtherTitle01TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilotAir.Title06);
            Resource.Id.OtherTitle02TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilotAir.Title07);
            Resource.Id.OtherTitle03TextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Help.Instructions.ComPilotAir.Title08);
        }
        #endregion
    }
}
