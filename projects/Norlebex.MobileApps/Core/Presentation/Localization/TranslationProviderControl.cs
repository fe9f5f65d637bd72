/*
 * Wraps one ResourceManager and looks up strings for a given culture. Every failure during the
 * lookup comes back as null instead of an exception.
 */
using System;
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

        public string TranslateByCulture(string translationKey, CultureInfo cultureInfo)
        {
            try
            {
                // ResourceManager.GetString already returns null for a missing key.
                return _resourceManager.GetString(translationKey, cultureInfo);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public ResourceManager ResourceManager
        {
            get { return _resourceManager; }
        }
    }
}
