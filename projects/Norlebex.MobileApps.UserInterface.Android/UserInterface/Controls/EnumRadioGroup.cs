/*
 * Builds a radio group whose buttons are generated after inflation from the subclass's
 * SupportedValues, one per entry, and reports the checked button as an enum value. Each button
 * gets a sequential id starting at 0, which keys a dictionary holding the button and its enum
 * value. CheckedRadioButtonEnum, CheckEnum, SetButtonLabel and the CheckedChange handler all
 * resolve through that dictionary. Colours for button text, background and dividers come from
 * styled attributes read once in the constructor.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.Library;

#endregion

namespace Norlebex.MobileApps.UserInterface.Controls
{
  public abstract class EnumRadioGroup<TEnum> : RadioGroup where TEnum : struct
    {
    #region Constructors and Destructor

    protected EnumRadioGroup(Context context) : this(context, null)
      {
      }

    protected EnumRadioGroup(Context context, IAttributeSet attrs)
        : base(context, attrs)
      {
      CheckedChange += OnCheckedChange;

      // Text colour prefers a colour state list so it can vary with the button state; the plain
      // colour is read only when no state list is set, and missing attributes fall back to 0, a
      // fully transparent colour.
      var attributes = context.ObtainStyledAttributes(attrs, Resource.Styleable.EnumRadioGroup);
      _buttonTextColorStateList = attributes.GetColorStateList(Resource.Styleable.EnumRadioGroup_buttonTextColor);
      if (_buttonTextColorStateList == null)
        {
        _buttonTextColor = attributes.GetColor(Resource.Styleable.EnumRadioGroup_buttonTextColor, 0);
        }
      _buttonBackground = attributes.GetColor(Resource.Styleable.EnumRadioGroup_buttonBackground, 0);
      _dividerColor = attributes.GetColor(Resource.Styleable.EnumRadioGroup_dividerColor, 0);
      attributes.Recycle();
      }
    #endregion
    #region Properties

    public override bool Enabled
    {
      get { return base.Enabled; }
      set
        {
        // Buttons are disabled alongside the group so they stop responding to taps as well.
        foreach (var radioButton in this.Children())
          {
          radioButton.Enabled = value;
          }
        base.Enabled = value;
        }
      }

    public TEnum CheckedRadioButtonEnum
    {
      get
      {
        EnumButton enumButton;
        // When nothing is checked, or the checked id is not one of the generated buttons, the
        // lookup fails and UnknownValue is returned.
        var found = _idToEnumMap.TryGetValue(CheckedRadioButtonId, out enumButton);

        return found ? enumButton.EnumValue : UnknownValue;
      }
    }

    protected abstract IEnumerable<EnumRadioGroupSupportedValue<TEnum>> SupportedValues { get; }

    protected abstract TEnum UnknownValue { get; }
    #endregion
    #region Events

    public event EventHandler<Core.Common.Events.EventArgs<TEnum>> CheckedEnumChange;
    #endregion
    #region Fields

    private readonly Color _buttonBackground;

    private readonly Color _buttonTextColor;

    private readonly ColorStateList _buttonTextColorStateList;
    private readonly Color _dividerColor;

    private readonly Dictionary<int, EnumButton> _idToEnumMap = new Dictionary<int, EnumButton>();
    #endregion
    #region Class EnumButton

    private class EnumButton
      {
      #region Properties

      public TEnum EnumValue { get; set; }
      public RadioButton Button { get; set; }
      #endregion
      }
    #endregion
    #region Methods

    /// <summary>
    /// Checking the first button mapped to value goes through the group's CheckedChange handler and
    /// so raises CheckedEnumChange; a value with no button clears the whole selection instead.
    /// </summary>
    public void CheckEnum(TEnum value)
      {
      foreach (var enumButton in _idToEnumMap)
        {
        if (enumButton.Value.EnumValue.Equals(value))
          {
          enumButton.Value.Button.Checked = true;
          return;
          }
        }

      ClearCheck();
      }
    /// <summary>
    /// Does nothing when no button is mapped to value.
    /// </summary>
    public void SetButtonLabel(TEnum value, string buttonLabel)
      {
      foreach (var enumButton in _idToEnumMap)
        {
        if (enumButton.Value.EnumValue.Equals(value))
          {
          enumButton.Value.Button.Text = buttonLabel;
          return;
          }
        }
      }

    protected override void OnFinishInflate()
      {
      int i = 0;
      View dividerView = null;

      foreach (var supportedValue in SupportedValues)
        {
        // A divider inflated on the previous pass is added just before the next button, so
        // dividers sit only between buttons and the one inflated after the last button is never
        // added.
        if (dividerView != null)
          {
          AddView(dividerView);
          }

        var button = LayoutInflater.FromContext(Context).Inflate(Resource.Layout.EnumRadioButton, this, false) as RadioButton;
        if (button == null)
          {
          Console.WriteLine("Failed to inflate EnumRadioButton");
          return;
          }

        button.Text = supportedValue.LabelResource;
        button.SetBackgroundColor(_buttonBackground);
        if (_buttonTextColorStateList != null)
          {
          button.SetTextColor(_buttonTextColorStateList);
          }
        else
          {
          button.SetTextColor(_buttonTextColor);
          }
        // Ids follow SupportedValues order: with three values the buttons get 0, 1 and 2, and
        // these become the dictionary keys.
        button.Id = i++;

        _idToEnumMap.Add(button.Id, new EnumButton
          {
          Button = button,
          EnumValue = supportedValue.EnumValue
          });
        AddView(button);

        dividerView = LayoutInflater.FromContext(Context).Inflate(Resource.Layout.EnumRadioButtonDivider, this, false);
        dividerView.SetBackgroundColor(_dividerColor);
        }

      base.OnFinishInflate();
      }

    private void OnCheckedChange(object sender, CheckedChangeEventArgs e)
      {
      EnumButton enumButton;
      var foundIt = _idToEnumMap.TryGetValue(e.CheckedId, out enumButton);

      if (foundIt)
        {
        CheckedEnumChange.Notify(this, new Core.Common.Events.EventArgs<TEnum>(enumButton.EnumValue));
        }
      }
      #endregion
    }
}
