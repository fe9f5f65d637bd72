/*
 * Supplies the demo variant of the communication provider and passes its name to the base
 * configurator. In the overridden container hook it binds each service interface the provider
 * needs to a demo implementation. The bindings run from the device connection and discovery,
 * through demo data loading and fitting, to the individual relays and the providers that group
 * them by feature.
 */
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
            // Device connection
            childContainerRegistration.RegisterSingleton<IDeviceConnection, DeviceConnection>();

            // Discovery
            childContainerRegistration.RegisterSingleton<IDiscovery, Discovery>();
            childContainerRegistration.RegisterSingleton<IDeviceDescriptorProvider, DeviceDescriptorProvider>();

            // Demo data
            childContainerRegistration.RegisterSingleton<IDemoDataSerializer, DemoDataSerializer>();
            // StreamerConfigurationRelay takes this provider in its constructor. If the provider's
            // accessory profile list is empty, resolving that relay throws
            // InvalidOperationException. If one profile lists the same streamer button twice,
            // resolving it throws ArgumentException from ToDictionary instead.
            childContainerRegistration.RegisterSingleton<IDemoDataProvider, DemoDataProvider>();

            // Fitting
            childContainerRegistration.RegisterSingleton<IFittingProvider, FittingProvider>();

            // Relays
            childContainerRegistration.RegisterSingleton<IToggleProgramControlRelay, ToggleProgramRelay>();
            // Program toggling uses two classes, one for control and one for notifications, unlike
            // the stream relay below, which serves two interfaces with one class.
            childContainerRegistration.RegisterSingleton<IToggleProgramNotificationRelay, ToggleProgramNotificationRelay>();
            // Volume control and volume notifications are likewise split into separate singleton
            // classes.
            childContainerRegistration.RegisterSingleton<IVolumeRelay, VolumeRelay>();
            childContainerRegistration.RegisterSingleton<IVolumeNotificationRelay, VolumeNotificationRelay>();
            childContainerRegistration.RegisterSingleton<IMuteRelay, MuteRelay>();
            childContainerRegistration.RegisterSingleton<IZoomRelay, ZoomRelay>();
            // The three-type overload binds both interfaces to the same StreamRelay singleton.
            // Stream state changed through IStreamControlRelay is therefore what IStreamQueryRelay
            // reports.
            childContainerRegistration.RegisterSingleton<IStreamControlRelay, IStreamQueryRelay, StreamRelay>();
            childContainerRegistration.RegisterSingleton<IStreamNotificationRelay, StreamNotificationRelay>();
            // This relay keeps its settings only in memory. As a singleton, whatever one consumer
            // sets is what the next consumer reads for as long as this container lives, and
            // SaveConfigurationAsync does not write the values anywhere.
            childContainerRegistration.RegisterSingleton<IStreamerConfigurationRelay, StreamerConfigurationRelay>();
            childContainerRegistration.RegisterSingleton<IStreamerConnectivityRelay, StreamerConnectivityRelay>();
            // Battery notifications and battery status queries are registered as two separate
            // relays.
            childContainerRegistration.RegisterSingleton<IStreamerBatteryNotificationRelay, StreamerBatteryNotificationRelay>();
            childContainerRegistration.RegisterSingleton<IStreamerBatteryStatusRelay, StreamerBatteryStatusRelay>();
            childContainerRegistration.RegisterSingleton<ICrosBalanceRelay, CrosBalanceRelay>();
            childContainerRegistration.RegisterSingleton<ICrosMuteRelay, CrosMuteRelay>();

            // Internal CommunicationProvider
            childContainerRegistration.RegisterSingleton<ICommunicationProviderInternal, Norlebex.MobileApps.CommunicationProvider.Provider.CommunicationProvider>();
            childContainerRegistration.RegisterSingleton<ICommunicationProviderService, CommunicationProviderService>();
            // The descriptor reports CommunicationProviderType.Demo, and IsDefault is always
            // false.
            childContainerRegistration.RegisterSingleton<ICommunicationProviderDescriptor, DemoCommunicationProviderDescriptor>();
            childContainerRegistration.RegisterSingleton<IConnectivityProvider, ConnectivityProvider>();
            // One provider per relay family follows, each a singleton like the relays it groups.
            childContainerRegistration.RegisterSingleton<IRelayProvider, RelayProvider>();
            childContainerRegistration.RegisterSingleton<IStreamerRelayProvider, StreamerRelayProvider>();
            childContainerRegistration.RegisterSingleton<IToggleProgramRelayProvider, ToggleProgramRelayProvider>();
            childContainerRegistration.RegisterSingleton<IStreamRelayProvider, StreamRelayProvider>();
            childContainerRegistration.RegisterSingleton<IHiFeatureRelayProvider, HiFeatureRelayProvider>();
            childContainerRegistration.RegisterSingleton<ICrosRelayProvider, CrosRelayProvider>();
        }
    }
}
