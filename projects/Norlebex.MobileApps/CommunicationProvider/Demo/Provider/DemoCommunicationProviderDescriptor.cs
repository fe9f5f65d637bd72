namespace Norlebex.MobileApps.CommunicationProvider.Demo.Provider
{
    /// <summary>
    ///     Descriptor for the demo communication provider.
    /// </summary>
    public sealed class DemoCommunicationProviderDescriptor : ICommunicationProviderDescriptor
    {
        /// <see cref="DemoCommunicationProviderDescriptor" />
        public DemoCommunicationProviderDescriptor()
        {
        }

        /// <inheritdoc />
        public CommunicationProviderType ProviderType => CommunicationProviderType.Demo;

        /// <inheritdoc />
        public bool IsDefault => false;
    }
}
