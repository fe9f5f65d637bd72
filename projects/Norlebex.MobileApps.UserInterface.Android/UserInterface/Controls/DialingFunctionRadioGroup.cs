namespace Norlebex.MobileApps.UserInterface.Controls
{
    using System.Collections.Generic;
    using Android.Content;
    using Android.Util;
    using Norlebex.MobileApps.Localization;
    using Norlebex.MobileApps.Model.Streamer.Configuration;

    /// <summary>
    /// Represents a specific <see cref="EnumRadioGroup{TEnum}"/> for <see cref="DialingFunction"/> values.
    /// </summary>
    public sealed class DialingFunctionRadioGroup : EnumRadioGroup<DialingFunction>
    {
        /// <summary>
        /// All supported values
        /// </summary>
        private readonly List<EnumRadioGroupSupportedValue<DialingFunction>> _options = new List<EnumRadioGroupSupportedValue<DialingFunction>>
        {
            new EnumRadioGroupSupportedValue<DialingFunction>(DialingFunction.NoFunction, LocalizationKeys.AccessoryConfiguration.ButtonFunction.None),
            new EnumRadioGroupSupportedValue<DialingFunction>(DialingFunction.VoiceDial, LocalizationKeys.AccessoryConfiguration.ButtonFunction.VoiceDial),
            new EnumRadioGroupSupportedValue<DialingFunction>(DialingFunction.RedialLastNumber, LocalizationKeys.AccessoryConfiguration.ButtonFunction.Redial),
            new EnumRadioGroupSupportedValue<DialingFunction>(DialingFunction.UserSpeedNumber, LocalizationKeys.AccessoryConfiguration.ButtonFunction.SpeedDial)
        };
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DialingFunctionRadioGroup"/> class.
        /// </summary>
        /// <param name="context">The context in which the view is created.</param>
        public DialingFunctionRadioGroup(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DialingFunctionRadioGroup" /> class.
        /// </summary>
        /// <param name="context">The context in which the view is created.</param>
        /// <param name="attrs">The attribute set for the view.</param>
        public DialingFunctionRadioGroup(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Gets the supported enum values.
        /// </summary>
        /// <value>
        /// The supported enum values.
        /// </value>
        protected override IEnumerable<EnumRadioGroupSupportedValue<DialingFunction>> SupportedValues
        {
            // The list order, no function, voice dial, redial, speed dial, is the order the
            // options appear.
            get
            {
                return _options;
            }
        }

        /// <summary>
        /// Gets the unknown value of this enum.
        /// </summary>
        protected override DialingFunction UnknownValue
        {
            get
            {
                // Used for any dialing function not listed in SupportedValues, so unsupported
                // device values have a defined fallback.
                return DialingFunction.Unknown;
            }
        }
    }
}
