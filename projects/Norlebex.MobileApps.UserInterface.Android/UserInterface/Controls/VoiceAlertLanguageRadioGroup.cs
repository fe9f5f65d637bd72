/*
 * Supplies the language choices for a voice alert radio group. Each option pairs a
 * VoiceAlertLanguage value with the localization key of its label, and the unknown value is the
 * enum's Unknown member, which is not among the options. The EnumRadioGroup base class reads both
 * through the two overridden properties. Both constructors only pass through, so the control can
 * be built from code or inflated from a layout.
 */
namespace Norlebex.MobileApps.UserInterface.Controls
{
    using System.Collections.Generic;
    using Android.Content;
    using Android.Util;
    using Norlebex.MobileApps.Localization;
    using Norlebex.MobileApps.Model.Streamer.Configuration;

    /// <summary>
    /// Represents a specific <see cref="EnumRadioGroup{TEnum}"/> for <see cref="VoiceAlertLanguage"/> values.
    /// </summary>
    public sealed class VoiceAlertLanguageRadioGroup : EnumRadioGroup<VoiceAlertLanguage>
    {
        /// <summary>
        /// Each control instance builds its own list, and this order is the order SupportedValues
        /// yields. Adding a language means adding a pair here with a matching localization key. A
        /// value left out, such as Unknown, is never one of the listed options.
        /// </summary>
        private readonly List<EnumRadioGroupSupportedValue<VoiceAlertLanguage>> _options = new List<EnumRadioGroupSupportedValue<VoiceAlertLanguage>>
        {
            new EnumRadioGroupSupportedValue<VoiceAlertLanguage>(VoiceAlertLanguage.AmericanEnglish, LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.AmericanEnglish),
            new EnumRadioGroupSupportedValue<VoiceAlertLanguage>(VoiceAlertLanguage.French, LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.French),
            new EnumRadioGroupSupportedValue<VoiceAlertLanguage>(VoiceAlertLanguage.Italian, LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.Italian),
            new EnumRadioGroupSupportedValue<VoiceAlertLanguage>(VoiceAlertLanguage.German, LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.German),
            new EnumRadioGroupSupportedValue<VoiceAlertLanguage>(VoiceAlertLanguage.SpanishEuropean, LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.SpanishEuropean),
            new EnumRadioGroupSupportedValue<VoiceAlertLanguage>(VoiceAlertLanguage.BrazilianPortuguese, LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.BrazilianPortuguese),
            new EnumRadioGroupSupportedValue<VoiceAlertLanguage>(VoiceAlertLanguage.MandarinChinese, LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.MandarinChinese),
            new EnumRadioGroupSupportedValue<VoiceAlertLanguage>(VoiceAlertLanguage.Polish, LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.Polish),
            new EnumRadioGroupSupportedValue<VoiceAlertLanguage>(VoiceAlertLanguage.Dutch, LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.Dutch),
            new EnumRadioGroupSupportedValue<VoiceAlertLanguage>(VoiceAlertLanguage.Japanese, LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.Japanese),
        };

        public VoiceAlertLanguageRadioGroup(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// This is the constructor used when the control is inflated from layout XML, where attrs
        /// carries the layout's attributes.
        /// </summary>
        public VoiceAlertLanguageRadioGroup(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override IEnumerable<EnumRadioGroupSupportedValue<VoiceAlertLanguage>> SupportedValues
        {
            get
            {
                // The same list object is returned on every call, not a copy.
                return _options;
            }
        }

        protected override VoiceAlertLanguage UnknownValue
        {
            get
            {
                return VoiceAlertLanguage.Unknown;
            }
        }
    }
}
