/*
 * Builds the full set of per-project container configurators for the platform build by overriding
 * Configurators on CompositeContainerConfigurator. Each project area contributes one configurator,
 * and Model and CommunicationProvider contribute several. Compared with the integration test
 * configurator, it adds BusinessServices and three CommunicationProvider configurators, and it
 * lists the areas in alphabetical order rather than starting with Library.
 */
namespace Norlebex.MobileApps.Bootstrapping.Composition
{
    using System.Collections.Generic;

    using Norlebex.MobileApps.Analytics;
    using Norlebex.MobileApps.AppService;
    using Norlebex.MobileApps.BusinessServices;
    using Norlebex.MobileApps.CommunicationProvider;
    using Norlebex.MobileApps.Infrastructure;
    using Norlebex.MobileApps.Library.Core;
    using Norlebex.MobileApps.Library.IoC;
    using Norlebex.MobileApps.Model;
    using Norlebex.MobileApps.ModelServices;
    using Norlebex.MobileApps.Resource;
    using Norlebex.MobileApps.SubsystemIntegrator;
    using Norlebex.MobileApps.UserInterface;

    using ProjectConfiguratorAccessory = CommunicationProvider.Accessory.PlatformProjectConfigurator;
    using ProjectConfiguratorDemo = CommunicationProvider.Demo.ProjectConfigurator;

    /// <summary>
    /// Pcl configurator for Platform.
    /// </summary>
    public sealed class PlatformConfiguratorPcl : CompositeContainerConfigurator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformConfiguratorPcl"/> class.
        /// </summary>
        public PlatformConfiguratorPcl()
        {
        }

        /// <summary>
        /// Gets the configurators.
        /// </summary>
        protected override IEnumerable<IContainerConfigurator> Configurators
        {
            // The getter is an iterator, so it creates fresh configurator instances lazily on
            // every enumeration. Consumers see them in exactly this order, and enumerating twice
            // yields two distinct sets of objects.
            get
            {
                // Analytics
                yield return new Norlebex.MobileApps.Analytics.ProjectConfigurator();

                // AppService
                yield return new Norlebex.MobileApps.AppService.ProjectConfigurator();

                // BusinessServices
                yield return new Norlebex.MobileApps.BusinessServices.ProjectConfigurator();

                // CommunicationProvider
                yield return new ProjectConfiguratorAccessory();
                // The demo configurator is yielded unconditionally, between the accessory one
                // before it and the general one after it, so no single communication provider
                // variant is selected here.
                yield return new ProjectConfiguratorDemo();
                yield return new Norlebex.MobileApps.CommunicationProvider.ProjectConfigurator();

                // Infrastructure
                yield return new Norlebex.MobileApps.Infrastructure.ProjectConfigurator();

                // Library
                yield return new Library.Core.ProjectConfigurator();

                // Model
                yield return new Norlebex.MobileApps.Model.ProjectConfigurator();
                // ModelServices and Resource below use their PlatformProjectConfigurator types,
                // and UserInterface uses ProjectConfiguratorPlatform, rather than the plain
                // ProjectConfigurator used by the other areas.
                yield return new Norlebex.MobileApps.ModelServices.PlatformProjectConfigurator();

                // Resource
                yield return new Norlebex.MobileApps.Resource.PlatformProjectConfigurator();

                // SubsystemIntegrator
                yield return new Norlebex.MobileApps.SubsystemIntegrator.ProjectConfigurator();

                // UserInterface
                yield return new Norlebex.MobileApps.UserInterface.ProjectConfiguratorPlatform();

                // Web
                yield return new Norlebex.MobileApps.Web.ProjectConfigurator();

                // WebServices
                yield return new Norlebex.MobileApps.WebServices.ProjectConfigurator();
            }
        }
    }
}
