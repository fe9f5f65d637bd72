/*
 * Registers the storage, communication coordinator and app state monitor implementations as
 * singletons, so each interface resolves to one shared instance.
 */
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.AppService
{
  public sealed class ProjectConfigurator : ContainerConfigurator
  {
    public ProjectConfigurator()
    {
    }

    public override void Configure(IContainerRegistration containerRegistration)
    {
      containerRegistration.RegisterSingleton<IStorage, Storage>();
      containerRegistration.RegisterSingleton<ICommunicationCoordinator, CommunicationCoordinator>();
      containerRegistration.RegisterSingleton<IAppStateMonitor, AppStateMonitor>();
    }
  }
}
