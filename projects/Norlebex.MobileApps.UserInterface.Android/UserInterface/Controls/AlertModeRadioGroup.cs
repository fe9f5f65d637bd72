namespace Norlebex.MobileApps.UserInterface.Controls
{
    using System.Collections.Generic;
    using Android.Content;
    using Android.Util;
    using Norlebex.MobileApps.Localization;
    using Norlebex.MobileApps.Model.Streamer.Configuration;

    /// <summary>
    /// Represents a specific <see cref="EnumRadioGroup{TEnum}"/> for <see cref="AlertMode"/> values.
    /// </summary>
    public sealed class AlertModeRadioGroup : EnumRadioGroup<AlertMode>
    {
        /// <summary>
        /// All supported values
        /// </summary>
        private readonly List<EnumRadioGroupSupportedValue<AlertMode>> _options = new List<EnumRadioGroupSupportedValue<AlertMode>>
        {
            new EnumRadioGroupSupportedValue<AlertMode>(AlertMode.Beep, LocalizationKeys.AccessoryConfiguration.AlertMode.Beep),
            new EnumRadioGroupSupportedValue<AlertMode>(AlertMode.Voice, LocalizationKeys.AccessoryConfiguration.AlertMode.Voice)
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="AlertModeRadioGroup"/> class.
        /// </summary>
        /// <param name="context">The context in which the view is created.</param>
        public AlertModeRadioGroup(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlertModeRadioGroup"/> class.
        /// </summary>
        /// <param name="context">The context in which the view is created.</param>
        /// <param name="attrs">The attribute set for the view.</param>
        public AlertModeRadioGroup(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Gets the supported enum values.
        /// </summary>
        /// <value>
        /// The supported enum values.
        /// </value>
        protected override IEnumerable<EnumRadioGroupSupportedValue<AlertMode>> SupportedValues
        {
            // The order of this list sets the order in which the options are shown.
            get
            {
                return _options;
            }
        }

        /// <summary>
        /// Gets the unknown value of this enum.
        /// </summary>
        protected override AlertMode UnknownValue
        {
            get
            {
                // Returned for values outside the supported list so the group can represent a
                // state with no valid selection.
                return AlertMode.Unknown;
            }
        }
    }
}
