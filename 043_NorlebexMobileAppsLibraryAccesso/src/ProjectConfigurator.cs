/*
 * Container configurator for this library, whose constructor and Configure method leave the
 * container unchanged.
 */
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth
{
	public sealed class ProjectConfigurator : ContainerConfigurator
	{
		public ProjectConfigurator()
		{
		}

		public override void Configure(IContainerRegistration containerRegistration)
		{
		}
	}
}
