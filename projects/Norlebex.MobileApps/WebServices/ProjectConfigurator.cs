using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.WebServices.Services;

namespace Norlebex.MobileApps.WebServices
{
    /// <summary>
    /// This class is automatically instrumented by the Ioc-Container-Adapter crafter generation and contains explicit container registrations for all
    /// Pcl (Portable Class Libraries) of this Project
    /// </summary>
    public sealed class ProjectConfigurator : ContainerConfigurator
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectConfigurator"/> class.
        /// </summary>
        public ProjectConfigurator ()
            {
            }

        #endregion

        #region ContainerConfigurator implementation

        /// <summary>
        /// Maps each interface to its specific implementation for all Pcls of this project
        /// </summary>
        /// <param name="containerRegistration">The container registration</param>
        public override void Configure (IContainerRegistration containerRegistration)
            {
            // Singleton so that every consumer shares one set of per-side lists, one query command
            // and one subscription to fitting updates; a transient registration would give each
            // consumer its own empty lists.
            containerRegistration.RegisterSingleton<ISupportVideoService, SupportVideoService>();
            }

        #endregion
    }
}
