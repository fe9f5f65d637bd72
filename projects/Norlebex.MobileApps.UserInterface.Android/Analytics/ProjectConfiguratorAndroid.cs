/*
 * Registers the Android tracker factory and the global analytics configuration as singletons, so
 * the container gives every consumer the same factory and configuration instance.
 */
using Norlebex.MobileApps.Analytics.GoogleAnalytics;
using Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration;
using Norlebex.MobileApps.Core.Analytics;
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.Analytics
{
  public sealed class ProjectConfiguratorAndroid : ContainerConfigurator
  {
    public ProjectConfiguratorAndroid()
    {
    }

    public override void Configure(IContainerRegistration containerRegistration)
    {
      // Resolving this factory needs a Context, because its only constructor takes one.
      containerRegistration.RegisterSingleton<IGoogleAnalyticsTrackerFactory, GoogleAnalyticsTrackerFactory>();

      containerRegistration.RegisterSingleton<Core.Analytics.IGoogleAnalyticsGlobalConfiguration, Core.Analytics.GoogleAnalyticsGlobalConfiguration>();
    }
  }
}
