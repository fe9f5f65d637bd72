using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.Resource.Analytics;
using Norlebex.MobileApps.Resource.Configuration.Analytics;
using Norlebex.MobileApps.Resource.Demo;
using Norlebex.MobileApps.Resource.Version;
using Norlebex.MobileApps.Resource.Web;

namespace Norlebex.MobileApps.Resource
{
    /// <summary>
    /// Resource extension module container configurator.
    /// </summary>
    public sealed class PlatformProjectConfigurator : ContainerConfigurator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Norlebex.MobileApps.Resource.PlatformProjectConfigurator"/> class.
        /// </summary>
        public PlatformProjectConfigurator()
        {

        }

        /// <summary>
        /// Configures the given container registration.
        /// </summary>
        /// <param name="containerRegistration">Container registration.</param>
        public override void Configure(IContainerRegistration containerRegistration)
        {
            // Each provider is a singleton, so the lazily cached resource is read only once per
            // container.
            containerRegistration.RegisterSingleton<IAnalyticsConfigurationResourceProvider, AnalyticsConfigurationResourceProvider>();
            // The providers' caches are unsynchronised fields, so concurrent first reads on a
            // shared instance may each load the resource before one result is kept.
            containerRegistration.RegisterSingleton<IDemoResourceProvider, DemoResourceProvider>();
            containerRegistration.RegisterSingleton<IVersionResourceProvider, VersionResourceProvider>();
            containerRegistration.RegisterSingleton<IWebResourceProvider, WebResourceProvider>();
        }
    }
}
