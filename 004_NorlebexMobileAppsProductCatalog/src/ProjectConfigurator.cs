/*
 * Registers the streamer product-info provider with the IoC container as a singleton, so resolves
 * of IStreamerProductInfoProvider share one instance whose lookup table is built once, in its
 * constructor.
 */
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.ProductCatalog.StreamerManagement;

namespace Norlebex.MobileApps.ProductCatalog
{
    public sealed class ProjectConfigurator : ContainerConfigurator
    {
        #region Constructors

        public ProjectConfigurator()
        {
        }

        #endregion

        #region Methods

        public override void Configure(IContainerRegistration containerRegistration)
        {
            containerRegistration.RegisterSingleton<IStreamerProductInfoProvider, StreamerProductInfoProvider>();
        }

        #endregion
    }
}
