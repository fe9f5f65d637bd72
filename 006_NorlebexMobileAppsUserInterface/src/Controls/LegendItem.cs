/*
 * A numbered legend row that shows an item number beside a line of text. When the row is built in
 * code, the constructor stores both values in the fields and renders them directly. When it is
 * loaded from XML, the values are read from styled attributes and assigned through the properties.
 * The property setters raise PropertyChanged and call UpdateView only when ChangeAndNotify reports
 * a change. UpdateView always writes both the number and the content, so any single change
 * refreshes the whole row.
 */
using System.ComponentModel;
using System.Globalization;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.UserInterface.Controls
{
    public sealed class LegendItem : FrameLayout, INotifyPropertyChanged
    {
        private readonly Context _context;
        private int _itemNumber;
        private string _content;

        private TextView _numberTextView;
        private TextView _contentTextView;
    
        public event PropertyChangedEventHandler PropertyChanged;
         
        /// <summary>
        /// Constructor for initializing an instance via code.
        /// </summary>
        public LegendItem(Context context, int itemNumber, string content)
            : base(context)
        {
            _context = context;
            // The fields are set directly rather than through the properties, so construction
            // raises no PropertyChanged events and UpdateView has to be called explicitly below.
            _itemNumber = itemNumber;
            _content = content;

            InflateView();
            UpdateView();
        }

        /// <summary>
        /// Constructor for loading an instance from xml.
        /// </summary>
        public LegendItem(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            _context = context;

            InflateView();
            // Without attributes the row keeps the default number 0 and a null content, and
            // UpdateView is not called, so the inflated layout text stays as it is.
            if (attrs != null)
            {
                TypedArray attributeValues = context.ObtainStyledAttributes(attrs, UserInterface.Resource.Styleable.LegendItem);
                this.SetAttributeValues(attributeValues);
                attributeValues.Recycle();
            }
        }

        #region View components

        public TextView NumberTextView
        {
            get
            {
                if (_numberTextView == null)
                {
                    _numberTextView = FindViewById<TextView>(Resource.Id.numberTextView);
                }
                return _numberTextView;
            }
        }

        public TextView ContentTextView
        {
            get
            {
                if (_contentTextView == null)
                {
                    _contentTextView = FindViewById<TextView>(Resource.Id.contentTextView);
                }
                return _contentTextView;
            }
        }
 
        #endregion View components

        #region Data bound properties

        public int ItemNumber
        { 
            get
            {
                return _itemNumber; 
            }
            set
            {
                // The view is redrawn only when ChangeAndNotify returns true, so assigning the
                // current number again leaves the view untouched.
                if (this.PropertyChanged.ChangeAndNotify(ref _itemNumber, value, this, "ItemNumber"))
                {
                    UpdateView();
                }
            }
        }

        public string Content
        {
            get
            {
                return _content;
            }
            set
            {
                if (this.PropertyChanged.ChangeAndNotify(ref _content, value, this, "Content"))
                {
                    UpdateView();
                }
            }
        }
        #endregion Data bound properties

        #region Private helpers

        private void InflateView()
        {
            LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.LegendItem, this);
        }

        private void SetAttributeValues(TypedArray attributeValues)
        {
            // Index 0 is the number and defaults to 0 when it is missing; index 1 is the content
            // and must be present.
            var itemNumber = attributeValues.GetInt(0, 0);
            var content = attributeValues.GetString(1).ArgumentNotNull("Content");

            // Both values go through the setters, so each one that differs from its field
            // refreshes the view.
            this.ItemNumber = itemNumber;
            this.Content = content;
        }

        private void UpdateView()
        {
            // Invariant culture keeps the digits culture-independent, for example 12 always
            // renders as "12".
            NumberTextView.Text = ItemNumber.ToString(CultureInfo.InvariantCulture);
            ContentTextView.Text = Content;
        }

        #endregion Private helpers
    }
}
