/*
 * A TextView acting as a whole-step slider whose value stays clamped to the minimum to maximum
 * range. When the user confirms an editor action, the typed text is parsed, rounded and clamped,
 * the event reports the result, and the text is redrawn from the stored value.
 */
using System;
using System.Globalization;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Norlebex.MobileApps.Controls
{
    /// <summary>
    /// A slider over a range of whole steps; the user moves the thumb (typing a value stands for dragging it),
    /// which raises SliderIndexChanged. Setting CurrentValue from code raises nothing.
    /// </summary>
    public sealed class SliderControl : TextView
    {
        private float _minimum;
        private float _maximum;
        private float _currentValue;
        private bool _useCurrentValueAsThumbText;

        public SliderControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            EditorAction += (sender, e) => MoveThumbTo(Text);
        }

        public event EventHandler<SliderControlEventArgs> SliderIndexChanged;

        public bool UseCurrentValueAsThumbText
        {
            get { return _useCurrentValueAsThumbText; }
            set
            {
                _useCurrentValueAsThumbText = value;
                UpdateThumbText();
            }
        }

        public float CurrentValue
        {
            get { return _currentValue; }
            set
            {
                // With range 0 to 10, 12.7 becomes 10 and -3 becomes 0; if the minimum exceeds the
                // maximum, the minimum wins (min 5, max 2, value 3 gives 5).
                _currentValue = Math.Max(_minimum, Math.Min(_maximum, value));
                UpdateThumbText();
            }
        }

        public void SetSliderMinMaxValues(float minimum, float maximum)
        {
            _minimum = minimum;
            _maximum = maximum;
            // Reassigns the current value so it is clamped into the new range, without raising
            // SliderIndexChanged.
            CurrentValue = _currentValue;
        }

        private void MoveThumbTo(string text)
        {
            float value;
            // Invariant parsing without thousands separators, so "2,5" fails and the old value is
            // shown again, as happens when the control is disabled.
            if (!Enabled || !float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                UpdateThumbText();
                return;
            }

            // Math.Round rounds halves to even (2.5 gives 2) before clamping; the event carries
            // the clamped value, so "12.6" with maximum 10 reports 10, even when nothing changed.
            CurrentValue = (float)Math.Round(value);
            SliderIndexChanged?.Invoke(this, new SliderControlEventArgs((int)_currentValue));
        }

        private void UpdateThumbText()
        {
            Text = _useCurrentValueAsThumbText ? _currentValue.ToString(CultureInfo.InvariantCulture) : string.Empty;
        }
    }

    public sealed class SliderControlEventArgs : EventArgs
    {
        public SliderControlEventArgs(int currentValue)
        {
            CurrentValue = currentValue;
        }

        public int CurrentValue { get; }
    }
}
