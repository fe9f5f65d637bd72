/*
 * Shows swipeable instruction pages for pairing a ComPilot2. A ViewPager is fed by an
 * InstructionFragmentAdapter built from the ComPilot2 stage factory, and a circle page indicator
 * tracks the pager. An action-bar menu item, titled through the view model's translation manager,
 * opens AccessoryDiscoveryActivity. The view model and the demo overlay are started before
 * base.OnStart and stopped before base.OnStop.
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

	[Activity (Theme = "@style/PairingWorkflowTheme", ScreenOrientation = ScreenOrientation.Portrait)]
	public sealed class ComPilot2InstructionsActivity : ActivityBase
	{
		private readonly IDemoOverlayViewFactory _demoOverlayViewFactory = CompositionRoot.Container.Resolve<IDemoOverlayViewFactory>();
		private readonly ComPilot2InstructionsViewModel _viewModel = CompositionRoot.Container.Resolve<ComPilot2InstructionsViewModel> ();
		private InstructionFragmentAdapter _adapter;
		private ViewPager _pager;
		private IPageIndicator _indicator;
		private DemoOverlayViewBase _demoOverlayView;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Applied before SetContentView so the views inflated into the overlay pick up this
			// theme.
			SetTheme (Resource.Style.PairingWorkflowTheme);
			_demoOverlayView = _demoOverlayViewFactory.CreateDemoOverlayView(this, Resource.Layout.ComPilot2InstructionDemoOverlay);
			SetContentView(_demoOverlayView);

			// Pages are created by the adapter from the resolved stage factory and managed through
			// the activity's FragmentManager.
			_adapter = new InstructionFragmentAdapter(this.FragmentManager, CompositionRoot.Container.Resolve<ComPilot2InstructionStageFactory>());
			_pager = FindViewById<ViewPager>(Resource.Id.pager);
			_pager.Adapter = _adapter;
			_indicator = FindViewById<CirclePageIndicator>(Resource.Id.indicator);
			// The indicator is bound only after the pager has its adapter, so it can read the page
			// count from the pager.
			_indicator.SetViewPager(_pager);
		}
			

		public override bool OnCreateOptionsMenu (IMenu menu)
		{
			base.OnCreateOptionsMenu (menu);
			this.MenuInflater.Inflate (Resource.Menu.ActionOnlyMenu, menu);
			// The menu item's title is replaced with the translated text right after the menu is
			// inflated.
			TranslateMenuItems(menu);
			return true;
		}

		protected override void OnStart ()
		{
			_viewModel.Start ();
			_demoOverlayView.Start();

			base.OnStart ();

			SetActivityTitleTranslation (MobileApps.Localization.LocalizationKeys.ComPilot2Instructions.Title);
		}

		protected override void OnStop ()
		{
			_viewModel.Stop ();
			_demoOverlayView.Stop();

			base.OnStop ();
		}

		public override bool OnOptionsItemSelected(IMenuItem menuItem)
		{
			var itemId = menuItem.ItemId;

			if (itemId == Resource.Id.actionFound)
			{
				// Discovery opens on top of this activity, which stays on the back stack.
				StartActivity(typeof(AccessoryDiscoveryActivity));
				return true;
			}

			return base.OnOptionsItemSelected(menuItem);
		}

        private void TranslateMenuItems(IMenu menu)
        {
            // Looks up the item in the menu that was just inflated from ActionOnlyMenu.
            var menuItem = menu.FindItem(Resource.Id.actionFound);
            var translatedText = _viewModel.TranslationManager.Translate(MobileApps.Localization.LocalizationKeys.ComPilot2Instructions.Menu.Connect);
            menuItem.SetTitle(translatedText);
        }
	}
}
