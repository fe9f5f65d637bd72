/*
 * Abstracts the creation of an ITranslationProviderControl over a given ResourceManager.
 */
using System.Resources;

namespace Norlebex.MobileApps.Core.Presentation.Localization
{
    public interface ITranslationProviderControlFactory
    {
        ITranslationProviderControl Create(ResourceManager resourceManager);
    }
}
