using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Core;
using System.Collections.Generic;
using System.Globalization;

namespace Norlebex.MobileApps.UserInterface.Settings.AppSettings.Language.Adapters
{
    /// <summary>
    /// Adapter for List View Selection Control.
    /// </summary>
    public sealed class LanguageArrayAdapter : ArrayAdapter<CultureInfo>
    {
        private readonly Context _context;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">Android activity</param>
        /// <param name="languages">Collection of LanguageDescriptor</param>
        public LanguageArrayAdapter(Activity context, List<CultureInfo> languages)
            : base(context, Resource.Layout.LanguageViewListItem, languages)
        {
            // The context is kept because GetView builds each row with it.
            _context = Guard.ArgumentNotNull(context, nameof(context));
        }

        /// <summary>
        /// Gets a View that displays the data at the specified position in the data set.
        /// </summary>
        /// <param name="position">The position of the item within the adapter's data set whose view we want</param>
        /// <param name="convertView">The old view to reuse, if possible</param>
        /// <param name="parent">The parent that this view will eventually be attached to</param>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = GetItem(position);
            
            // convertView is ignored, so a new row view is created on every call instead of being
            // recycled.
            var result = new LanguageView(item, _context);

            var list = parent as ListView;
            
            // The checked state only comes from a ListView parent; under any other parent the row
            // stays unchecked.
            if (list != null)
            {
                // Single-choice selection: exactly the row at CheckedItemPosition is shown as
                // checked.
                result.IsChecked = list.CheckedItemPosition == position;
            }
            
            return result;
        }
    }
}
