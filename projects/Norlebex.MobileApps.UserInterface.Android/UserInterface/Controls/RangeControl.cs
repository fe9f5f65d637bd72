/*
 * Draws a vertical column of items, one for each integer from Minimum to Maximum, with Maximum at
 * the top. Items at or below Value use the selected drawables, and the item at Center uses the
 * center variants. Measuring reserves as many slots on each side of Center as the longer side
 * needs, and OnMeasure shifts the drawing start so the center item sits in the middle slot.
 * SetRange and the setters store values through ChangeValue and request a layout only when a value
 * that affects size really changes. The four drawables share bounds and state, which are updated
 * together.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Resource = Norlebex.MobileApps.UserInterface.Library.Resource;
using System;
using System.Collections.Generic;

namespace Norlebex.MobileApps.UserInterface.Controls
{
    public sealed class RangeControl : View
    {
        private int _minimum;
        /// <summary>
        /// The center step always takes exactly one slot in the reserved height.
        /// </summary>
        private const int CenterItemCount = 1;
        private int _maximum;
        private int _value;
        private int _center;
        private int _itemHeight;
        private int _interItemSpace;
        private Alignment _alignment;
        private Android.Graphics.Drawables.Drawable _itemDrawable;
        private Android.Graphics.Drawables.Drawable _itemSelectedDrawable;
        private Android.Graphics.Drawables.Drawable _centerItemDrawable;
        private Android.Graphics.Drawables.Drawable _centerItemSelectedDrawable;

        /// <summary>
        /// Top-left corner of the topmost item. It is set to the padding corner during construction
        /// and recalculated in every OnMeasure.
        /// </summary>
        private Point _drawingStartPoint = new Point();

        private RangeControl(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public RangeControl(Context context) : this(context, null) { }

        public RangeControl(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }

        public RangeControl(Context context, IAttributeSet attrs, int defaultStyle) : base(context, attrs, defaultStyle)
        {
            // Defaults are set before the attributes are read, so any attribute that is missing
            // falls back to them.
            InitializeMembers(context.Resources);

            if (attrs != null)
            {
                var typedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.RangeControl, defaultStyle, -1);
                SetAttributeValues(typedArray);
                // Recycle returns the TypedArray for reuse, so it must not be read after this
                // call.
                typedArray.Recycle();
            }
        }

        public int Minimum { get { return _minimum; } }
        public int Maximum { get { return _maximum; } }
        public int Value { get { return _value; } }
        public int Center { get { return _center; } }

        public int ItemHeight
        {
            get { return _itemHeight; }
            set
            {
                // Item height changes the measured height, and OnMeasure also refreshes the
                // drawable bounds from it, so a layout pass is requested and not only a redraw.
                if (this.ChangeValue(ref _itemHeight, value))
                {
                    RequestLayout();
                    PostInvalidate();
                }
            }
        }

        public int InterItemSpace
        {
            get { return _interItemSpace; }
            set
            {
                if (this.ChangeValue(ref _interItemSpace, value))
                {
                    RequestLayout();
                    PostInvalidate();
                }
            }
        }

        public Alignment Alignment
        {
            get { return _alignment; }
            set 
            {
                // Alignment only mirrors the drawing and leaves the size unchanged, so a redraw is
                // enough.
                if (this.ChangeValue(ref _alignment, value))
                {
                    PostInvalidate();
                }
            }
        }

        public Android.Graphics.Drawables.Drawable ItemDrawable
        {
            get { return _itemDrawable; }
            set
            {
                // A new drawable gets bounds for the current item height and the view's current
                // state at once, so it draws correctly before the next measure.
                if (this.ChangeValue(ref _itemDrawable, value))
                {
                    UpdateDrawableBounds();
                    UpdateDrawableState();
                    PostInvalidate();
                }
            }
        }

        public Android.Graphics.Drawables.Drawable ItemSelectedDrawable
        {
            get { return _itemSelectedDrawable; }
            set
            {
                if (this.ChangeValue(ref _itemSelectedDrawable, value))
                {
                    UpdateDrawableBounds();
                    UpdateDrawableState();
                    PostInvalidate();
                }
            }
        }

        public Android.Graphics.Drawables.Drawable CenterItemDrawable
        {
            get { return _centerItemDrawable; }
            set
            {
                if (this.ChangeValue(ref _centerItemDrawable, value))
                {
                    UpdateDrawableBounds();
                    UpdateDrawableState();
                    PostInvalidate();
                }
            }
        }

        public Android.Graphics.Drawables.Drawable CenterItemSelectedDrawable
        {
            get { return _centerItemSelectedDrawable; }
            set
            {
                if (this.ChangeValue(ref _centerItemSelectedDrawable, value))
                {
                    UpdateDrawableBounds();
                    UpdateDrawableState();
                    PostInvalidate();
                }
            }
        }

        public void SetRange(int minimum, int maximum, int center, int value)
        {
            // A minimum above the maximum collapses to the maximum; for example, SetRange(5, 2, 9,
            // 0) stores 2, 2, 2, 2.
            if (minimum > maximum)
            {
                minimum = maximum;
            }

            var requestLayout = this.ChangeValue(ref _minimum, minimum);
            requestLayout |= this.ChangeValue(ref _maximum, maximum);

            // Clamping runs after _minimum and _maximum are stored, because ConstrainToRange reads
            // them through Minimum and Maximum.
            ConstrainToRange(ref center);
            ConstrainToRange(ref value);

            requestLayout |= this.ChangeValue(ref _center, center);
            // Minimum, maximum and center decide the measured height and the drawing offset, so
            // they need a layout. A changed value only changes which drawables are used, so it
            // only posts a redraw.
            var postInvalidate = this.ChangeValue(ref _value, value);

            if (requestLayout)
            {
                RequestLayout();
                PostInvalidate();
            }
            else if (postInvalidate)
            {
                PostInvalidate();
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            // The start point and the bounds are recalculated here because they depend on item
            // height, spacing, padding and the range.
            _drawingStartPoint = GetDrawingStartPoint();
            // Width is the widest drawable plus horizontal padding, and height comes from the
            // range; the measure spec values are passed only as fallbacks for results of zero or
            // less.
            SetMeasuredDimension(GetMeasuredWidth(widthMeasureSpec), GetMeasuredHeight(heightMeasureSpec));
            UpdateDrawableBounds();
            UpdateDrawableState();
        }

        protected override void OnDraw(Canvas canvas)
        {
            var currentY = _drawingStartPoint.Y;

            var itemCount = ItemCount;
            var relativeValue = _value - _minimum;
            var relativeCenter = _center - _minimum;

            if (_alignment == Alignment.Left)
            {
                // Mirrors the canvas horizontally around the view's center, so the items, drawn
                // from the left padding, end up mirrored against the right edge.
                canvas.Scale(-1, 1, Width * 0.5f, Height * 0.5f);
            }

            // Drawn from the highest index down, so Maximum is at the top. With the defaults
            // (0..7, value 4, center 4), indices 7 to 5 use the unselected drawables, index 4 uses
            // the center selected one and indices 3 to 0 use the selected ones.
            for (var itemIndex = itemCount - 1; itemIndex >= 0; itemIndex--)
            {
                // Save and Restore keep each translation local, so every item is placed from
                // currentY alone and the offsets do not add up.
                canvas.Save();
                canvas.Translate(_drawingStartPoint.X, currentY);

                var isCenter = itemIndex == relativeCenter;
                var drawable = itemIndex > relativeValue
                    ? (isCenter ? _centerItemDrawable : _itemDrawable)
                    : (isCenter ? _centerItemSelectedDrawable : _itemSelectedDrawable);

                drawable.Draw(canvas);

                canvas.Restore();
                // Each step moves down one item height plus the spacing: 16 + 10 = 26 pixels with
                // the defaults.
                currentY = currentY + _itemHeight + _interItemSpace;
            }
        }

        protected override void DrawableStateChanged()
        {
            base.DrawableStateChanged();

            // Keeps stateful drawables in step with the view's own state, such as pressed or
            // enabled.
            UpdateDrawableState();
        }

        private void SetAttributeValues(TypedArray attributeValues)
        {
            // Mutate gives each drawable its own state, so later SetState calls do not change
            // other users of the same resource drawable.
            _itemDrawable = attributeValues.GetDrawable(Resource.Styleable.RangeControl_itemDrawable).Mutate();
            _itemSelectedDrawable = attributeValues.GetDrawable(Resource.Styleable.RangeControl_itemSelectedDrawable).Mutate();
            _centerItemDrawable = attributeValues.GetDrawable(Resource.Styleable.RangeControl_centerItemDrawable).Mutate();
            _centerItemSelectedDrawable = attributeValues.GetDrawable(Resource.Styleable.RangeControl_centerItemSelectedDrawable).Mutate();

            // Range values go straight into the fields, without clamping and without a layout
            // request.
            _minimum = attributeValues.GetInt(Resource.Styleable.RangeControl_minimum, _minimum);
            _maximum = attributeValues.GetInt(Resource.Styleable.RangeControl_maximum, _maximum);
            _value = attributeValues.GetInt(Resource.Styleable.RangeControl_value, _value);
            _center = attributeValues.GetInt(Resource.Styleable.RangeControl_center, _center);

            ItemHeight = attributeValues.GetDimensionPixelSize(Resource.Styleable.RangeControl_itemHeight, _itemHeight);
            InterItemSpace = attributeValues.GetDimensionPixelSize(Resource.Styleable.RangeControl_interItemSpace, _interItemSpace);
            // A missing alignment attribute reads as -1, which GetAlignmentFromAttribute maps to
            // Left.
            Alignment = GetAlignmentFromAttribute(attributeValues.GetInteger(Resource.Styleable.RangeControl_alignment, -1));

            UpdateDrawableBounds();
            UpdateDrawableState();
        }

        private void InitializeMembers(Resources res)
        {
            _minimum = 0;
            _maximum = 7;
            _value = 4;
            _center = 4;
            _itemHeight = 16;
            _interItemSpace = 10;
            _alignment = GetAlignmentFromAttribute(-1);

            _drawingStartPoint.Set(PaddingLeft, PaddingTop);
        }

        private void UpdateDrawableBounds()
        {
            foreach (var drawable in this.Drawables)
            {
                if (drawable != null)
                {
                    // Every drawable sits at the origin with its intrinsic width and the item
                    // height. OnDraw positions each item by translating the canvas, so the bounds
                    // never include the item's offset.
                    var bounds = new Rect(0, 0, drawable.IntrinsicWidth, _itemHeight);
                    drawable.Bounds = bounds;
                }
            }
        }

        private void UpdateDrawableState()
        {
            var myDrawableState = GetDrawableState();

            foreach (var drawable in this.Drawables)
            {
                if (drawable != null && drawable.IsStateful)
                {
                    drawable.SetState(myDrawableState);
                }
            }
        }

        private int GetMeasuredWidth(int defaultWidth)
        {
            // Starting from -1, any drawable that is not null yields at least the sum of the
            // horizontal padding; the result is used only if it is positive.
            var measuredWidth = -1;

            foreach (var drawable in this.Drawables)
            {
                if (drawable != null)
                {
                    measuredWidth = Math.Max(measuredWidth, drawable.IntrinsicWidth + PaddingLeft + PaddingRight);
                }
            }

            return measuredWidth > 0 ? measuredWidth : defaultWidth;
        }

        private int GetMeasuredHeight(int defaultHeight)
        {
            var measuredHeight = 0;

            var stepItemCountAboveCenterStep = this.StepItemCountAboveCenterStep;
            var stepItemCountBelowCenterStep = this.StepItemCountBelowCenterStep;

            var maxStepItemCount = Math.Max(stepItemCountAboveCenterStep, stepItemCountBelowCenterStep);

            // Height is reserved symmetrically around center. With the defaults, 4 items below and
            // 3 above give 2 * 4 + 1 = 9 slots.
            var neededStepItemCount = 2 * maxStepItemCount + CenterItemCount;

            // With the defaults this is 9 * 16 + 8 * 10 = 224 pixels, before padding.
            var neededHeight = CalculateHeight(neededStepItemCount);
            measuredHeight += neededHeight;

            measuredHeight += PaddingTop + PaddingBottom;

            return measuredHeight > 0 ? measuredHeight : defaultHeight;
        }

        private Point GetDrawingStartPoint()
        {
            var itemCount = ItemCount;
            var encompassingHeight = CalculateHeight(itemCount);

            var stepItemCountBelowCenterStep = this.StepItemCountBelowCenterStep;
            var stepItemCountAboveCenterStep = this.StepItemCountAboveCenterStep;

            var maxStepItemCount = Math.Max(stepItemCountAboveCenterStep, stepItemCountBelowCenterStep);

            var neededStepItemCount = 2 * maxStepItemCount + CenterItemCount;
            var neededHeight = CalculateHeight(neededStepItemCount);

            // When the side above center is shorter, the column is pushed down by the unused
            // height, so the center lands in the middle slot. The defaults give 224 − (8 * 16 + 7
            // * 10) = 224 − 198 = 26, which is one item plus spacing. When above is at least
            // below, the spare room lies below the column and no offset is needed.
            var offset = stepItemCountAboveCenterStep >= stepItemCountBelowCenterStep ? 0 : neededHeight - encompassingHeight;

            return new Point(PaddingLeft, PaddingTop + offset);
        }

        private int CalculateHeight(int numStepItems)
        {
            // n items with n − 1 gaps between them; for n = 1 this is just the item height.
            var visibleHeight = numStepItems * _itemHeight;
            var interItemHeight = (numStepItems - 1) * _interItemSpace;

            return visibleHeight + interItemHeight;
        }

        private Alignment GetAlignmentFromAttribute(int attributeValue)
        {
            // Only 2 yields Right; 1, -1 and every other value yield Left.
            switch (attributeValue)
            {
                case 1:
                    return Alignment.Left;
                case 2:
                    return Alignment.Right;
                default:
                    return Alignment.Left;
            }
        }

        private IEnumerable<Android.Graphics.Drawables.Drawable> Drawables
        {
            // The four drawables in a fixed order. Entries can be null, and each loop over this
            // property skips them.
            get { return new[] { _itemDrawable, _itemSelectedDrawable, _centerItemDrawable, _centerItemSelectedDrawable }; }
        }

        private int ItemCount
        {
            // Inclusive count; for example, 0..7 gives 8.
            get { return _maximum - _minimum + 1; }
        }

        private int StepItemCountBelowCenterStep
        {
            // Items strictly below center: 4 with the defaults.
            get { return _center - _minimum; }
        }

        private int StepItemCountAboveCenterStep
        {
            // Items strictly above center, which is ItemCount minus the items below minus the
            // center itself: 8 − 4 − 1 = 3 with the defaults.
            get { return ItemCount - StepItemCountBelowCenterStep - 1; }
        }

        private void ConstrainToRange(ref int value)
        {
            // Values already inside the range are left untouched.
            if (value < Minimum)
            {
                value = Minimum;
            }
            else if (value > Maximum)
            {
                value = Maximum;
            }
        }

        private bool ChangeValue<T>(ref T value, T newValue)
        {
            // Assigns only when object.Equals reports a difference, and returns whether it
            // assigned. Callers use the result to skip needless layout and redraw requests, so
            // setting the same drawable instance again does nothing.
            if (!object.Equals(value, newValue))
            {
                value = newValue;
                return true;
            }

            return false;
        }
    }
}
