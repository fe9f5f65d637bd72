/*
 * Maps IApplicationInfo to ApplicationInfo as a singleton when the container calls Configure.
 */
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.Infrastructure.Environment;

namespace Norlebex.MobileApps.Infrastructure
{
    public sealed class ProjectConfigurator : ContainerConfigurator
    {
        public ProjectConfigurator()
        {
        }

        public override void Configure(IContainerRegistration containerRegistration)
        {
            // ApplicationInfo holds no state, so one shared instance returns the same value a new
            // one would.
            containerRegistration.RegisterSingleton<IApplicationInfo, ApplicationInfo>();
        }
    }
}
