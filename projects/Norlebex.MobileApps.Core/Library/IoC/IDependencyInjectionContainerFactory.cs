/*
 * Creates underlying containers without callers naming a concrete implementation.
 */
namespace Norlebex.MobileApps.Library.IoC
{
    public interface IDependencyInjectionContainerFactory
    {
        IDependencyInjectionContainer Create();
    }
}
