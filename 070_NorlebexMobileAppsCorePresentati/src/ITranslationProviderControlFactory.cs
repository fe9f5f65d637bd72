/*
 * Builds one translation source around a given ResourceManager; TranslationManagerBase calls it
 * once per resource manager.
 */
using System.Resources;

namespace Norlebex.MobileApps.Core.Presentation.Localization
{
    public interface ITranslationProviderControlFactory
    {
        ITranslationProviderControl Create(ResourceManager resourceManager);
    }
}
