/*
 * Supplies the base translation manager with one ResourceManager for each resource name found in
 * every assembly loaded into the current application domain, and passes its two dependencies
 * straight to the base constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Norlebex.MobileApps.Core.Presentation.Extensions;

namespace Norlebex.MobileApps.Core.Presentation.Localization
{
    public sealed class TranslationManager : TranslationManagerBase
    {
        public TranslationManager(IEnumLocalizationKeyProvider enumLocalizationKeyProvider, ITranslationProviderControlFactory translationProviderControlFactory)
            : base(enumLocalizationKeyProvider, translationProviderControlFactory)
        {
        }

        protected override IEnumerable<ResourceManager> LocalizationResourceManagers
        {
            get
            {
                // The query is deferred, so each read of this property rescans the loaded
                // assemblies and builds new ResourceManager instances.
                return AppDomain.CurrentDomain.GetAssemblies()
                    .SelectMany(assembly => assembly.GetResourceStreamNames(),
                        (assembly, resourceName) => new ResourceManager(resourceName, assembly));
            }
        }
    }
}
