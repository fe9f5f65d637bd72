/*
 * Default factory that gives each ResourceManager a new TranslationProviderControl, sharing no
 * instances between calls.
 */
using System.Resources;

namespace Norlebex.MobileApps.Core.Presentation.Localization
{
    public sealed class TranslationProviderControlFactory : ITranslationProviderControlFactory
    {
        public ITranslationProviderControl Create(ResourceManager resourceManager)
        {
            return new TranslationProviderControl(resourceManager);
        }
    }
}
