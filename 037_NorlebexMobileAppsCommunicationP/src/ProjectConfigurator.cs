namespace Norlebex.MobileApps.CommunicationProvider.Demo
{
    using CommunicationProvider.Connectivity;
    using CommunicationProvider.Fitting;
    using CommunicationProvider.Infrastructure;
    using CommunicationProvider.Provider;
    using CommunicationProvider.Relay.HiFeature;
    using CommunicationProvider.Relay.Stream;
    using CommunicationProvider.Relay.Streamer;
    using CommunicationProvider.Relay.ToggleProgram;
    using Connectivity;
    using Data;
    using Data.Serialization;
    using Fitting;
    using Library.IoC;
    using Provider;
    using Relay.HiFeature;
    using Relay.Stream;
    using Relay.Streamer;
    using Relay.ToggleProgram;

    /// <summary>
    ///     Demo project configurator for the communication provider module.
    /// </summary>
    public sealed class ProjectConfigurator : CommunicationProviderProjectConfigurator
    {
        /// <see cref="ProjectConfigurator" />
        public ProjectConfigurator()
            : base("DemoCommunicationProvider")
        {
        }

        /// <inheritdoc />
        protected override void ConfigureCommunicationProviderContainer(IContainerRegistration childContainerRegistration)
        {
            // Every service is a singleton of this child container, so relays share one demo data
            // provider and one device connection. StreamRelay is registered once for both control
            // and query interfaces. StreamerConfigurationRelay reads demo data in its constructor,
            // so resolving it fails if the serializer or data provider cannot supply accessory
            // profiles.
            childContainerRegistration
                // Device connection
                .RegisterSingleton<IDeviceConnection, DeviceConnection>()

                // Discovery 
                .RegisterSingleton<IDiscovery, Discovery>()
                .RegisterSingleton<IDeviceDescriptorProvider, DeviceDescriptorProvider>()
                
                // Demo data
                .RegisterSingleton<IDemoDataSerializer, DemoDataSerializer>()
                .RegisterSingleton<IDemoDataProvider, DemoDataProvider>()

                // Fitting
                .RegisterSingleton<IFittingProvider, FittingProvider>()

                // Relays
                .RegisterSingleton<IToggleProgramControlRelay, ToggleProgramRelay>()
                .RegisterSingleton<IToggleProgramNotificationRelay, ToggleProgramNotificationRelay>()
                .RegisterSingleton<IVolumeRelay, VolumeRelay>()
                .RegisterSingleton<IVolumeNotificationRelay, VolumeNotificationRelay>()
                .RegisterSingleton<IMuteRelay, MuteRelay>()
                .RegisterSingleton<IZoomRelay, ZoomRelay>()
                .RegisterSingleton<IStreamControlRelay, IStreamQueryRelay, StreamRelay>()
                .RegisterSingleton<IStreamNotificationRelay, StreamNotificationRelay>()
                .RegisterSingleton<IStreamerConfigurationRelay, StreamerConfigurationRelay>()
                .RegisterSingleton<IStreamerConnectivityRelay, StreamerConnectivityRelay>()
                .RegisterSingleton<IStreamerBatteryNotificationRelay, StreamerBatteryNotificationRelay>()
                .RegisterSingleton<IStreamerBatteryStatusRelay, StreamerBatteryStatusRelay>()
                .RegisterSingleton<ICrosBalanceRelay, CrosBalanceRelay>()
                .RegisterSingleton<ICrosMuteRelay, CrosMuteRelay>()
                
                // Internal CommunicationProvider
                .RegisterSingleton<ICommunicationProviderInternal, Norlebex.MobileApps.CommunicationProvider.Provider.CommunicationProvider>()
                .RegisterSingleton<ICommunicationProviderService, CommunicationProviderService>()
                .RegisterSingleton<ICommunicationProviderDescriptor, DemoCommunicationProviderDescriptor>()
                .RegisterSingleton<IConnectivityProvider, ConnectivityProvider>()
                .RegisterSingleton<IRelayProvider, RelayProvider>()
                .RegisterSingleton<IStreamerRelayProvider, StreamerRelayProvider>()
                .RegisterSingleton<IToggleProgramRelayProvider, ToggleProgramRelayProvider>()
                .RegisterSingleton<IStreamRelayProvider, StreamRelayProvider>()
                .RegisterSingleton<IHiFeatureRelayProvider, HiFeatureRelayProvider>()
                .RegisterSingleton<ICrosRelayProvider, CrosRelayProvider>();
        }
    }
}
