/*
 * Registers the ModelServices implementations with the IoC container, mapping each interface to
 * its concrete class when the container runs Configure.
 */
namespace Norlebex.MobileApps.ModelServices
{
    using Configuration;
    using Library.IoC;
    using Norlebex.MobileApps.ModelServices.Services;

    /// <summary>
    /// This class contains all required registrations of this project.
    /// </summary>
    public sealed class ProjectConfigurator : ContainerConfigurator
    {
        #region Constructors

        #endregion

        #region Methods

        public override void Configure(IContainerRegistration containerRegistration)
        {
            containerRegistration.Register<IPairingConfiguration, PairingConfiguration>();
            containerRegistration.Register<ICombinedMuteService, CombinedMuteService>();
            // The analytics service alone uses RegisterSingleton, so the container is asked for
            // one shared instance of its commands and settings snapshot.
            containerRegistration.RegisterSingleton<IAnalyticsGlobalConfigurationService, AnalyticsGlobalConfigurationService>();
        }

        #endregion
    }
}
