namespace Norlebex.MobileApps.CommunicationProvider.Accessory
{
    using Norlebex.MobileApps.CommunicationProvider.Accessory.AccessoryValidation;
    using Norlebex.MobileApps.Library.IoC;

    /// <summary>
    /// This class represents the mapping to resolve all necessary dependencies for the communication provider.
    /// </summary>
    public sealed class ProjectConfigurator : ContainerConfigurator
    {
        #region Methods

        /// <summary>
        /// Configures the container registration with the types of the project (AccessoryCommunicationProvider).
        /// </summary>
        /// <param name="containerRegistration">
        /// The container.
        /// </param>
        public override void Configure(IContainerRegistration containerRegistration)
        {
            // One instance is shared by every resolver. This works because the provider keeps no
            // per-instance state and reads only the static label list, so no data carries over
            // between calls.
            containerRegistration.RegisterSingleton<IAccessoryValidationProvider, AccessoryValidationProvider>();
        }

        #endregion
    }
}
