/*
 * Supplies the Android-side container configurators as one composite. The Configurators sequence
 * yields five configurators in a fixed order, and the CompositeContainerConfigurator base class
 * consumes that sequence.
 */
using Norlebex.MobileApps.Analytics;
using Norlebex.MobileApps.Infrastructure;
using Norlebex.MobileApps.Library.AccessoryBluetooth;
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.UserInterface;

using System.Collections.Generic;

namespace Norlebex.MobileApps.Bootstrapping.Composition
{
	public sealed class PlatformConfigurator : CompositeContainerConfigurator
	{
		protected override IEnumerable<Library.IoC.IContainerConfigurator> Configurators
		{
			get
			{
				// Because this is an iterator, each enumeration builds new configurator instances,
				// always in this order.
				yield return new Infrastructure.ProjectConfiguratorAndroid();
				yield return new Library.AccessoryBluetooth.ProjectConfiguratorAndroid();
				yield return new UserInterface.ProjectConfiguratorPlatformAndroid();
				yield return new UserInterface.ProjectConfiguratorPlatformAndroidSupport();
				yield return new Analytics.ProjectConfiguratorAndroid();
			}
		}
	}
}
