/*
 * Connects the navigation drawer's open and close events to the activity. The activity's options
 * menu is invalidated after each event so that the menu is rebuilt for the new drawer state.
 */
using Android.Support.V4.Widget;
using Android.Support.V7.App;

namespace Norlebex.MobileApps.UserInterface.Navigation
{
    /// <summary>
    /// Toggles the display of the navigation drawer.
    /// </summary>
    public sealed class NavigationDrawerToggle : ActionBarDrawerToggle
    {
        private readonly ActionBarActivity _activity;

        public NavigationDrawerToggle(ActionBarActivity activity, DrawerLayout drawerLayout)
            : base(activity, drawerLayout, Resource.Drawable.ic_drawer, Resource.Drawable.ic_drawer)
        {
            _activity = activity;
        }

        /// <summary>
        /// Runs the base drawer-toggle handling first and then asks the activity to rebuild its
        /// menu.
        /// </summary>
        public override void OnDrawerClosed(Android.Views.View drawerView)
        {
            base.OnDrawerClosed(drawerView);
            _activity.InvalidateOptionsMenu();
        }

        public override void OnDrawerOpened(Android.Views.View drawerView)
        {
            base.OnDrawerOpened(drawerView);
            _activity.InvalidateOptionsMenu();
        }
    }
}
