namespace Norlebex.MobileApps.Bootstrapping.Composition
{
    using System.Collections.Generic;

    using Norlebex.MobileApps.AppService;
    using Norlebex.MobileApps.Infrastructure;
    using Norlebex.MobileApps.Library.Core;
    using Norlebex.MobileApps.Library.IoC;
    using Norlebex.MobileApps.Model;
    using Norlebex.MobileApps.ModelServices;
    using Norlebex.MobileApps.Resource;
    using Norlebex.MobileApps.UserInterface;
    using Norlebex.MobileApps.Analytics;

    using ProjectConfigurator = Norlebex.MobileApps.SubsystemIntegrator.ProjectConfigurator;

    /// <summary>
    /// Pcl configurator for Integration tests.
    /// Use this configurator in your integration (and possibly functional UI) tests to access all deliverables.
    /// </summary>
    public sealed class IntegrationTestPlatformConfiguratorPcl : CompositeContainerConfigurator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IntegrationTestPlatformConfiguratorPcl"/> class.
        /// </summary>
        public IntegrationTestPlatformConfiguratorPcl()
        {
        }

        /// <summary>
        /// Gets the configurators.
        /// </summary>
        protected override IEnumerable<IContainerConfigurator> Configurators
        {
            // Built lazily by an iterator, so every enumeration creates fresh configurator
            // instances. The base class decides how and when this sequence is run; each entry adds
            // its services to the shared container in the order yielded.
            get
            {
                // Library
                yield return new Library.Core.ProjectConfigurator();

                // AppService
                yield return new Norlebex.MobileApps.AppService.ProjectConfigurator();

                // Infrastructure
                yield return new Norlebex.MobileApps.Infrastructure.ProjectConfigurator();

                // Model
                yield return new Norlebex.MobileApps.Model.ProjectConfigurator();
                // Model is yielded before ModelServices here and in the live variant, so keep the
                // pair together in this order when the list is changed.
                yield return new Norlebex.MobileApps.ModelServices.PlatformProjectConfigurator();

                // Resource
                yield return new Norlebex.MobileApps.Resource.PlatformProjectConfigurator();

                // UserInterface
                yield return new Norlebex.MobileApps.UserInterface.ProjectConfiguratorPlatform();
                // Analytics sits under the UserInterface heading in this variant, while the live
                // variant yields it first.
                yield return new Norlebex.MobileApps.Analytics.ProjectConfigurator();

                // SubsystemIntegrator
                yield return new ProjectConfigurator();

                // Web
                yield return new Norlebex.MobileApps.Web.ProjectConfigurator();

                // WebServices

                yield return new Norlebex.MobileApps.WebServices.ProjectConfigurator();
            }
        }
    }
}
