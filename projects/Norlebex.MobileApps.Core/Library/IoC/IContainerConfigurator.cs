/*
 * Configure receives only registration, while PostConfigureRegistration also receives a container
 * to resolve from.
 */
namespace Norlebex.MobileApps.Library.IoC
{
    public interface IContainerConfigurator
    {
        void Configure(IContainerRegistration containerRegistration);
        void PostConfigureRegistration(IContainer container, IContainerRegistration containerRegistration);
    }
}
