/*
 * Fills a child dependency-injection container for the accessory communication provider, mapping
 * each service interface to a concrete type, every one as a singleton. The override supplies the
 * mappings for the base configurator's container hook. It covers the connection, discovery and
 * device storage layer; the fitting, blob and version providers; the relays and the relay
 * providers grouping them; and the protocol providers with their extension factories.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory
{
    using Norlebex.MobileApps.CommunicationProvider.Accessory.AccessoryVersion;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.Providers;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.Provider;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.RcAppBlob;
    using Norlebex.MobileApps.CommunicationProvider.Connectivity;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.HiFeature;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Stream;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Streamer;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.ToggleProgram;
    using Norlebex.MobileApps.CommunicationProvider.Fitting;
    using Norlebex.MobileApps.CommunicationProvider.Infrastructure;
    using Norlebex.MobileApps.CommunicationProvider.Provider;
    using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
    using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
    using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
    using Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;
    using Norlebex.MobileApps.Library.IoC;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Common;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2;

    /// <summary>
    /// Sealed, so this container layout is changed only here and not by subclassing.
    /// </summary>
    public sealed class ProjectConfigurator : CommunicationProviderProjectConfigurator
    {
        /// <summary>
        /// Passes a fixed name string to the base constructor; this type takes no dependencies of
        /// its own.
        /// </summary>
        public ProjectConfigurator()
            : base("AccessoryCommunicationProvider")
        {
        }

        /// <summary>
        /// Only registers mappings on the given child registration and resolves nothing itself.
        /// </summary>
        protected override void ConfigureCommunicationProviderContainer(IContainerRegistration childContainerRegistration)
        {
            // Type arguments before the last are service interfaces and the last is the
            // implementation, so DeviceConnection is registered under both the WAP-specific and
            // the general connection interface.
            childContainerRegistration.RegisterSingleton<IWapDeviceConnection, IDeviceConnection, DeviceConnection>();
            childContainerRegistration.RegisterSingleton<IWapConnectionFactory, WapConnectionFactory>();
            childContainerRegistration.RegisterSingleton<IDiscovery, Discovery>();
            // Persisting and removing previously connected devices uses the same
            // DeviceDescriptorProvider type that also backs IDeviceDescriptorProvider, registered
            // in one call.
            childContainerRegistration.RegisterSingleton<IDeviceDescriptorStorage, IDeviceDescriptorProvider, DeviceDescriptorProvider>();
            childContainerRegistration.RegisterSingleton<IMaintainConnectionBackgroundTask, MaintainConnectionBackgroundTask>();
            
            // Protocol providers are keyed by the protocol master type in the generic argument, so
            // each protocol version needs its own closed IProtocolProvider registration.
            childContainerRegistration.RegisterSingleton<IProtocolProvider<IRelayHiRemoteControlMaster2>, RelayHiRemoteControlMaster2ProtocolProvider>();
            // FittingProvider is reachable both through the internal interface with update, clear
            // and GUID-check members and through the public IFittingProvider.
            childContainerRegistration.RegisterSingleton<IFittingProviderInternal, IFittingProvider, FittingProvider>();
            childContainerRegistration.RegisterSingleton<IRcAppBlobProvider, RcAppBlobProvider>();
            childContainerRegistration.RegisterSingleton<IVersionProvider, VersionProvider>();
            // One ToggleProgramRelay type serves both the control and the notification interface.
            childContainerRegistration.RegisterSingleton<IToggleProgramControlRelay, IToggleProgramNotificationRelay, ToggleProgramRelay>();
            childContainerRegistration.RegisterSingleton<IVolumeNotificationRelay, VolumeNotificationRelay>();
            childContainerRegistration.RegisterSingleton<IVolumeRelay, VolumeRelay>();
            childContainerRegistration.RegisterSingleton<IMuteRelay, MuteRelay>();
            childContainerRegistration.RegisterSingleton<IZoomRelay, ZoomRelay>();
            // StreamRelay is registered under three interfaces, for notifications, control and
            // queries.
            childContainerRegistration.RegisterSingleton<IStreamNotificationRelay, IStreamControlRelay, IStreamQueryRelay, StreamRelay>();
            childContainerRegistration.RegisterSingleton<IStreamerConfigurationRelay, StreamerConfigurationRelay>();
            childContainerRegistration.RegisterSingleton<IStreamerConnectivityRelay, StreamerConnectivityRelay>();
            childContainerRegistration.RegisterSingleton<IStreamerBatteryNotificationRelay, StreamerBatteryNotificationRelay>();
            childContainerRegistration.RegisterSingleton<IStreamerBatteryStatusRelay, StreamerBatteryStatusRelay>();
            childContainerRegistration.RegisterSingleton<IFittingBlobProvider, FittingBlobProvider>();
            childContainerRegistration.RegisterSingleton<ICrosBalanceRelay, CrosBalanceRelay>();
            childContainerRegistration.RegisterSingleton<ICrosMuteRelay, CrosMuteRelay>();

            childContainerRegistration.RegisterSingleton<IAccessoryVersionProvider, AccessoryVersionProvider>();
            // The global::-rooted full path binds to exactly this class, regardless of the
            // enclosing namespace, itself also named CommunicationProvider, and the many using
            // directives above.
            childContainerRegistration.RegisterSingleton<ICommunicationProviderInternal, global::Norlebex.MobileApps.CommunicationProvider.Provider.CommunicationProvider>();
            childContainerRegistration.RegisterSingleton<ICommunicationProviderService, CommunicationProviderService>();
            childContainerRegistration.RegisterSingleton<ICommunicationProviderDescriptor, AccessoryCommunicationProviderDescriptor>();

            childContainerRegistration.RegisterSingleton<IConnectivityProvider, ConnectivityProvider>();
            childContainerRegistration.RegisterSingleton<IRelayProvider, RelayProvider>();
            childContainerRegistration.RegisterSingleton<IStreamerRelayProvider, StreamerRelayProvider>();
            childContainerRegistration.RegisterSingleton<IToggleProgramRelayProvider, ToggleProgramRelayProvider>();
            childContainerRegistration.RegisterSingleton<IStreamRelayProvider, StreamRelayProvider>();
            childContainerRegistration.RegisterSingleton<IHiFeatureRelayProvider, HiFeatureRelayProvider>();
            childContainerRegistration.RegisterSingleton<ICrosRelayProvider, CrosRelayProvider>();

            // Each extension protocol gets a pair, an IProtocolExtensionFactory and an
            // IProtocolProvider closed over the same extension master type; the RelayStreamer2 and
            // RelayAisControl masters below get only a provider.
            childContainerRegistration.RegisterSingleton<IProtocolExtensionFactory<IRelayHiRemoteControlMasterExtension1>, RelayHiRemoteControlProtocolExtensionFactory>();
            childContainerRegistration.RegisterSingleton<IProtocolProvider<IRelayHiRemoteControlMasterExtension1>, RelayHiRemoteControlProtocolExtensionProvider>();
            childContainerRegistration.RegisterSingleton<IProtocolExtensionFactory<IRelayStreamerMasterExtension1>, RelayStreamerProtocolExtensionFactory>();
            childContainerRegistration.RegisterSingleton<IProtocolProvider<IRelayStreamerMasterExtension1>, RelayStreamerProtocolExtensionProvider>();
            childContainerRegistration.RegisterSingleton<IProtocolProvider<IRelayStreamerMaster2>, RelayStreamerMaster2ProtocolProvider>();
            childContainerRegistration.RegisterSingleton<IProtocolProvider<IRelayAisControlMaster>, RelayAisControlMasterProtocolProvider>();
        }
    }
}
