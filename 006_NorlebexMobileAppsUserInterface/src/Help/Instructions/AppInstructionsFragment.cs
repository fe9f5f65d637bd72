/*
 * Shows the instructions page for the app. It hands its own view model and legend container to
 * InstructionsFragmentBase, which starts the view model and fills the numbered legend items. This
 * class adds only the layout and the action bar title.
 */
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Extensions;

namespace Norlebex.MobileApps.UserInterface.Help.Instructions
{
    public sealed class AppInstructionsFragment : InstructionsFragmentBase
    {
        private readonly AppInstructionsViewModel _viewModel = CompositionRoot.Container.Resolve<AppInstructionsViewModel>();

        private LinearLayout _legendLayout;
        protected override LinearLayout LegendLayout => _legendLayout ?? (_legendLayout = View.FindViewById<LinearLayout>(Resource.Id.HelpAppInstructions_Legend));

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // The base OnStart calls ViewModel.Start, so ViewModel must be assigned before the
            // fragment starts.
            ViewModel = _viewModel;
            // Clears the cached legend so that LegendLayout searches the newly inflated view.
            _legendLayout = null;
            return inflater.Inflate(Resource.Layout.HelpAppInstructionsFragment, container, false);
        }

        public override void OnStart()
        {
            base.OnStart();

            // The title is set after base.OnStart, once the legend items are built.
            Activity.SetActionBarTitle(ViewModel.TranslationManager.Translate(LocalizationKeys.Help.AppInstructions));
        }
    }
}
