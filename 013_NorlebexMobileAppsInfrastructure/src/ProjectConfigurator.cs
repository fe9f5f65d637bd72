/*
 * Supplies this project's container bindings when Configure is called.
 */
using Norlebex.MobileApps.Infrastructure.Environment;
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.Infrastructure
{
    public  sealed class ProjectConfigurator : ContainerConfigurator
    {
        public ProjectConfigurator()
        {
        }

        public override void Configure(IContainerRegistration containerRegistration)
        {
            // Singleton registration asks the container to reuse one ApplicationInfo for every
            // IApplicationInfo request.
            containerRegistration.RegisterSingleton<IApplicationInfo, ApplicationInfo>();
        }
    }
}
