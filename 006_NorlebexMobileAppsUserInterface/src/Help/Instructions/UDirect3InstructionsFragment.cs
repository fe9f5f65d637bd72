/*
 * Shows the UDirect3 instructions page through InstructionsFragmentBase. The class supplies the
 * view model, the legend container and the title, while the base class starts the view model and
 * builds the numbered legend items.
 */
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Extensions;

namespace Norlebex.MobileApps.UserInterface.Help.Instructions
{
    public sealed class UDirect3InstructionsFragment : InstructionsFragmentBase
    {
        private readonly UDirect3InstructionsViewModel _viewModel = CompositionRoot.Container.Resolve<UDirect3InstructionsViewModel>();
    
        private LinearLayout _legendLayout;
        protected override LinearLayout LegendLayout => _legendLayout ?? (_legendLayout = View.FindViewById<LinearLayout>(Resource.Id.HelpUDirect3Instructions_Legend));

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // This must be set before OnStart, because the base class calls ViewModel.Start and
            // builds the legend from it.
            ViewModel = _viewModel;
            // The cached legend is dropped so that a recreated view is searched again.
            _legendLayout = null;
            return inflater.Inflate(Resource.Layout.HelpUDirect3InstructionsFragment, container, false);
        }

        public override void OnStart()
        {
            base.OnStart();
            // The title uses the same key as the matching button on the help menu.
            Activity.SetActionBarTitle(ViewModel.TranslationManager.Translate(LocalizationKeys.Help.UDirect3Instructions));
        }
    }
}
