/*
 * A three-way selector that lets the user choose whether an action applies to the left side, the
 * right side or both. The constructor rejects a null context, inflates the layout, and sets the
 * three button labels from styled attributes at indices 0, 1 and 2. Start attaches one click
 * handler to each button layout, and Stop removes them again. Each click assigns
 * SelectedActionSide; its setter raises a change notification and then calls UpdateSelection,
 * which marks as activated only the layout that matches the current value. SetIsEnabled turns the
 * control and all three button layouts on or off together.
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
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.UserInterface.Controls
{
    /// <summary>
    /// Control for selecting which action side to take an action on.
    /// </summary>
    public sealed class SideSelectionControl : FrameLayout, INotifyPropertyChanged
    {
        private readonly Context _context;
        private ActionSide _selectedActionSide;

        #region Wiring fields

        private LinearLayout _leftButtonLayout;
        private LinearLayout _bothButtonLayout;
        private LinearLayout _rightButtonLayout;

        private TextView _leftTextView;
        private TextView _bothTextView;
        private TextView _rightTextView;

        #endregion Wiring fields

        public event PropertyChangedEventHandler PropertyChanged;

        public SideSelectionControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // The context is checked here because InflateView uses it immediately to get the
            // layout inflater service.
            _context = context.ArgumentNotNull("context");

            InflateView();
            // Without attributes the three labels keep the text from the inflated layout.
            if (attrs != null)
            {
                TypedArray attributeValues = context.ObtainStyledAttributes(attrs, UserInterface.Resource.Styleable.SideSelectionControl);
                this.SetAttributeValues(attributeValues);
                attributeValues.Recycle();
            }
        }

        #region Lifecycle

        public void Start()
        {
            RegisterEvents();
        }

        public void Stop()
        {
            UnregisterEvents();
        }

        #endregion Lifecycle

        #region Public interface

        /// <summary>
        /// Enables or disables the control.
        /// </summary>
        /// <param name="isEnabled">Indicates whether the control should be enabled or not.</param>
        public void SetIsEnabled(bool isEnabled)
        {
            // On Android, setting Enabled on a parent view does not cascade to its children, so
            // each button layout is set explicitly so that it stops taking clicks and shows its
            // disabled state.
            this.Enabled = isEnabled;
            RightButtonLayout.Enabled = isEnabled;
            BothButtonLayout.Enabled = isEnabled;
            LeftButtonLayout.Enabled = isEnabled;
        }

        #endregion Public interface

        #region View components

        public LinearLayout LeftButtonLayout
        {
            get
            {
                if (_leftButtonLayout == null)
                {
                    _leftButtonLayout = FindViewById<LinearLayout>(Resource.Id.leftButtonLayout);
                }
                return _leftButtonLayout;
            }
        }

        public LinearLayout BothButtonLayout
        {
            get
            {
                if (_bothButtonLayout == null)
                {
                    _bothButtonLayout = FindViewById<LinearLayout>(Resource.Id.bothButtonLayout);
                }
                return _bothButtonLayout;
            }
        }

        public LinearLayout RightButtonLayout
        {
            get
            {
                if (_rightButtonLayout == null)
                {
                    _rightButtonLayout = FindViewById<LinearLayout>(Resource.Id.rightButtonLayout);
                }
                return _rightButtonLayout;
            }
        }

        public TextView LeftTextView
        {
            get
            {
                if (_leftTextView == null)
                {
                    _leftTextView = FindViewById<TextView>(Resource.Id.leftTextView);
                }
                return _leftTextView;
            }
        }

        public TextView BothTextView
        {
            get
            {
                if (_bothTextView == null)
                {
                    _bothTextView = FindViewById<TextView>(Resource.Id.bothTextView);
                }
                return _bothTextView;
            }
        }

        public TextView RightTextView
        {
            get
            {
                if (_rightTextView == null)
                {
                    _rightTextView = FindViewById<TextView>(Resource.Id.rightTextView);
                }
                return _rightTextView;
            }
        }

        #endregion View components

        #region Data bound properties

        /// <summary>
        /// Selected action side.
        /// </summary>
        public ActionSide SelectedActionSide
        {
            get { return this._selectedActionSide; }
            set
            {
                // UpdateSelection runs whether or not the value changed, so assigning the same
                // side again still re-applies the activated states. Until the first assignment,
                // whether from code or from a click, no layout is activated.
                this.PropertyChanged.ChangeAndNotify(ref _selectedActionSide, value, this, "SelectedActionSide");
                UpdateSelection();
            }
        }

        #endregion Data bound properties

        #region Private helpers

        private void InflateView()
        {
            LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.SideSelectionControl, this);
        }

        private void SetAttributeValues(TypedArray attributeValues)
        {
            // A missing attribute gives a null string, which clears that label.
            LeftTextView.Text = attributeValues.GetString(0);
            BothTextView.Text = attributeValues.GetString(1);
            RightTextView.Text = attributeValues.GetString(2);
        }

        /// <summary>
        /// The click handlers only assign the property; all visual updates go through the property
        /// setter.
        /// </summary>
        private void OnLeftButtonClicked(object sender, EventArgs e)
        {
            this.SelectedActionSide = ActionSide.Left;
        }

        private void OnBothButtonClicked(object sender, EventArgs e)
        {
            this.SelectedActionSide = ActionSide.Both;
        }

        private void OnRightButtonClicked(object sender, EventArgs e)
        {
            this.SelectedActionSide = ActionSide.Right;
        }

        private void UpdateSelection()
        {
            // Each layout is activated only when the value equals its side, so at most one is
            // activated. A value that is none of the three leaves all of them inactive; for
            // example, choosing Both clears Left and Right.
            LeftButtonLayout.Activated = this.SelectedActionSide == ActionSide.Left;
            RightButtonLayout.Activated = this.SelectedActionSide == ActionSide.Right;
            BothButtonLayout.Activated = this.SelectedActionSide == ActionSide.Both;
        }

        #endregion Private helpers

        private void RegisterEvents()
        {
            // Calling Start twice adds each handler twice, so Start and Stop must be called in
            // pairs.
            LeftButtonLayout.Click += OnLeftButtonClicked;
            BothButtonLayout.Click += OnBothButtonClicked;
            RightButtonLayout.Click += OnRightButtonClicked;
        }

        private void UnregisterEvents()
        {
            LeftButtonLayout.Click -= OnLeftButtonClicked;
            BothButtonLayout.Click -= OnBothButtonClicked;
            RightButtonLayout.Click -= OnRightButtonClicked;
        }
    }
}
