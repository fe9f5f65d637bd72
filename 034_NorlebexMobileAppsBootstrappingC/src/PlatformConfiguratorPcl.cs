/*
 * Gathers the container configurators of thirteen platform projects into one composite
 * configurator. Many of these types share the name ProjectConfigurator, so the using aliases give
 * each one a distinct name in this file. The Configurators override is an iterator that yields
 * them one at a time in a fixed order, from the core library to the subsystem integrator. What is
 * done with each one is left to the CompositeContainerConfigurator base.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Library.IoC;
using PlatformAppServiceProjectConfigurator = Norlebex.MobileApps.AppService.ProjectConfigurator;
using PlatformCommunicationProviderAccessoryProjectConfigurator = Norlebex.MobileApps.CommunicationProvider.Accessory.ProjectConfigurator;
using PlatformCommunicationProviderDemoProjectConfigurator = Norlebex.MobileApps.CommunicationProvider.Demo.ProjectConfigurator;
using PlatformCommunicationProviderProjectConfigurator = Norlebex.MobileApps.CommunicationProvider.ProjectConfigurator;
using PlatformCoreProjectConfigurator = Norlebex.MobileApps.Library.Core.ProjectConfigurator;
using PlatformInfrastructureProjectConfigurator = Norlebex.MobileApps.Infrastructure.ProjectConfigurator;
using PlatformLibraryAccessoryBluetoothProjectConfigurator = Norlebex.MobileApps.Library.AccessoryBluetooth.ProjectConfigurator;
using PlatformModelProjectConfigurator = Norlebex.MobileApps.Model.ProjectConfigurator;
using PlatformProjectConfigurator = Norlebex.MobileApps.ModelServices.PlatformProjectConfigurator;
using PlatformResourcePlatformProjectConfigurator = Norlebex.MobileApps.Resource.PlatformProjectConfigurator;
using PlatformUserInterfaceProjectConfiguratorPlatform = Norlebex.MobileApps.UserInterface.ProjectConfiguratorPlatform;
using PlatformAnalyticsProjectConfigurator = Norlebex.MobileApps.Analytics.ProjectConfigurator;
using PlatformSubsystemIntegratorProjectConfigurator = Norlebex.MobileApps.SubsystemIntegrator.ProjectConfigurator;

namespace Norlebex.MobileApps.Bootstrapping.Composition
{
    public sealed class PlatformConfiguratorPcl : CompositeContainerConfigurator
    {
        /// <summary>
        /// Takes no arguments and holds no state; all behaviour comes from the Configurators
        /// override.
        /// </summary>
        public PlatformConfiguratorPcl()
        {
        }
    
        protected override IEnumerable<IContainerConfigurator> Configurators
        {
            // As an iterator, this body runs again on each enumeration, so every pass constructs
            // new configurator instances and none are cached between passes.
            get
            {
                // Each instance is created lazily, only when the consumer advances to it, in
                // exactly this listed order.
                yield return new PlatformCoreProjectConfigurator();
                yield return new PlatformAppServiceProjectConfigurator();
                yield return new PlatformCommunicationProviderAccessoryProjectConfigurator();
                yield return new PlatformCommunicationProviderDemoProjectConfigurator();
                yield return new PlatformCommunicationProviderProjectConfigurator();
                yield return new PlatformInfrastructureProjectConfigurator();
                yield return new PlatformLibraryAccessoryBluetoothProjectConfigurator();
                yield return new PlatformModelProjectConfigurator();
                yield return new PlatformProjectConfigurator();
                yield return new PlatformResourcePlatformProjectConfigurator();
                yield return new PlatformUserInterfaceProjectConfiguratorPlatform();
                yield return new PlatformAnalyticsProjectConfigurator();
                yield return new PlatformSubsystemIntegratorProjectConfigurator();
            }
        }
    }
}
