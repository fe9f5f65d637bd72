/*
 * A radio group whose child buttons each carry a typed value exposes the checked child's value as
 * a nullable SelectedValue and raises PropertyChanged whenever the checked child changes. Four
 * background colors come from XML style attributes, falling back to red when an attribute is
 * absent, or from the color setters. The colors are painted into a state-list background for each
 * child, and the shape depends on the child's position: left, middle, right, or a single default
 * when there is only one child. Backgrounds are rebuilt after inflation and each time OnDraw runs.
 * Setting Enabled passes the state on to every RadioButton child.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.UserInterface.Library;
using Norlebex.MobileApps.UserInterface.Extensions;
using Object = Java.Lang.Object;

namespace Norlebex.MobileApps.UserInterface.Controls
{
    /// <summary>
    /// TValue is limited to structs so SelectedValue can be TValue? and return null when nothing is
    /// checked. Only children of type TButton take part in value lookup.
    /// </summary>
    public class SegmentedRadioGroup<TButton, TValue> : RadioGroup, INotifyPropertyChanged where TButton : SegmentedButton<TValue> where TValue : struct
    {
        /// <summary>
        /// One density-independent pixel converted to whole device pixels. It is the stroke width
        /// of every segment and the negative right margin that makes neighbouring segments overlap.
        /// </summary>
        private readonly int _oneDeviceIndependentPixel;

        private Color _selectedBackgroundColor;
        private Color _unselectedBackgroundColor;
        private Color _selectedDisabledBackgroundColor;
        private Color _unselectedDisabledBackgroundColor;

        public SegmentedRadioGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The cast truncates the result: at density 2.0 this gives 2, and at density 1.5 it
            // gives 1.
            _oneDeviceIndependentPixel = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip,  1, Resources.DisplayMetrics);

            if (attrs != null)
            {
                // Attributes are read only when the group is inflated from XML. A group created
                // with null attrs keeps default color values until the setters are used.
                var attributeValues = context.ObtainStyledAttributes(attrs, Resource.Styleable.SegmentedRadioGroup);
                SetAttributeValues(attributeValues);
                // The TypedArray is recycled only after all four colors have been copied into
                // fields, because it cannot be read after Recycle.
                attributeValues.Recycle();
            }

            SetOnCheckedChangeListener(new SegmentedRadioButtonCheckedListener());
        }

        /// <summary>
        /// Nested in the generic class, so it is bound to the same TButton and TValue. It ignores
        /// groups of any other type and checked ids that do not belong to a TButton child, such as
        /// the -1 passed when the check is cleared.
        /// </summary>
        public class SegmentedRadioButtonCheckedListener : Object, IOnCheckedChangeListener
        {
            public void OnCheckedChanged(RadioGroup radioGroup, int checkedId)
            {
                var group = radioGroup as SegmentedRadioGroup<TButton, TValue>;

                if (group == null)
                {
                    return;
                }

                var checkedButton = group.FindViewById(checkedId) as TButton;

                if (checkedButton != null)
                {
                    group.PropertyChanged.Notify(this, "SelectedValue");
                }
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The getter looks up the child with CheckedRadioButtonId and returns null when that child
        /// is missing or is not a TButton. In the setter, null clears everything; a value checks
        /// the first child whose Value equals it; a value with no matching child leaves the current
        /// check as it was.
        /// </summary>
        public TValue? SelectedValue
        {
            get
            {
                var checkedButton = FindViewById(CheckedRadioButtonId) as TButton;

                return checkedButton == null ? null : (TValue?) checkedButton.Value;
            }
            set
            {
                if (value.HasValue == false)
                {
                    UncheckAllChildren();
                    // ClearCheck resets CheckedRadioButtonId, so the getter returns null
                    // afterwards.
                    ClearCheck();
                    return;
                }

                // Checking a child makes RadioGroup uncheck the previously checked child and
                // invoke the listener, and the listener raises the SelectedValue change.
                SetChildChecked(value.Value);
            }
        }

        public override bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;

                // Passes the value read back from base rather than the incoming value, so the
                // children match whatever state the base actually holds. The notification below is
                // raised even when the value did not change.
                ToggleChildrenEnabled(base.Enabled);

                PropertyChanged.Notify(this, "Enabled");
            }
        }

        public Color SelectedBackgroundColor
        {
            get { return _selectedBackgroundColor; }
            set
            {
                // PostInvalidate runs only when ChangeAndNotify returns true, so assigning the
                // same color neither notifies nor schedules a redraw. The same pattern repeats for
                // all four colors.
                if (PropertyChanged.ChangeAndNotify(ref _selectedBackgroundColor, value, this, "SelectedBackgroundColor"))
                {
                    PostInvalidate();
                }
            }
        }

        public Color UnselectedBackgroundColor
        {
            get { return _unselectedBackgroundColor; }
            set
            {
                if (PropertyChanged.ChangeAndNotify(ref _unselectedBackgroundColor, value, this, "UnselectedBackgroundColor"))
                {
                    PostInvalidate();
                }
            }
        }

        public Color SelectedDisabledBackgroundColor
        {
            get { return _selectedDisabledBackgroundColor; }
            set
            {
                if (PropertyChanged.ChangeAndNotify(ref _selectedDisabledBackgroundColor, value, this, "SelectedDisabledBackgroundColor"))
                {
                    PostInvalidate();
                }
            }
        }

        public Color UnselectedDisabledBackgroundColor
        {
            get { return _unselectedDisabledBackgroundColor; }
            set
            {
                if (PropertyChanged.ChangeAndNotify(ref _unselectedDisabledBackgroundColor, value, this, "UnselectedDisabledBackgroundColor"))
                {
                    PostInvalidate();
                }
            }
        }

        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();
            // Children exist only after inflation, so this is the first point at which their
            // backgrounds can be assigned.
            UpdateBackground();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            // Rebuilding on every draw keeps segment shapes right when children are added or
            // removed. Each pass allocates new drawables.
            UpdateBackground();
        }

        /// <summary>
        /// Children that are not TButton are skipped, and the loop stops at the first match, so
        /// with duplicate values only the earliest child is checked.
        /// </summary>
        protected void SetChildChecked(TValue value)
        {
            for (var i = 0; i < ChildCount; i++)
            {
                var button = GetChildAt(i) as TButton;

                if (button == null)
                {
                    continue;
                }

                if (button.Value.Equals(value))
                {
                    button.Checked = true;
                    break;
                }
            }
        }

        protected void UncheckAllChildren()
        {
            for (var i = 0; i < ChildCount; i++)
            {
                var button = GetChildAt(i) as TButton;

                if (button == null)
                {
                    continue;
                }

                button.Checked = false;
            }
        }

        private void SetAttributeValues(TypedArray attributeValues)
        {
            // Color.Red is the fallback for any attribute missing from the style.
            _selectedBackgroundColor = attributeValues.GetColor(Resource.Styleable.SegmentedRadioGroup_selectedBackgroundColor, (int) Color.Red);
            _unselectedBackgroundColor = attributeValues.GetColor(Resource.Styleable.SegmentedRadioGroup_unselectedBackgroundColor, (int) Color.Red);
            _selectedDisabledBackgroundColor = attributeValues.GetColor(Resource.Styleable.SegmentedRadioGroup_selectedDisabledBackgroundColor, (int) Color.Red );
            _unselectedDisabledBackgroundColor = attributeValues.GetColor(Resource.Styleable.SegmentedRadioGroup_unselectedDisabledBackgroundColor, (int) Color.Red);
        }

        /// <summary>
        /// Casts to RadioButton rather than TButton, so any RadioButton child is toggled, including
        /// ones that carry no value.
        /// </summary>
        private void ToggleChildrenEnabled(bool enabled)
        {
            for (int i = 0; i < ChildCount; i++)
            {
                var childButton = GetChildAt(i) as RadioButton;

                if (childButton == null)
                {
                    continue;
                }

                childButton.Enabled = enabled;
            }
        }

        /// <summary>
        /// Position picks the drawable pair. With 3 children, index 0 is left, 1 is middle and 2 is
        /// right. With 2 children they are left and right, and the middle loop does not run. With 0
        /// children nothing changes.
        /// </summary>
        private void UpdateBackground()
        {
            var buttonCount = ChildCount;
            var layoutParams = new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            // The one-dp negative right margin pulls each following segment over the previous
            // one's border, so the two 1-dp strokes draw as a single line. It is applied to the
            // first and middle children but not the last.
            layoutParams.SetMargins(0, 0, -_oneDeviceIndependentPixel, 0);

            if (buttonCount > 1)
            {
                //The height fails silently if we set the height per background drawable, so set layout parameters manually for first and list item, see http://stackoverflow.com/questions/5439966/the-height-of-an-rounded-corner-button-background-fails-when-i-create-a-volatile
                GetChildAt(0).LayoutParameters = layoutParams;

                UpdateBackground(GetChildAt(0), Resource.Drawable.SegmentedRadio_checked_left, Resource.Drawable.SegmentedRadio_unchecked_left);

                for (var i = 1; i < buttonCount - 1; i++)
                {
                    UpdateBackground(GetChildAt(i), Resource.Drawable.SegmentedRadio_checked_middle, Resource.Drawable.SegmentedRadio_unchecked_middle);
                    GetChildAt(i).LayoutParameters = layoutParams;
                }

                var lastIndex = buttonCount - 1;
                UpdateBackground(GetChildAt(lastIndex), Resource.Drawable.SegmentedRadio_checked_right, Resource.Drawable.SegmentedRadio_unchecked_right);
            }
            else if (buttonCount == 1)
            {
                UpdateBackground(GetChildAt(0), Resource.Drawable.SegmentedRadio_checked_default, Resource.Drawable.SegmentedRadio_unchecked_default);
            }
        }

        /// <summary>
        /// Each resource is loaded twice, once for the enabled state and once for the disabled
        /// state. Mutate gives each drawable its own state, so coloring it does not affect other
        /// drawables loaded from the same resource. The casts require the resources to be
        /// GradientDrawable shapes.
        /// </summary>
        private void UpdateBackground(View view, int checkedImageId, int uncheckedImageId)
        {
            var checkedDrawable = Resources.GetDrawable(checkedImageId).Mutate();
            var uncheckedDrawable = Resources.GetDrawable(uncheckedImageId).Mutate();

            var checkedDisabledDrawable = Resources.GetDrawable(checkedImageId).Mutate();
            var uncheckedDisabledDrawable = Resources.GetDrawable(uncheckedImageId).Mutate();
            
            //selected
            ((GradientDrawable) checkedDrawable).SetColor(SelectedBackgroundColor);
            
            //unselected
            ((GradientDrawable) uncheckedDrawable).SetColor(UnselectedBackgroundColor);
            ((GradientDrawable) uncheckedDrawable).SetStroke(_oneDeviceIndependentPixel, SelectedBackgroundColor);

            //selected disabled
            ((GradientDrawable) checkedDisabledDrawable).SetColor(SelectedDisabledBackgroundColor);
            ((GradientDrawable) checkedDisabledDrawable).SetStroke(_oneDeviceIndependentPixel, SelectedDisabledBackgroundColor);

            //unselected disabled
            ((GradientDrawable) uncheckedDisabledDrawable).SetColor(UnselectedDisabledBackgroundColor);
            ((GradientDrawable) uncheckedDisabledDrawable).SetStroke(_oneDeviceIndependentPixel, SelectedDisabledBackgroundColor);
            
            // A negated state id means that state must be absent. The four entries cover every
            // checked/enabled combination, so each button state matches exactly one entry.
            // Unchecked segments use the selected color (or the selected-disabled color) as their
            // border.
            var buttonDrawable = new StateListDrawable();

            buttonDrawable.AddState(new[] { Android.Resource.Attribute.StateChecked * -1, Android.Resource.Attribute.StateEnabled }, uncheckedDrawable);
            buttonDrawable.AddState(new[] { Android.Resource.Attribute.StateChecked, Android.Resource.Attribute.StateEnabled }, checkedDrawable);

            buttonDrawable.AddState(new[] { Android.Resource.Attribute.StateChecked * -1, Android.Resource.Attribute.StateEnabled * -1 }, uncheckedDisabledDrawable);
            buttonDrawable.AddState(new[] { Android.Resource.Attribute.StateChecked, Android.Resource.Attribute.StateEnabled * -1 }, checkedDisabledDrawable);

            // SetBackgroundSupport is an extension from the imported Extensions namespace.
            view.SetBackgroundSupport(buttonDrawable);
        }
    }
}
