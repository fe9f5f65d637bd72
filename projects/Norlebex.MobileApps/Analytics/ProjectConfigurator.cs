/*
 * Registers the analytics services in the IoC container as singletons, then adds the registrations
 * for each logger through ConfigureAnalyticLoggers.
 */
namespace Norlebex.MobileApps.Analytics
{
	using Library.IoC;
    using GoogleAnalytics.Configuration;
	using GoogleAnalytics.Configuration.Serialization;
	using Core.Analytics;

	public sealed partial class ProjectConfigurator : ContainerConfigurator
	{
		public ProjectConfigurator()
		{
		}

		public override void Configure(IContainerRegistration containerRegistration)
		{
			containerRegistration.RegisterSingleton<IAnalyticsLoggerProvider, AnalyticsLoggerProvider>();
			containerRegistration.RegisterSingleton<IAnalyticsGlobalConfiguration, GoogleAnalyticsGlobalConfiguration>();
			containerRegistration.RegisterSingleton<IGoogleAnalyticsConfigurationProvider, GoogleAnalyticsConfigurationProvider>();
			containerRegistration.RegisterSingleton<IGoogleAnalyticsConfigurationSerializer, GoogleAnalyticsConfigurationSerializer>();

			containerRegistration.RegisterSingleton<Core.Analytics.IAnalyticsLogger, AnalyticsLogger>();

			// Runs last, after the shared singletons above are registered, to add the
			// registrations that are specific to each logger.
			ConfigureAnalyticLoggers(containerRegistration);
		}
	}
}
