using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.Resource.Analytics;
using Norlebex.MobileApps.Resource.Demo;
using Norlebex.MobileApps.Resource.Version;
using Norlebex.MobileApps.Resource.Web;

namespace Norlebex.MobileApps.Resource
{
    /// <summary>
    /// Registers resource types in the IOC container.
    /// </summary>
    public sealed class ProjectConfigurator : ContainerConfigurator
    {
        /// <summary>
        /// Configures the IOC container by registering types.
        /// </summary>
        /// <param name="containerRegistration">The IOC container registration object.</param>
        public override void Configure(IContainerRegistration containerRegistration)
        {
            // Each provider keeps only a readonly assembly reference and builds names from
            // constants, so one shared instance returns the same keys to every caller.
            containerRegistration.RegisterSingleton<IDemoResourceKeyProvider, DemoResourceKeyProvider>();
            containerRegistration.RegisterSingleton<IVersionResourceKeyProvider, VersionResourceKeyProvider>();
            containerRegistration.RegisterSingleton<IAnalyticsConfigurationResourceKeyProvider, AnalyticsConfigurationKeyProvider>();
            containerRegistration.RegisterSingleton<IWebResourceKeyProvider, WebResourceKeyProvider>();
        }
    }
}
