/*
 * Row view for one culture in the language list. It inflates a cell layout into itself and fills
 * the header with the culture's DisplayName and the subheader with its NativeName. It shows or
 * hides a checkmark through IsChecked, and finds its three child views lazily, caching each on
 * first access.
 */
using System.Globalization;
using Android.Content;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.UserInterface.Settings.AppSettings.Language.Adapters
{
    public sealed class LanguageView : FrameLayout
    {
        private readonly Context _context;
        private readonly CultureInfo _cultureInfo;

        private bool _isChecked;

        private TextView _headerTextView;
        private TextView _subheaderTextView;
        private ImageView _checkmarkImageView;

        public LanguageView(CultureInfo cultureInfo, Context context) : base(context)
        {
            _cultureInfo = cultureInfo.ArgumentNotNull("cultureInfo");
            _context = context.ArgumentNotNull("context");

            InflateView();
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                // Each assignment refreshes the checkmark, even when the value is unchanged. Until
                // the first assignment, the checkmark keeps the visibility set in the layout,
                // because the constructor never calls UpdateView.
                UpdateView();
            }
        }

        private void InflateView()
        {
            var layoutInflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
            // Inflated without a parent and then added as this FrameLayout's child, so the layout
            // attributes on the cell's root element are not applied.
            var inflatedView = layoutInflater.Inflate(Resource.Layout.Settings_AppSettings_LanguageViewCell, null);
            AddView(inflatedView);
            HeaderTextView.Text = _cultureInfo.DisplayName;
			SubheaderTextView.Text = _cultureInfo.NativeName;
        }

        private void UpdateView()
        {
            // Invisible rather than Gone keeps the checkmark's space, so the row text does not
            // shift when the check moves.
            CheckmarkImageView.Visibility = _isChecked ? ViewStates.Visible : ViewStates.Invisible;
        }

        public TextView HeaderTextView
        {
            get { return _headerTextView ?? (_headerTextView = FindViewById<TextView>(Resource.Id.AppSettings_LanguageView_HeaderTextView)); }
        }

		public TextView SubheaderTextView
		{
			get { return _subheaderTextView ?? (_subheaderTextView = FindViewById<TextView>(Resource.Id.AppSettings_LanguageView_SubheaderTextView)); }
		}

        public ImageView CheckmarkImageView
        {
            get { return _checkmarkImageView ?? (_checkmarkImageView = FindViewById<ImageView>(Resource.Id.AppSettings_LanguageView_CheckmarkImageView)); }
        }
    }
}
