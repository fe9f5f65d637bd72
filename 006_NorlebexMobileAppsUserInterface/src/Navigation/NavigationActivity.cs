/*
 * Hosts the app's main screen: a toolbar, a navigation drawer and a fragment container. OnCreate
 * sets the layout, installs the toolbar as the support action bar, and fills the drawer with one
 * translated entry per NavigationDrawerItem value. On first creation it shows the Remote fragment.
 * A drawer tap maps the row position to an item, swaps in that item's fragment and closes the
 * drawer. Remote replaces the content without a back-stack entry, while Settings and Help push
 * one. Back-stack changes switch the toolbar between the drawer icon and an Up arrow. Drawer
 * clicks and back-stack events are subscribed only between OnStart and OnStop.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Help;
using Norlebex.MobileApps.UserInterface.Localization;
using Norlebex.MobileApps.UserInterface.Navigation.Adapter;
using Norlebex.MobileApps.UserInterface.RemoteControl;
using Norlebex.MobileApps.UserInterface.Settings;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace Norlebex.MobileApps.UserInterface.Navigation
{
    /// <summary>
    /// Main entry point for the app and handles the Navigation drawer.
    /// </summary>
    [Activity(
        Label = "Remote Control",
        Theme = "@style/FuzionTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class NavigationActivity : ActionBarActivityBase
    {
        private const int FragmentContainerId = Resource.Id.fragment_container;

        private DrawerLayout _drawerLayout;
        private ListView _drawerList;
        private Toolbar _activityToolbar;
        private NavigationDrawerToggle _drawerToggle;

        private DrawerLayout DrawerLayout
        {
            get { return _drawerLayout ?? (_drawerLayout = FindViewById<DrawerLayout>(Resource.Id.content_frame)); }
        }

        private ListView DrawerList
        {
            get { return _drawerList ?? (_drawerList = FindViewById<ListView>(Resource.Id.navigation_drawer)); }
        }

        private Toolbar ActivityToolbar
        {
            get { return _activityToolbar ?? (_activityToolbar = FindViewById<Toolbar>(Resource.Id.activity_toolbar)); }
        }

        /// <summary>
        /// Created on first use and bound to DrawerLayout, which therefore has to be findable by
        /// that time.
        /// </summary>
        private NavigationDrawerToggle DrawerToggle
        {
            get { return _drawerToggle ?? (_drawerToggle = new NavigationDrawerToggle(this, DrawerLayout)); }
        }

        private readonly NavigationViewModel _viewModel;

        public NavigationActivity()
            : base(Resource.Id.demo_bar_fragment_container)
        {
            _viewModel = CompositionRoot.Container.Resolve<NavigationViewModel>();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Navigation);
            InitializeToolbar();
            InitializeNavigationDrawer(bundle);
        }

        /// <summary>
        /// The base OnStart has already loaded the demo bar and hooked the base events. This adds
        /// the drawer and back-stack handlers on top.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            RegisterEvents();
        }

        protected override void OnStop()
        {
            UnregisterEvents();
            base.OnStop();
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            // Syncs the drawer indicator once the activity's state has been restored, so the icon
            // matches whether the drawer is open or closed.
            DrawerToggle.SyncState();
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            DrawerToggle.OnConfigurationChanged(newConfig);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toggle takes the Home press while the drawer indicator is enabled. Otherwise the
            // base maps Home to popping the back stack.
            if (DrawerToggle.OnOptionsItemSelected(item))
            {
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void InitializeToolbar()
        {
            if (ActivityToolbar != null)
            {
                SetSupportActionBar(ActivityToolbar);
            }
        }

        private void InitializeNavigationDrawer(Bundle bundle)
        {
            // Produces one NavigationItem for every value Enum.GetValues returns.
            var navigationItems = Enum.GetValues(typeof(NavigationDrawerItem))
                                       .OfType<NavigationDrawerItem>()
                                       .Select(GetNavigationItem)
                                       .ToArray();

            DrawerList.Adapter = new NavigationItemAdapter(this, Resource.Layout.NavigationListItem, navigationItems);
            DrawerLayout.SetDrawerListener(DrawerToggle);
            DrawerLayout.SetDrawerShadow(Resource.Drawable.navigation_drawer_shadow, (int)GravityFlags.Start);

            // A non-null bundle means the activity is being recreated and the fragment manager
            // restores the fragments. Selecting Remote only on first creation avoids replacing the
            // restored content.
            if (bundle == null)
            {
                SelectDrawerItem(NavigationDrawerItem.Remote);
            }
        }

        private NavigationItem GetNavigationItem(NavigationDrawerItem navigationDrawerItem)
        {
            // Values not named in the switch keep image resource 0 and an empty label.
            var imageResource = 0;
            var labelResource = string.Empty;

            switch (navigationDrawerItem)
            {
                case NavigationDrawerItem.Remote:
                    imageResource = Resource.Drawable.cfg_remote_control;
                    labelResource = _viewModel.TranslationManager.Translate(Norlebex.MobileApps.Localization.LocalizationKeys.RemoteControl.Title);
                    break;
                case NavigationDrawerItem.Settings:
                    imageResource = Resource.Drawable.cfg_settings;
                    labelResource = _viewModel.TranslationManager.Translate(Norlebex.MobileApps.Localization.LocalizationKeys.Settings.Title);
                    break;
                case NavigationDrawerItem.Help:
                    imageResource = Resource.Drawable.cfg_help;
                    labelResource = _viewModel.TranslationManager.Translate(Norlebex.MobileApps.Localization.LocalizationKeys.Help.Title);
                    break; 
            }

            return new NavigationItem(imageResource, labelResource, navigationDrawerItem);
        }

        private void OnDrawerItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            NavigationDrawerItem navigationDrawerItem;

            // Positions 1 and 2 select Settings and Help; position 0, and any other position,
            // selects Remote.
            switch (e.Position)
            {
                case 2:
                    navigationDrawerItem = NavigationDrawerItem.Help;
                    break;
                case 1:
                    navigationDrawerItem = NavigationDrawerItem.Settings;
                    break;
                default:
                    navigationDrawerItem = NavigationDrawerItem.Remote;
                    break;
            }

            SelectDrawerItem(navigationDrawerItem);
        }

        private void SelectDrawerItem(NavigationDrawerItem navigationDrawerItem)
        {
            // Clears the toolbar text before each selection. Remote then uses the main title style
            // and the other items the ordinary one.
            ActivityToolbarTitle.Text = string.Empty;

            FragmentBase fragment = null;

            switch (navigationDrawerItem)
            {
                case NavigationDrawerItem.Remote:
                    fragment = new RemoteControlFragment();
                    ActivityToolbarTitle.SetTextAppearance(this, Resource.Style.NavigationMainTitleTextAppearance);
                    break;
                case NavigationDrawerItem.Settings:
                    fragment = new SettingsFragment();
                    ActivityToolbarTitle.SetTextAppearance(this, Resource.Style.NavigationTitleTextAppearance);
                    break;
                case NavigationDrawerItem.Help:
                    fragment = new HelpFragment();
                    ActivityToolbarTitle.SetTextAppearance(this, Resource.Style.NavigationTitleTextAppearance);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("navigationDrawerItem", "The selected navigation drawer item is invalid");
            }

            if (fragment != null)
            {
                // Only Remote skips the back stack. Going from Remote to Settings leaves one
                // entry, so Back returns to Remote. Going from Settings to Help first pops that
                // entry and then pushes a new one, so Back from Help also lands on Remote.
                SetFragmentInContainer(FragmentContainerId, fragment, navigationDrawerItem != NavigationDrawerItem.Remote);

                // Checks the list row whose index equals the item's integer value, which relies on
                // the same position/enum agreement as the adapter.
                DrawerList.SetItemChecked((int)navigationDrawerItem, true);
                DrawerLayout.CloseDrawer(DrawerList);
            }
        }

        private void OnFragmentManagerBackStackChanged(object sender, EventArgs e)
        {
            // With one or more entries the toolbar shows Up and hides the drawer icon. At zero
            // entries the drawer icon returns.
            var canNavigateBack = SupportFragmentManager.BackStackEntryCount > 0;
            SupportActionBar.SetDisplayHomeAsUpEnabled(canNavigateBack);
            DrawerToggle.DrawerIndicatorEnabled = !canNavigateBack;
        }

        private void RegisterEvents()
        {
            DrawerList.ItemClick += OnDrawerItemClick;
            SupportFragmentManager.BackStackChanged += OnFragmentManagerBackStackChanged;
        }

        private void UnregisterEvents()
        {
            DrawerList.ItemClick -= OnDrawerItemClick;
            SupportFragmentManager.BackStackChanged -= OnFragmentManagerBackStackChanged;
        }
    }
}
