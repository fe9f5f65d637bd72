/*
 * Supplies the three voice alert detail levels (warnings only, standard and detailed) to the
 * EnumRadioGroup base class, each paired with the localization key of its label. Unknown is the
 * fallback value and is not offered as an option.
 */
namespace Norlebex.MobileApps.UserInterface.Controls
{
    using System.Collections.Generic;
    using Android.Content;
    using Android.Util;
    using Norlebex.MobileApps.Localization;
    using Norlebex.MobileApps.Model.Streamer.Configuration;

    /// <summary>
    /// Represents a specific <see cref="EnumRadioGroup{TEnum}"/> for <see cref="VoiceAlertLevel"/> values.
    /// </summary>
    public sealed class VoiceAlertLevelRadioGroup : EnumRadioGroup<VoiceAlertLevel>
    {
        /// <summary>
        /// This order is the order SupportedValues yields. A level missing from this list is never
        /// one of the choices.
        /// </summary>
        private readonly List<EnumRadioGroupSupportedValue<VoiceAlertLevel>> _options = new List<EnumRadioGroupSupportedValue<VoiceAlertLevel>>
        {
            new EnumRadioGroupSupportedValue<VoiceAlertLevel>(VoiceAlertLevel.WarningsOnly, LocalizationKeys.AccessoryConfiguration.VoiceAlertLevel.WarningsOnly),
            new EnumRadioGroupSupportedValue<VoiceAlertLevel>(VoiceAlertLevel.Standard, LocalizationKeys.AccessoryConfiguration.VoiceAlertLevel.Standard),
            new EnumRadioGroupSupportedValue<VoiceAlertLevel>(VoiceAlertLevel.Detailed, LocalizationKeys.AccessoryConfiguration.VoiceAlertLevel.Detailed),
        };

        public VoiceAlertLevelRadioGroup(Context context)
            : base(context)
        {
        }

        public VoiceAlertLevelRadioGroup(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override IEnumerable<EnumRadioGroupSupportedValue<VoiceAlertLevel>> SupportedValues
        {
            get
            {
                return _options;
            }
        }

        protected override VoiceAlertLevel UnknownValue
        {
            get
            {
                // Unknown is kept out of the option list, so it is returned here but is never one
                // of the listed choices.
                return VoiceAlertLevel.Unknown;
            }
        }
    }
}
