/*
 * Supplies a sealed container configurator whose Configure override leaves the given registration
 * untouched, adding no services.
 */
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.BusinessServices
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
