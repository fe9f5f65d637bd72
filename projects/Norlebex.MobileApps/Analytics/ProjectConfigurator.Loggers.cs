/*
 * Registers the analytics logger implementations with the container as singletons under
 * IAnalyticsLogger.
 */
using Norlebex.MobileApps.Analytics.GoogleAnalytics.Trackers;
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.Analytics
{
    public sealed partial class ProjectConfigurator : ContainerConfigurator
    {
        /* Helper Methods */
        private void ConfigureAnalyticLoggers(IContainerRegistration containerRegistration)
        {
            // Lists the concrete logger types; a type added here is registered with the others.
            var loggers = new[]
            {
                typeof(DefaultGoogleAnalyticsLogger)
            };
            // Registers every listed type under the one shared interface.
            containerRegistration.RegisterMultipleSingleton<IAnalyticsLogger>(loggers);
        }

    }
}
