/*
 * Wires the accessory communication provider into dependency injection by overriding the base
 * configurator's container hook and registering each service as a singleton in the child
 * registration it receives. Connectivity services come first: device connection, connection
 * factory, discovery, descriptor storage and the maintain-connection task. Fitting, blob and
 * version providers follow, then the volume, mute, zoom, stream, streamer, program-toggle and CROS
 * relays. The provider façades come next, and last come protocol providers keyed by WapLinkPlus
 * protocol interface. Where one class serves several interfaces, it is listed once with all of
 * them as type arguments, so consumers of any of those interfaces resolve to that class.
 */
using Norlebex.MobileApps.CommunicationProvider.Accessory.AccessoryVersion;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.Providers;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Provider;
using Norlebex.MobileApps.CommunicationProvider.Accessory.RcAppBlob;
using Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Infrastructure;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.HiFeature;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Stream;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Streamer;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.ToggleProgram;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.WapLinkPlus.Protocols;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory
{
    public sealed class PlatformProjectConfigurator : CommunicationProviderProjectConfigurator
    {
        #region Constructors

        /// <summary>
        /// The constructor only forwards a fixed name string to the base configurator and holds no
        /// state of its own.
        /// </summary>
        public PlatformProjectConfigurator()
            : base("AccessoryCommunicationProvider")
        {
        }

        #endregion

        #region Overrides of CommunicationProviderProjectConfigurator

        /// <summary>
        /// Writes only into the registration object passed in; nothing is kept on this instance.
        /// </summary>
        protected override void ConfigureCommunicationProviderContainer(IContainerRegistration childContainerRegistration)
        {
            // DeviceConnection is bound to IWapDeviceConnection and to its base IDeviceConnection,
            // so callers that need the generic connection resolve to the same class as callers
            // that need the WapLinkPlus master and the ConnectionMade event.
            childContainerRegistration.RegisterSingleton<IWapDeviceConnection, IDeviceConnection, DeviceConnection>();
            childContainerRegistration.RegisterSingleton<IWapConnectionFactory, WapConnectionFactory>();
            childContainerRegistration.RegisterSingleton<IDiscovery, Discovery>();
            // DeviceDescriptorProvider fills two roles: the storage that persists and removes
            // previously connected devices, and IDeviceDescriptorProvider.
            childContainerRegistration.RegisterSingleton<IDeviceDescriptorStorage, IDeviceDescriptorProvider, DeviceDescriptorProvider>();
            // Keeps a chosen accessory connected; its Start takes an IAccessoryDeviceDescriptor,
            // and it raises ConnectionMade and ConnectionFailed.
            childContainerRegistration.RegisterSingleton<IMaintainConnectionBackgroundTask, MaintainConnectionBackgroundTask>();
            // Provider for IRelayHiRemoteControlMaster2; the Extension1 variant of HI remote
            // control gets its own factory and provider further down.
            childContainerRegistration.RegisterSingleton<IProtocolProvider<IRelayHiRemoteControlMaster2>, RelayHiRemoteControlMaster2ProtocolProvider>();
            // IFittingProviderInternal extends the public IFittingProvider, so listing both lets
            // outside consumers and internal callers that update or clear fitting data reach
            // FittingProvider.
            childContainerRegistration.RegisterSingleton<IFittingProviderInternal, IFittingProvider, FittingProvider>();
            childContainerRegistration.RegisterSingleton<IRcAppBlobProvider, RcAppBlobProvider>();
            childContainerRegistration.RegisterSingleton<IVersionProvider, VersionProvider>();
            // ToggleProgramRelay covers both the control side and the notification side of program
            // toggling.
            childContainerRegistration.RegisterSingleton<IToggleProgramControlRelay, IToggleProgramNotificationRelay, ToggleProgramRelay>();
            childContainerRegistration.RegisterSingleton<IVolumeNotificationRelay, VolumeNotificationRelay>();
            childContainerRegistration.RegisterSingleton<IVolumeRelay, VolumeRelay>();
            childContainerRegistration.RegisterSingleton<IMuteRelay, MuteRelay>();
            childContainerRegistration.RegisterSingleton<IZoomRelay, ZoomRelay>();
            // StreamRelay serves three stream roles at once: notifications, control and queries.
            childContainerRegistration.RegisterSingleton<IStreamNotificationRelay, IStreamControlRelay, IStreamQueryRelay, StreamRelay>();
            childContainerRegistration.RegisterSingleton<IStreamerConfigurationRelay, StreamerConfigurationRelay>();
            childContainerRegistration.RegisterSingleton<IStreamerConnectivityRelay, StreamerConnectivityRelay>();
            childContainerRegistration.RegisterSingleton<IStreamerBatteryNotificationRelay, StreamerBatteryNotificationRelay>();
            childContainerRegistration.RegisterSingleton<IStreamerBatteryStatusRelay, StreamerBatteryStatusRelay>();
            // Fetches fitting blob info and fitting blob bytes through a WapLinkPlus master.
            childContainerRegistration.RegisterSingleton<IFittingBlobProvider, FittingBlobProvider>();

            childContainerRegistration.RegisterSingleton<ICrosBalanceRelay, CrosBalanceRelay>();
            childContainerRegistration.RegisterSingleton<ICrosMuteRelay, CrosMuteRelay>();

            // Reads the accessory version through a WapLinkPlus master; IVersionProvider above
            // takes an IWapConnection instead.
            childContainerRegistration.RegisterSingleton<IAccessoryVersionProvider, AccessoryVersionProvider>();

            // Provider
            childContainerRegistration.RegisterSingleton<ICommunicationProviderInternal, CommunicationProvider.Provider.CommunicationProvider>();
            // Service-level bindings follow: the provider service and descriptor, the connectivity
            // provider, and one provider interface for each relay family (general, streamer,
            // program toggle, stream, HI feature, CROS).
            childContainerRegistration.RegisterSingleton<ICommunicationProviderService, CommunicationProviderService>();
            childContainerRegistration.RegisterSingleton<ICommunicationProviderDescriptor, AccessoryCommunicationProviderDescriptor>();
            childContainerRegistration.RegisterSingleton<IConnectivityProvider, ConnectivityProvider>();
            childContainerRegistration.RegisterSingleton<IRelayProvider, RelayProvider>();
            childContainerRegistration.RegisterSingleton<IStreamerRelayProvider, StreamerRelayProvider>();
            childContainerRegistration.RegisterSingleton<IToggleProgramRelayProvider, ToggleProgramRelayProvider>();
            childContainerRegistration.RegisterSingleton<IStreamRelayProvider, StreamRelayProvider>();
            childContainerRegistration.RegisterSingleton<IHiFeatureRelayProvider, HiFeatureRelayProvider>();
            childContainerRegistration.RegisterSingleton<ICrosRelayProvider, CrosRelayProvider>();

            // HI Remote Control
            childContainerRegistration.RegisterSingleton<IProtocolExtensionFactory<IRelayHiRemoteControlMasterExtension1>, RelayHiRemoteControlProtocolExtensionFactory>();
            // HI remote control Extension1 registers both a factory and a provider; StreamerRC
            // below uses the same pair, while StreamerRC+ and AisRC register a provider only.
            childContainerRegistration.RegisterSingleton<IProtocolProvider<IRelayHiRemoteControlMasterExtension1>, RelayHiRemoteControlProtocolExtensionProvider>();

            // StreamerRC
            childContainerRegistration.RegisterSingleton<IProtocolExtensionFactory<IRelayStreamerMasterExtension1>, RelayStreamerProtocolExtensionFactory>();
            childContainerRegistration.RegisterSingleton<IProtocolProvider<IRelayStreamerMasterExtension1>, RelayStreamerProtocolExtensionProvider>();

            // StreamerRC+
            childContainerRegistration.RegisterSingleton<IProtocolProvider<IRelayStreamerMaster2>, RelayStreamerMaster2ProtocolProvider>();

            // AisRC
            childContainerRegistration.RegisterSingleton<IProtocolProvider<IRelayAisControlMaster>, RelayAisControlMasterProtocolProvider>();
        }

        #endregion
    }
}
