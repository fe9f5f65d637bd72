/*
 * Supplies its composite container configurator base with the configurators of eight application
 * projects, produced lazily by an iterator in a fixed order.
 */
namespace Norlebex.MobileApps.Bootstrapping.Composition
{
    #region using directives

    using System.Collections.Generic;

    using Library.IoC;

    #endregion

    /// <summary>
    ///     container configurator with all modules in this project.
    /// </summary>
    public sealed class ApplicationConfiguratorPcl : CompositeContainerConfigurator
    {
        public ApplicationConfiguratorPcl()
        {
        }

        /// <summary>
        /// Each enumeration runs the iterator again, so every pass creates new configurator
        /// instances instead of reusing earlier ones.
        /// </summary>
        protected override IEnumerable<IContainerConfigurator> Configurators
        {
             get
             {
                // Consumers receive these configurators in exactly this listed order.
                yield return new Analytics.ProjectConfigurator();
                yield return new BusinessServices.ProjectConfigurator();
                yield return new CommunicationProvider.Accessory.ProjectConfigurator();
                yield return new Infrastructure.ProjectConfigurator();
                yield return new ModelServices.ProjectConfigurator();
                yield return new ProductCatalog.ProjectConfigurator();
                yield return new Resource.ProjectConfigurator();
                yield return new UserInterface.ProjectConfigurator();
             }
        }
    }
}
