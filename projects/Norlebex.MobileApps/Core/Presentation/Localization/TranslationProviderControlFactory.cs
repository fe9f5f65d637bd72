/*
 * Each Create call returns a new TranslationProviderControl over the given ResourceManager;
 * nothing is cached, so two calls with one manager give two instances.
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
