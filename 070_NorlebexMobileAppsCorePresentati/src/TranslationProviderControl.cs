/*
 * Wraps one ResourceManager so that a lookup which throws reports null instead, which lets
 * TranslationManagerBase move on to the next provider.
 */
using System.Globalization;
using System.Resources;

namespace Norlebex.MobileApps.Core.Presentation.Localization
{
    public sealed class TranslationProviderControl : ITranslationProviderControl
    {
        private ResourceManager _resourceManager;
         
        public TranslationProviderControl(ResourceManager resourceManager)
        {
            _resourceManager = resourceManager;
        }

        /// <summary>
        /// GetString already returns null for a key missing from the resources. With the catch
        /// added, missing keys and failures such as absent resource sets look the same to callers.
        /// </summary>
        public string TranslateByCulture(string translationKey, CultureInfo cultureInfo)
        {
            try
            {
                return _resourceManager.GetString(translationKey, cultureInfo);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public ResourceManager ResourceManager => _resourceManager;   
    }
}
