using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.ProductCatalog.StreamerManagement;

namespace Norlebex.MobileApps.ProductCatalog
{
    /// <summary>
    /// Implements a configurator for DI resolution
    /// </summary>
    public sealed class ProjectConfigurator : ContainerConfigurator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectConfigurator"/> class.
        /// </summary>
        public ProjectConfigurator()
        {
        }

        /// <summary>
        /// Configure the DI registration
        /// </summary>
        /// <param name="containerRegistration">The container registration.</param>
        public override void Configure(IContainerRegistration containerRegistration)
        {
            #region PCL

            // Registered as a singleton, so the catalogue dictionary is built once in the
            // constructor and shared by every consumer; the provider never changes it after
            // construction.
            containerRegistration.RegisterSingleton<IStreamerProductInfoProvider, StreamerProductInfoProvider>();

            #endregion
        }
    }
}
