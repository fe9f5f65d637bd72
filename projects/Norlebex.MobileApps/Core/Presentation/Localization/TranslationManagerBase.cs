/*
 * Translates string keys and enum values by asking a chain of providers built from the subclass's
 * resource managers, returning the first non-null result or else the key itself. Enum values are
 * first turned into keys by the injected key provider. Lookups in the current language go through
 * a cache that keeps only real translations and is emptied when the language changes or
 * ClearTranslationCache is called; lookups in any other culture bypass the cache. The language
 * starts as en-US and is handed with LanguageChanged to ChangeAndNotify only when a different
 * culture is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;

using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Core.Presentation.Localization
{
    public abstract class TranslationManagerBase : ITranslationManager, ITranslationProvider
    {
        /// <summary>
        /// Each manager becomes one provider, and their order decides which provider wins when
        /// several know a key.
        /// </summary>
        protected abstract IEnumerable<ResourceManager> LocalizationResourceManagers { get; }

        #region Fields
        private readonly IEnumLocalizationKeyProvider _enumLocalizationKeyProvider;
        private readonly ITranslationProviderControlFactory _translationProviderControlFactory;
        /// <summary>
        /// Keyed by translation key alone, so it must only ever hold strings of the current
        /// language.
        /// </summary>
        private readonly Dictionary<string, string> _translationCache = new Dictionary<string, string>();

        /// <summary>
        /// Empty until the first lookup, when EnsureValidTranslationProviders replaces it.
        /// </summary>
        private IEnumerable<ITranslationProviderControl> _translationProviders = Enumerable.Empty<ITranslationProviderControl>();
        private CultureInfo _language = new CultureInfo("en-US");
        #endregion

        protected TranslationManagerBase(
            IEnumLocalizationKeyProvider enumLocalizationKeyProvider,
            ITranslationProviderControlFactory translationProviderControlFactory)
        {
            _enumLocalizationKeyProvider = Guard.ArgumentNotNull(enumLocalizationKeyProvider, "enumLocalizationKeyProvider");
            _translationProviderControlFactory = Guard.ArgumentNotNull(translationProviderControlFactory, "translationProviderControlFactory");
        }

        #region ITranslationManager implementation
        /// <summary>
        /// Asks the providers directly, without the cache.
        /// </summary>
        public bool HasTranslation(string translationKey)
        {
            Guard.ArgumentNotNull(translationKey, "translationKey");
            return HasTranslation(translationKey, _language);
        }

        public bool HasEnumTranslation(object enumValue, EnumTranslationType translationType, string alternativeMeaning = null)
        {
            Guard.ArgumentNotNull(enumValue, "enumValue");
            Guard.ArgumentIsDefined(translationType, "translationType");
            
            var enumValueKey = _enumLocalizationKeyProvider.GetEnumValueLocalizationKey(enumValue, translationType, alternativeMeaning);
            return HasTranslation(enumValueKey, _language);
        }

        public string Translate(string translationKey)
        {
            Guard.ArgumentNotNull(translationKey, "translationKey");
            return TranslateByCulture(translationKey, _language);
        }

        /// <summary>
        /// Success means the result differs from the key, so a key translated to itself, such as
        /// "OK" to "OK", reports false.
        /// </summary>
        public bool TryTranslate(string translationKey, out string translation)
        {
            Guard.ArgumentNotNull(translationKey, "translationKey");
            translation = TranslateByCulture(translationKey, _language);
            return translation != translationKey;
        }

        public string TranslateEnum(object enumValue, EnumTranslationType translationType = EnumTranslationType.Normal, string alternativeMeaning = null)
        {
            Guard.ArgumentNotNull(enumValue, "enumValue");
            Guard.ArgumentIsDefined(translationType, "translationType");

            return TranslateEnumByCulture(_language, enumValue, translationType, alternativeMeaning);
        }

        /// <summary>
        /// Unlike TranslateEnumByCulture, exceptions from the key provider or the providers
        /// propagate here.
        /// </summary>
        public bool TryTranslateEnum(object enumValue, EnumTranslationType translationType, out string translatedEnumValue, string alternativeMeaning = null)
        {
            Guard.ArgumentNotNull(enumValue, "enumValue");
            Guard.ArgumentIsDefined(translationType, "translationType");

            var enumValueKey = _enumLocalizationKeyProvider.GetEnumValueLocalizationKey(enumValue, translationType, alternativeMeaning);
            translatedEnumValue = TranslateAndCache(enumValueKey, _language);
            return translatedEnumValue != enumValueKey;
        }

        public CultureInfo Language 
        {
            get { return _language; }
        }

        /// <summary>
        /// Can throw InvalidOperationException when the subclass supplies no resource managers.
        /// </summary>
        public IEnumerable<ResourceManager> ResourceManagers
        {
            get
            {
                EnsureValidTranslationProviders();
                return _translationProviders.Select(translationProvider => translationProvider.ResourceManager);
            }
        }

        public event EventHandler LanguageChanged;

        public void ChangeLanguage(CultureInfo cultureInfo)
        {
            Guard.ArgumentNotNull(cultureInfo, "cultureInfo");
            ChangeLanguageAndNotify(cultureInfo);
        }

        public void ClearTranslationCache()
        {
            _translationCache.Clear();
        }

        public string TranslateByCulture(string translationKey, CultureInfo cultureInfo)
        {
            return TranslateAndCache(translationKey, cultureInfo);
        }

        /// <summary>
        /// A null enumValue throws at ToString, before the try. If building the key fails,
        /// ToString's result is returned; if translation fails after that, the built key is
        /// returned.
        /// </summary>
        public string TranslateEnumByCulture(CultureInfo cultureInfo, object enumValue, EnumTranslationType translationType, string alternativeMeaning = null)
        {
            var enumValueKey = enumValue.ToString();
            try
            {
                enumValueKey = _enumLocalizationKeyProvider.GetEnumValueLocalizationKey(enumValue, translationType, alternativeMeaning);
                return TranslateAndCache(enumValueKey, cultureInfo);
            }
            catch
            {
                // ignored
            }
            return enumValueKey;
        }
        #endregion

        protected void ChangeLanguageAndNotify(CultureInfo newLanguage)
        {
            // CultureInfo equality compares by value, so passing a new instance of the current
            // culture clears nothing and raises nothing.
            if (!Equals(_language, newLanguage))
            {
                // Cleared before notifying, so LanguageChanged handlers that translate again do
                // not read strings of the old language.
                _translationCache.Clear();
                LanguageChanged.ChangeAndNotify(ref _language, newLanguage, this, EventArgs.Empty);
            }
        }

        #region Private Implementation
        private void EnsureValidTranslationProviders()
        {
            // Passes as soon as one provider can be produced; if none can, the exception is thrown
            // and a later call evaluates the managers again.
            if (_translationProviders.Any())
            {
                return;
            }
            
            _translationProviders = CreateTranslationProviders();
            
            if (!_translationProviders.Any())
            {
                throw new InvalidOperationException("No translation resources found.");
            }
        }

        private IEnumerable<ITranslationProviderControl> CreateTranslationProviders()
        {
            return LocalizationResourceManagers.Select(
                resourceManager => _translationProviderControlFactory.Create(resourceManager));
        }

        /// <summary>
        /// Example: in the current language, a first call for "Save" asks the providers and stores
        /// the result, and a second call returns it from the cache; the same key in another culture
        /// skips the cache both ways. A key no provider knows returns itself and is never stored,
        /// so it is looked up afresh each time.
        /// </summary>
        private string TranslateAndCache(string translationKey, CultureInfo cultureInfo)
        {
            EnsureValidTranslationProviders();
            var useCache = Equals(cultureInfo, _language);
            if (useCache && _translationCache.ContainsKey(translationKey))
            {
                return _translationCache[translationKey];
            }

            var translation = Translate(translationKey, cultureInfo);
            if (useCache && translation != translationKey)
            {
                _translationCache[translationKey] = translation;
            }
            return translation;
        }

        /// <summary>
        /// A provider returning null passes the key on; the first non-null string wins, even an
        /// empty one.
        /// </summary>
        private string Translate(string translationKey, CultureInfo cultureInfo)
        {
            foreach (var translationProvider in _translationProviders)
            {
                var translation = translationProvider.TranslateByCulture(translationKey, cultureInfo);
                if (translation != null)
                    return translation;
            }
            return translationKey;
        }

        /// <summary>
        /// Same provider walk as Translate, but it only reports whether any provider returned a
        /// non-null string.
        /// </summary>
        private bool HasTranslation(string translationKey, CultureInfo cultureInfo)
        {
            EnsureValidTranslationProviders();
            foreach (var translationProvider in _translationProviders)
            {
                var translation = translationProvider.TranslateByCulture(translationKey, cultureInfo);
                if (translation != null)
                    return true;
            }
            return false;
        }
        #endregion
    }
}
