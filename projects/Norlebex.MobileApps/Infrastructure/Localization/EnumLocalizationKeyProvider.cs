/*
 * Builds resource keys for enum values by turning the enum's full type name into a namespace and
 * appending the value's name plus a postfix chosen by translation type. The public method picks
 * one of two namespace builders, with or without an alternative meaning, and hands the result to
 * the private key builder. For example, value Auto of Norlebex.MobileApps.Core.Mode with the
 * Description type gives "Enums.Core.Mode.Auto_Description".
 */
namespace Norlebex.MobileApps.Infrastructure.Localization
{
    using System;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Presentation.Localization;

    /// <summary>
    /// Provides localization resource keys for <see cref="Enum"/> values
    /// </summary>
    public sealed class EnumLocalizationKeyProvider : IEnumLocalizationKeyProvider
    {
        #region Constants

        private const string DefaultSeparator = ".";

        /// <summary>
        /// When a type name starts with this prefix, it is replaced by EnumsNamespacePrefix, which
        /// shortens the keys of the project's own enums.
        /// </summary>
        private const string TrimmedNamespacePrefix = "Norlebex.MobileApps.";

        private const string EnumsNamespacePrefix = "Enums.";

        private const string LastSeparator = ".";

        /// <summary>
        /// Sits between the type name and the alternative meaning, ahead of the final separator.
        /// </summary>
        private const string AlternativeMeaningSeparator = "_";

        private const string TranslationTypeSeparator = "_";

        /// <summary>
        /// The three postfixes come after the value name to tell the translation types apart.
        /// </summary>
        private const string DescriptionPostfix = "_Description";

        private const string ShortPostfix = "_Short";

        private const string DescriptionTitlePostfix = "_DescriptionTitle";

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumLocalizationKeyProvider"/> class.
        /// </summary>
        public EnumLocalizationKeyProvider()
        {
        }

        #region IEnumLocalizationKeyProvider Implementation

        /// <summary>
        /// The runtime type of enumValue supplies the namespace, so it must be a boxed enum; a
        /// plain int 5 would give "Enums.System.Int32.5".
        /// </summary>
        public string GetEnumValueLocalizationKey(object enumValue, EnumTranslationType translationType, string alternativeMeaning = null)
        {
            Guard.ArgumentNotNull(enumValue, "enumValue");

            // A null and an empty alternative meaning both select the default namespace, so they
            // yield the same key.
            string enumLocalizationNamespace = !string.IsNullOrEmpty(alternativeMeaning) ? GetEnumLocalizationNamespaceFromType(enumValue.GetType(), alternativeMeaning) : GetEnumLocalizationNamespaceFromType(enumValue.GetType());
            return GetEnumValueLocalizationKey(enumLocalizationNamespace, enumValue, translationType);
        }

        #endregion

        #region Control Flow

        private static string GetEnumLocalizationNamespaceFromType(Type type)
        {
            Guard.ArgumentNotNull(type, "type");

            string typeName = type.FullName;

            // A type without a full name gets an empty namespace, and the key shrinks to the value
            // name plus any postfix.
            if (string.IsNullOrEmpty(typeName))
            {
                return string.Empty;
            }

            // Only a leading company prefix is trimmed, so "Norlebex.MobileApps.Core.Mode" becomes
            // "Enums.Core.Mode." while an enum in another namespace keeps its full name after
            // "Enums.".
            if (typeName.StartsWith(TrimmedNamespacePrefix))
            {
                return typeName.Replace(TrimmedNamespacePrefix, EnumsNamespacePrefix) + LastSeparator;
            }

            return EnumsNamespacePrefix + typeName + LastSeparator;
        }

        private static string GetEnumLocalizationNamespaceFromType(Type type, string alternativeMeaning)
        {
            Guard.ArgumentNotNull(type, "type");
            Guard.ArgumentNotNullOrEmpty(alternativeMeaning, "alternativeMeaning");

            string typeName = type.FullName;

            if (string.IsNullOrEmpty(typeName))
            {
                // Same empty fallback as the overload without an alternative meaning.
                return string.Empty;
            }

            if (typeName.StartsWith(TrimmedNamespacePrefix))
            {
                // With an alternative meaning "Alt", "Norlebex.MobileApps.Core.Mode" gives
                // "Enums.Core.Mode_Alt.", keeping these keys apart from the default ones.
                return typeName.Replace(TrimmedNamespacePrefix, EnumsNamespacePrefix) + AlternativeMeaningSeparator + alternativeMeaning + LastSeparator;
            }

            return EnumsNamespacePrefix + typeName + AlternativeMeaningSeparator + alternativeMeaning + LastSeparator;
        }

        private static string GetEnumValueLocalizationKey(string enumLocalizationNamespace, object enumValue, EnumTranslationType translationType)
        {
            Guard.ArgumentNotNull(enumLocalizationNamespace, "enumLocalizationNamespace");
            Guard.ArgumentNotNull(enumValue, "enumValue");

            if (translationType == EnumTranslationType.Description)
            {
                // ToString on an enum gives its member name, such as "Auto", or the number when
                // the value matches no member.
                return enumLocalizationNamespace + enumValue.ToString() + DescriptionPostfix;
            }

            if (translationType == EnumTranslationType.DescriptionTitle)
            {
                return enumLocalizationNamespace + enumValue.ToString() + DescriptionTitlePostfix;
            }

            if (translationType == EnumTranslationType.ShortDescription)
            {
                return enumLocalizationNamespace + enumValue.ToString() + ShortPostfix;
            }

            // Any other translation type gets the bare key without a postfix, such as
            // "Enums.Core.Mode.Auto".
            return enumLocalizationNamespace + enumValue.ToString();
        }

        #endregion
    }
}
