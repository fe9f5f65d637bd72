/*
 * Translates keys and enum values by asking a sequence of resource-backed providers in turn,
 * returning the first non-null string or else the key itself. Providers are created from the
 * subclass's LocalizationResourceManagers on first use, and an exception is thrown if there are
 * none. Lookups in the current language go through a per-key cache that is emptied when the
 * language changes or ClearTranslationCache is called, while lookups in other cultures bypass it.
 * Enum values are first turned into keys by the injected key provider, and failures fall back to
 * plain text.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using Norlebex.MobileApps.Core.Common;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Core.Presentation.Localization
{
    public abstract class TranslationManagerBase : ITranslationManager
    {
        /// <summary>
        /// Holds only current-language results, and only those that differ from their key.
        /// </summary>
        private readonly Dictionary<string, string> _translationCache = new Dictionary<string, string>();
        private readonly IEnumLocalizationKeyProvider _enumLocalizationKeyProvider;
        private readonly ITranslationProviderControlFactory _translationProviderControlFactory;
        private IEnumerable<ITranslationProviderControl> _translationProviders = Enumerable.Empty<ITranslationProviderControl>();
            
        /// <summary>
        /// Default language until ChangeLanguage is called with a different culture.
        /// </summary>
        private CultureInfo _language = new CultureInfo("en-US"); 

        protected TranslationManagerBase(IEnumLocalizationKeyProvider enumLocalizationKeyProvider, ITranslationProviderControlFactory translationProviderControlFactory)
        {
            _enumLocalizationKeyProvider = Guard.ArgumentNotNull(enumLocalizationKeyProvider, "enumLocalizationKeyProvider");
            _translationProviderControlFactory = Guard.ArgumentNotNull(translationProviderControlFactory, "translationProviderControlFactory");
        }

        public string Translate(string translationKey)
        {
            Guard.ArgumentNotNull(translationKey, "translationKey");
            return TranslateByCulture(translationKey, _language);
        }

        public string TranslateEnum(object enumValue, EnumTranslationType translationType, string alternativeMeaning = null)
        {
            Guard.ArgumentNotNull(enumValue, "enumValue");
            Guard.ArgumentIsDefined(translationType, "translationType");
            return TranslateEnumByCulture(_language, enumValue, translationType, alternativeMeaning);
        }

        public CultureInfo Language => _language;

        /// <summary>
        /// Throws InvalidOperationException when the subclass supplies no resource managers.
        /// </summary>
        public IEnumerable<ResourceManager> ResourceManagers
        {
            get
            {
                EnsureValidTranslationProviders();
                return _translationProviders.Select(translationProvider => translationProvider.ResourceManager);
            }
        }

        public event System.EventHandler LanguageChanged;

        /// <summary>
        /// A culture equal to the current one changes nothing; see ChangeLanguageAndNotify.
        /// </summary>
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
        /// Order sets priority, since the first provider that returns a non-null string wins.
        /// </summary>
        protected abstract IEnumerable<ResourceManager> LocalizationResourceManagers { get; }


        /// <summary>
        /// The text returned on failure depends on where it fails. If the key provider throws, the
        /// value's ToString text is returned (e.g. "Red"). If translation throws, for example
        /// because there are no resources, the computed key is returned instead.
        /// </summary>
        public string TranslateEnumByCulture(CultureInfo cultureInfo, object enumValue, EnumTranslationType translationType, string alternativeMeaning = null)
        {
            var enumValueString = enumValue.ToString();
            try
            {
                enumValueString = _enumLocalizationKeyProvider.GetEnumValueLocalizationKey(enumValue, translationType, alternativeMeaning);
                return TranslateAndCache(enumValueString, cultureInfo);
            }
            catch
            {
                // ignored
            }
            return enumValueString;
        }

        /// <summary>
        /// CultureInfo equality compares the culture's name and CompareInfo, so a second new
        /// CultureInfo("en-US") does not clear the cache.
        /// </summary>
        protected void ChangeLanguageAndNotify(CultureInfo newLanguage)
        {
            if (!Equals(_language, newLanguage))
            {
                // Cached entries belong to the old language, so they are dropped before the
                // switch.
                _translationCache.Clear();
                this.LanguageChanged.ChangeAndNotify(ref _language, newLanguage, this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs before every lookup. Providers are built only while the current sequence is empty,
        /// and finding none after building is treated as a configuration error.
        /// </summary>
        private void EnsureValidTranslationProviders()
        {
            if (_translationProviders.Any())
            {
                return;
            }

            _translationProviders = CreateTranslationProviders();
            if (!_translationProviders.Any())
            {
                throw new System.InvalidOperationException("No translation resources found.");
            }
        }

        private IEnumerable<ITranslationProviderControl> CreateTranslationProviders()
        {
            return LocalizationResourceManagers.Select(resourceManager => _translationProviderControlFactory.Create(resourceManager));
        }

        /// <summary>
        /// Example: in the current language, "Hello" resolved as "Hallo" is cached and served on
        /// the next call. A missing key returns "Hello" uncached, so it is looked up again next
        /// time. A request for another culture always queries the providers.
        /// </summary>
        private string TranslateAndCache(string translationKey, CultureInfo cultureInfo)
        {
            EnsureValidTranslationProviders();

            var isCurrentLanguage = Equals(cultureInfo, _language);
            if (isCurrentLanguage && _translationCache.ContainsKey(translationKey))
            {
                return _translationCache[translationKey];
            }

            var translation = Translate(translationKey, cultureInfo);
            // Misses are not cached. A resource whose value equals its key is also looked up again
            // each time.
            if (isCurrentLanguage && translation != translationKey)
            {
                _translationCache[translationKey] = translation;
            }
            return translation;
        }

        /// <summary>
        /// Example: the first provider returns null and the second returns "Hallo", so the result
        /// is "Hallo". If every provider returns null, the key itself is returned.
        /// </summary>
        private string Translate(string translationKey, CultureInfo cultureInfo)
        {
            foreach (var translationProvider in _translationProviders)
            {
                var result = translationProvider.TranslateByCulture(translationKey, cultureInfo);
                if (result != null)
                {
                    return result;
                }
            }

            return translationKey;
        }
    }
}
