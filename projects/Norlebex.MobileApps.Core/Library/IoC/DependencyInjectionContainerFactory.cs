/*
 * Hands out container wrappers: each Create call builds a new, independent TinyIoC-backed
 * container with no registrations.
 */
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.Library.IoC
{
    public sealed class DependencyInjectionContainerFactory : IDependencyInjectionContainerFactory
    {
        public DependencyInjectionContainerFactory()
        {
        }

        public IDependencyInjectionContainer Create()
        {
            return new TinyDependencyInjectionContainer();
        }
    }
}
