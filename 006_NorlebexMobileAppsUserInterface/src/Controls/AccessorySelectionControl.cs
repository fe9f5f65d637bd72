/*
 * An Android frame-layout control that shows one accessory's image and name, taken from XML
 * attributes, and switches to a selected state when its main layout is tapped. The constructor
 * inflates the layout into the control first, so the lazily cached child lookups can find their
 * views, and then reads and recycles the styled attributes. The click handler is attached only
 * between Start and Stop, so the host must call Start before the control responds and Stop to
 * detach it. Selection goes one way: a tap activates the selection button and sets IsSelected to
 * true, and nothing in the class sets it back to false.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Runtime;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.UserInterface.Controls
{
    public sealed class AccessorySelectionControl : FrameLayout, INotifyPropertyChanged
    {
        private readonly Context _context;
        private bool _isSelected;

        private LinearLayout _mainLayout;
        private ImageView _accessoryImageView;
        private TextView _accessoryNameTextView;
        private ImageView _selectionButton;

        public event PropertyChangedEventHandler PropertyChanged;

        public AccessorySelectionControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            _context = context;

            InflateView();
            // A null attribute set means the control was built without XML attributes, so the name
            // and image keep whatever the inflated layout holds.
            if (attrs != null)
            {
                TypedArray attributeValues = context.ObtainStyledAttributes(attrs, UserInterface.Resource.Styleable.AccessorySelectionControl);
                this.SetAttributeValues(attributeValues);
                attributeValues.Recycle();
            }
        }

        #region Lifecycle

        public void Start()
        {
            this.RegisterEvents();
        }

        public void Stop()
        {
            this.UnregisterEvents();
        }

        #endregion Lifecycle

        #region View components

        public LinearLayout MainLayout
        {
            get
            {
                if (_mainLayout == null)
                {
                    // The lookup is cached only once it finds a view, so a call made before
                    // InflateView has run returns null and the next call searches again.
                    _mainLayout = base.FindViewById<LinearLayout>(Resource.Id.mainLayout);
                }
                return _mainLayout;
            }
        }

        public ImageView AccessoryImageView
        {
            get
            {
                if (_accessoryImageView == null)
                {
                    _accessoryImageView = base.FindViewById<ImageView>(Resource.Id.accessoryImageView);
                }
                return _accessoryImageView;
            }
        }

        public TextView AccessoryNameTextView
        {
            get
            {
                if (_accessoryNameTextView == null)
                {
                    _accessoryNameTextView = base.FindViewById<TextView>(Resource.Id.accessoryNameTextView);
                }
                return _accessoryNameTextView;
            }
        }

        public ImageView SelectionButton
        {
            get
            {
                if (_selectionButton == null)
                {
                    _selectionButton = base.FindViewById<ImageView>(Resource.Id.selectionButton);
                }
                return _selectionButton;
            }
        }

        #endregion View components

        #region Data bound properties

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            private set
            {
                // The setter is private, so only a tap changes the value; the result of
                // ChangeAndNotify is ignored here.
                this.PropertyChanged.ChangeAndNotify(ref this._isSelected, value, this, "IsSelected");
            }
        }

        #endregion Data bound properties

        #region Private helpers

        private void InflateView()
        {
            LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.AccessorySelectionControl, this);
        }

        private void SetAttributeValues(TypedArray attributeValues)
        {
            // Indices follow the styleable array: 1 is the drawable, which is checked with
            // ArgumentNotNull, and 0 is the name, which is not checked and may be null.
            var drawable = attributeValues.GetDrawable(1).ArgumentNotNull("accessoryDrawable");
            var accessoryName = attributeValues.GetString(0);

            this.AccessoryNameTextView.Text = accessoryName;
            this.AccessoryImageView.SetImageDrawable(drawable);
        }

        #endregion Private helpers

        private void OnAccessorySelected(object sender, EventArgs e)
        {
            // The button is activated before IsSelected changes, so the visual state is already
            // set when the property notification is raised.
            this.SelectionButton.Activated = true;
            this.IsSelected = true;
        }

        private void RegisterEvents()
        {
            // Each Start adds one more handler, so calls to Start and Stop should come in pairs,
            // or one tap will run the handler several times.
            this.MainLayout.Click += this.OnAccessorySelected;
        }

        private void UnregisterEvents()
        {
            this.MainLayout.Click -= this.OnAccessorySelected;
        }
    }
}
