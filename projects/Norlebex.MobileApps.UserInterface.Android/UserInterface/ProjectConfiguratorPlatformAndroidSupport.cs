/*
 * Container configurator whose Configure call registers nothing, leaving the container
 * registration unchanged.
 */
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.UserInterface
{
	public sealed class ProjectConfiguratorPlatformAndroidSupport : ContainerConfigurator
	{
	    public override void Configure(IContainerRegistration containerRegistration)
        {
        }
	}
}
