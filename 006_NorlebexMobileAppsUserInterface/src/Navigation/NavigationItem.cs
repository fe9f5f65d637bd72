/*
 * Holds the immutable data for one drawer row: a drawable resource id, a translated label and the
 * NavigationDrawerItem it stands for. The adapter uses that item to match the row to a list
 * position.
 */
namespace Norlebex.MobileApps.UserInterface.Navigation
{
    public sealed class NavigationItem
    {
        private readonly int _itemImage;
        private readonly string _itemLabel;
        private readonly NavigationDrawerItem _drawerItem;

        /// <summary>
        /// The itemView argument is stored and exposed as DrawerItem.
        /// </summary>
        public NavigationItem(int itemImage, string itemLabel, NavigationDrawerItem itemView)
        {
            _itemImage = itemImage;
            _itemLabel = itemLabel;
            _drawerItem = itemView;
        }

        public int ItemImage
        {
            get { return _itemImage; }
        }

        public string ItemLabel
        {
            get { return _itemLabel; }
        }

        public NavigationDrawerItem DrawerItem
        {
            get { return _drawerItem; }
        }
    }
}
