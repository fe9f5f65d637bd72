/*
 * Adds a current language to culture-specific translation: keys and enum values are translated
 * into it, it can be switched with change notification, and the resource managers used and any
 * cached translations can be reached.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace Norlebex.MobileApps.Core.Presentation.Localization
{
    public interface ITranslationManager : ITranslationProvider
    {
        string Translate(string translationKey);
        string TranslateEnum(object enumValue, EnumTranslationType translationType, string alternativeMeaning = null);        
        CultureInfo Language { get; }
        IEnumerable<ResourceManager> ResourceManagers { get; }  
        event EventHandler LanguageChanged;
        void ChangeLanguage(CultureInfo cultureInfo);
        void ClearTranslationCache();        
    }
}
