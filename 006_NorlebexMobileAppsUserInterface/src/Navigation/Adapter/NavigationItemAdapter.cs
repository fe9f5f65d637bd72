/*
 * Builds each row of the navigation drawer list by inflating the item layout and filling its image
 * and label. A row is matched to an item by comparing the row position with the integer value of
 * the item's DrawerItem. The list order and the enum values therefore have to agree.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.UserInterface.Navigation.Adapter
{
    /// <summary>
    /// Adapter for the navigation drawer that handles the selection of navigation items.
    /// </summary>
    public sealed class NavigationItemAdapter : ArrayAdapter<NavigationItem>
    {
        private readonly int _layoutResource;
        private readonly Activity _activity;
        private readonly IList<NavigationItem> _navigationItems;

        public NavigationItemAdapter(Activity activity, int layoutResource, IList<NavigationItem> objects)
            : base(activity, layoutResource, objects)
        {
            _layoutResource = layoutResource;
            _activity = Guard.ArgumentNotNull(activity, "activity");
            _navigationItems = Guard.ArgumentNotNull(objects, "navigationItems");
        }

        /// <summary>
        /// Inflates a fresh view for every position.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var inflater = _activity.LayoutInflater;

            var view = inflater.Inflate(_layoutResource, parent, false);

            var imageView = (ImageView)view.FindViewById(Resource.Id.item_image);
            var textView = (TextView)view.FindViewById(Resource.Id.item_label);
            // Position 1, for example, picks the first item whose DrawerItem casts to 1. When
            // nothing matches, the row keeps the layout's default image and text.
            var viewContent = _navigationItems.FirstOrDefault(n => (int)n.DrawerItem == position);

            if (viewContent != null)
            {
                textView.Text = viewContent.ItemLabel;
                imageView.SetImageResource(viewContent.ItemImage);
            }

            return view;
        }
    }
}
