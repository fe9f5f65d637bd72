/*
 * Translation service contract built on ITranslationProvider. It adds key and enum lookups in the
 * current Language. It also covers existence checks and Try variants that report a miss through a
 * bool instead of a value. The resource managers it reads are exposed, with a language change
 * event and a cache reset.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace Norlebex.MobileApps.Core.Presentation.Localization
{
    public interface ITranslationManager : ITranslationProvider
    {
        bool HasTranslation(string translationKey);

        bool HasEnumTranslation(object enumValue, EnumTranslationType translationType,
            string alternativeMeaning = null);

        string Translate(string translationKey);
        bool TryTranslate(string translationKey, out string translation);

        string TranslateEnum(object enumValue, EnumTranslationType translationType = EnumTranslationType.Normal,
            string alternativeMeaning = null);

        /// <summary>
        /// alternativeMeaning must come after the out parameter, because C# requires optional
        /// parameters to follow every required one.
        /// </summary>
        bool TryTranslateEnum(object enumValue, EnumTranslationType translationType,
            out string translatedEnumValue, string alternativeMeaning = null);

        CultureInfo Language { get; }
        IEnumerable<ResourceManager> ResourceManagers { get; }

        event EventHandler LanguageChanged;

        void ChangeLanguage(CultureInfo cultureInfo);
        void ClearTranslationCache();
    }
}
