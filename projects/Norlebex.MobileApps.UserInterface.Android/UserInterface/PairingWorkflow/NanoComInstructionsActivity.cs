/*
 * Shows swipeable instruction pages for pairing a NanoCom. It works like the ComPilot2 screen, but
 * it uses the NanoCom stage factory, its own pager and indicator ids, and its own menu, whose
 * connect item opens AccessoryDiscoveryActivity. The view model and the demo overlay start before
 * base.OnStart and stop before base.OnStop, and the title is translated on each start.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.View;
using Android.Views;

using DK.Ostebaronen.Droid.ViewPagerIndicator;

using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Demo;
using Norlebex.MobileApps.UserInterface.PairingWorkflow.Adapters;
using Norlebex.MobileApps.UserInterface.PairingWorkflow.IntroductionStages;
using Norlebex.MobileApps.UserInterface.Utility;
using Android.Content.PM;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    [Activity(Theme = "@style/PairingWorkflowTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class NanoComInstructionsActivity : ActivityBase
    {
        private readonly IDemoOverlayViewFactory _demoOverlayViewFactory = CompositionRoot.Container.Resolve<IDemoOverlayViewFactory>();
        private readonly NanoComInstructionsViewModel _viewModel = CompositionRoot.Container.Resolve<NanoComInstructionsViewModel>();

        private InstructionFragmentAdapter _adapter;
        private ViewPager _pager;
        private IPageIndicator _indicator;
        private DemoOverlayViewBase _demoOverlayView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Set before SetContentView so the inflated overlay layout uses the pairing theme.
            SetTheme(Resource.Style.PairingWorkflowTheme);

			_demoOverlayView = _demoOverlayViewFactory.CreateDemoOverlayView(this, Resource.Layout.NanoComInstructionDemoOverlay);
			SetContentView(_demoOverlayView);

            // Instruction pages come from the NanoCom stage factory and are managed by the
            // activity's FragmentManager.
            _adapter = new InstructionFragmentAdapter(this.FragmentManager, CompositionRoot.Container.Resolve<NanoComInstructionStageFactory>());
            _pager = FindViewById<ViewPager>(Resource.Id.instruction_pager);
            _pager.Adapter = _adapter;
            _indicator = FindViewById<CirclePageIndicator>(Resource.Id.instruction_indicator);
            // The indicator is bound after the pager's adapter is set, so it sees the pages the
            // adapter provides.
            _indicator.SetViewPager(_pager);
        }

        protected override void OnStart()
        {
            // Both are started before base.OnStart, and OnStop mirrors this by stopping both
            // before base.OnStop.
            _viewModel.Start();
            _demoOverlayView.Start();

            base.OnStart();

            SetActivityTitleTranslation(MobileApps.Localization.LocalizationKeys.NanoComInstructions.Title);
        }

        protected override void OnStop()
        {
            _viewModel.Stop();
            _demoOverlayView.Stop();
            base.OnStop();
        }

       public override bool OnCreateOptionsMenu(IMenu menu)
		{
			base.OnCreateOptionsMenu(menu);
			// Inflates NanoComActionOnlyMenu, whose item id nanoComActionFound is the one checked
			// in OnOptionsItemSelected and translated in TranslateMenuItems.
			this.MenuInflater.Inflate(Resource.Menu.NanoComActionOnlyMenu, menu);
			TranslateMenuItems(menu);
			return true;
		}

        public override bool OnOptionsItemSelected(IMenuItem menuItem)
        {
            var itemId = menuItem.ItemId;

            // Only the connect item is handled here; every other item, including Home, goes to the
            // base implementation.
            if (itemId == Resource.Id.nanoComActionFound)
            {
                StartActivity(typeof(AccessoryDiscoveryActivity));
                return true;
            }

            return base.OnOptionsItemSelected(menuItem);
        }

        private void TranslateMenuItems(IMenu menu)
        {
            // FindItem looks up the connect item in the menu that was just inflated, and its title
            // is replaced with the translated text.
            var menuItem = menu.FindItem(Resource.Id.nanoComActionFound);
            var translatedText = _viewModel.TranslationManager.Translate(MobileApps.Localization.LocalizationKeys.NanoComInstructions.Menu.Connect);
            menuItem.SetTitle(translatedText);
        }
    }
}
