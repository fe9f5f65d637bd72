/*
 * Builds a list of container configurators, appends an optional caller-supplied one after the
 * built-in ones, and passes the whole list to a new PlatformBootstrapper.
 */
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Bootstrapping.Composition;
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.Bootstrapping
{
  public sealed class Bootstrapper
  {
    public Bootstrapper()
    {
    }

    public void BootstrapApplication()
    {
      BootstrapApplication(null);
    }

    public void BootstrapApplication(IContainerConfigurator applicationContainerConfigurator)
    {
      // ToList materializes the iterator into a mutable list so the optional configurator can
      // follow the three built-in ones.
      var containerConfigurator = ContainerConfigurators.ToList();

      // A null argument is skipped, so the parameterless overload bootstraps with only the three
      // built-in configurators.
      if (applicationContainerConfigurator != null) containerConfigurator.Add(applicationContainerConfigurator);

      var platformBootstrapper = new PlatformBootstrapper();
      platformBootstrapper.Bootstrap(containerConfigurator);
    }

    private IEnumerable<IContainerConfigurator> ContainerConfigurators
    {
      get
      {
        yield return new ApplicationConfiguratorPcl();
        yield return new PlatformConfigurator();
        yield return new PlatformConfiguratorPcl();
      }
    }
  }
}
