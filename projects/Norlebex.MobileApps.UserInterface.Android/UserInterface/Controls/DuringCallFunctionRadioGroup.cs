/*
 * Fills in the two overrides EnumRadioGroup asks for: the None, HoldCall and TransferCall options,
 * each paired with a localization key, and DuringCallFunction.Unknown as UnknownValue.
 */
namespace Norlebex.MobileApps.UserInterface.Controls
{
    using System.Collections.Generic;
    using Android.Content;
    using Android.Util;
    using Norlebex.MobileApps.Localization;
    using Norlebex.MobileApps.Model.Streamer.Configuration;

    /// <summary>
    /// Represents a specific <see cref="EnumRadioGroup{TEnum}"/> for <see cref="DuringCallFunction"/> values.
    /// </summary>
    public sealed class DuringCallFunctionRadioGroup : EnumRadioGroup<DuringCallFunction>
    {
        /// <summary>
        /// Set by a field initializer, which C# runs before the base constructor, so the list is
        /// ready even if the base constructor reads SupportedValues; moving it into the constructor
        /// body would lose that.
        /// </summary>
        private readonly List<EnumRadioGroupSupportedValue<DuringCallFunction>> _options = new List<EnumRadioGroupSupportedValue<DuringCallFunction>>
        {
            new EnumRadioGroupSupportedValue<DuringCallFunction>(DuringCallFunction.None, LocalizationKeys.AccessoryConfiguration.ButtonFunction.None),
            new EnumRadioGroupSupportedValue<DuringCallFunction>(DuringCallFunction.HoldCall, LocalizationKeys.AccessoryConfiguration.ButtonFunction.Hold),
            new EnumRadioGroupSupportedValue<DuringCallFunction>(DuringCallFunction.TransferCall, LocalizationKeys.AccessoryConfiguration.ButtonFunction.Transfer),
        };

        public DuringCallFunctionRadioGroup(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Android uses this Context and IAttributeSet constructor when inflating the control from
        /// a layout.
        /// </summary>
        public DuringCallFunctionRadioGroup(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override IEnumerable<EnumRadioGroupSupportedValue<DuringCallFunction>> SupportedValues
        {
            get
            {
                return _options;
            }
        }

        /// <summary>
        /// Unknown is not among the listed options.
        /// </summary>
        protected override DuringCallFunction UnknownValue
        {
            get
            {
                return DuringCallFunction.Unknown;
            }
        }
    }
}
