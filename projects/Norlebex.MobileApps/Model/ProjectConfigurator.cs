/*
 * Builds the model layer's dependency container by mapping interfaces to implementing classes when
 * Configure is called with an IContainerRegistration. The using aliases pair each
 * CommunicationProvider namespace with its counterpart under Model.CommunicationProvider.Proxy, so
 * every communication-provider interface registered below resolves to a proxy class from the same
 * area. The rest of Configure binds the model's own program, streamer and modifier types, mostly
 * through RegisterSingleton, and adds four lists of modifier factories, each registered under one
 * shared interface. The class holds no state; its whole effect is the set of calls it makes on the
 * registration passed in.
 */
using CommunicationProviderConnectivity = Norlebex.MobileApps.CommunicationProvider.Connectivity;
using CommunicationProviderFitting = Norlebex.MobileApps.CommunicationProvider.Fitting;
using CommunicationProviderProgramManagement = Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;
using CommunicationProviderRelayStream = Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using CommunicationProviderRelayStreamer = Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using CommunicationProviderRelayHiFeature = Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using CommunicationProviderProxyConnectivity = Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Connectivity;
using CommunicationProviderProxyFitting = Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Fitting;
using CommunicationProviderProxyProgramManagement = Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Relay.ToggleProgram;
using CommunicationProviderProxyRelayStream = Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Relay.Stream;
using CommunicationProviderProxyRelayStreamer = Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Relay.Streamer;
using CommunicationProviderProxyRelayHiFeature = Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Relay.HiFeature;
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Toggle;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.Model
{
    #region ProjectConfigurator

    /// <summary>
    /// The container configuration for the model platform.
    /// </summary>
    public sealed class ProjectConfigurator : ContainerConfigurator
    {
        #region Constructors

        /// <summary>
        /// The class declares no fields, so there is nothing to set up here and an instance is
        /// ready for Configure as soon as it exists.
        /// </summary>
        public ProjectConfigurator()
        {
        }

        #endregion

        #region IContainerConfigurator

        /// <summary>
        /// Overrides the base configurator's entry point and returns nothing; containerRegistration
        /// is used only inside this call and never stored. Most lines bind one interface to one
        /// class, a few bind several interfaces to one class in a single call, four calls register
        /// lists of types under one interface, and four calls use RegisterType instead of
        /// RegisterSingleton. Several factory classes appear both in a list and in a RegisterType
        /// line, so deleting one of those lines changes only one of the ways the class can be
        /// reached.
        /// </summary>
        public override void Configure(IContainerRegistration containerRegistration)
        {
            // connectivity
            containerRegistration.RegisterSingleton<CommunicationProviderConnectivity.IDeviceConnection, CommunicationProviderProxyConnectivity.DeviceConnectionProxy>();
            // The alias prefixes matter here because both sides have a namespace segment named
            // Connectivity; without the aliases the interface from
            // CommunicationProvider.Connectivity and the proxy from
            // Model.CommunicationProvider.Proxy.Connectivity would need full names on every line.
            containerRegistration.RegisterSingleton<CommunicationProviderConnectivity.IDiscovery, CommunicationProviderProxyConnectivity.DiscoveryProxy>();
            // Completes the connectivity group: connection, discovery and device descriptor lookup
            // each get their own proxy class rather than sharing one.
            containerRegistration.RegisterSingleton<CommunicationProviderConnectivity.IDeviceDescriptorProvider, CommunicationProviderProxyConnectivity.DeviceDescriptorProviderProxy>();

            // fitting
            containerRegistration.RegisterSingleton<CommunicationProviderFitting.IFittingProvider, CommunicationProviderProxyFitting.FittingProviderProxy>();

            // relay: toggle program
            containerRegistration.RegisterSingleton<CommunicationProviderProgramManagement.IToggleProgramControlRelay, CommunicationProviderProxyProgramManagement.ToggleProgramControlRelayProxy>();
            // Control and notification for toggle programs are bound to two separate proxy
            // classes, so code that sends program changes and code that listens for them depend on
            // different services.
            containerRegistration.RegisterSingleton<CommunicationProviderProgramManagement.IToggleProgramNotificationRelay, CommunicationProviderProxyProgramManagement.ToggleProgramNotificationRelayProxy>();

            // relay: hi-feature
            containerRegistration.RegisterSingleton<CommunicationProviderRelayHiFeature.IVolumeRelay, CommunicationProviderProxyRelayHiFeature.VolumeRelayProxy>();
            // Volume follows the same split as toggle programs, with separate control and
            // notification proxies.
            containerRegistration.RegisterSingleton<CommunicationProviderRelayHiFeature.IVolumeNotificationRelay, CommunicationProviderProxyRelayHiFeature.VolumeNotificationRelayProxy>();
            // Unlike volume, mute is registered with only a control-style interface in this group;
            // no mute notification relay is bound here.
            containerRegistration.RegisterSingleton<CommunicationProviderRelayHiFeature.IMuteRelay, CommunicationProviderProxyRelayHiFeature.MuteRelayProxy>();
            // Zoom likewise has a single relay interface and proxy in this group.
            containerRegistration.RegisterSingleton<CommunicationProviderRelayHiFeature.IZoomRelay, CommunicationProviderProxyRelayHiFeature.ZoomRelayProxy>();

            // stream
            containerRegistration.RegisterSingleton<CommunicationProviderRelayStream.IStreamControlRelay, CommunicationProviderProxyRelayStream.StreamControlRelayProxy>();
            // The stream area uses three proxies: control, notification and query.
            containerRegistration.RegisterSingleton<CommunicationProviderRelayStream.IStreamNotificationRelay, CommunicationProviderProxyRelayStream.StreamNotificationRelayProxy>();
            // Query is kept apart from control and notification, so a consumer that only reads
            // stream state can depend on IStreamQueryRelay alone.
            containerRegistration.RegisterSingleton<CommunicationProviderRelayStream.IStreamQueryRelay, CommunicationProviderProxyRelayStream.StreamQueryRelayProxy>();

            // streamer
            containerRegistration.RegisterSingleton<CommunicationProviderRelayStreamer.IStreamerBatteryNotificationRelay, CommunicationProviderProxyRelayStreamer.StreamerBatteryNotificationRelayProxy>();
            // Battery data for the streamer is split into a notification relay and a status relay,
            // each with its own proxy.
            containerRegistration.RegisterSingleton<CommunicationProviderRelayStreamer.IStreamerBatteryStatusRelay, CommunicationProviderProxyRelayStreamer.StreamerBatteryStatusRelayProxy>();
            // Streamer configuration gets its own relay and proxy.
            containerRegistration.RegisterSingleton<CommunicationProviderRelayStreamer.IStreamerConfigurationRelay, CommunicationProviderProxyRelayStreamer.StreamerConfigurationRelayProxy>();
            // Streamer connectivity completes the four streamer relays; all four map to proxy
            // classes, none to model classes.
            containerRegistration.RegisterSingleton<CommunicationProviderRelayStreamer.IStreamerConnectivityRelay, CommunicationProviderProxyRelayStreamer.StreamerConnectivityRelayProxy>();

            // relay: user action
            containerRegistration.RegisterSingleton<IUserActionStreamingProgramControlRelay, IUserActionStreamingProgramNotificationRelay, UserActionStreamingProgramRelay>();
            // These lines differ from the proxy bindings above: each call passes two interfaces
            // and one class, so UserActionStreamingProgramRelay here and
            // UserActionToggleProgramRelay below serve both the control and the notification
            // interface. The types come from the Model.CommunicationProvider.Relays namespaces
            // rather than from the Proxy ones.
            containerRegistration.RegisterSingleton<IUserActionToggleProgramControlRelay, IUserActionToggleProgramNotificationRelay, UserActionToggleProgramRelay>();
            // A plain one-to-one binding; the streaming program event manager relay has no
            // separate control and notification interfaces.
            containerRegistration.RegisterSingleton<IStreamingProgramEventManagerRelay, StreamingProgramEventManagerRelay>();

            // hi-feature: cros
            containerRegistration.RegisterSingleton<CommunicationProviderRelayHiFeature.ICrosBalanceRelay, CommunicationProviderProxyRelayHiFeature.CrosBalanceRelayProxy>();
            // The cros relays use the same HiFeature alias pair as volume, mute and zoom; they sit
            // in a separate group only by placement, the calls are the same kind.
            containerRegistration.RegisterSingleton<CommunicationProviderRelayHiFeature.ICrosMuteRelay, CommunicationProviderProxyRelayHiFeature.CrosMuteRelayProxy>();
            
            // fitting
            containerRegistration.RegisterSingleton<IFittingDataManager, FittingDataManager>();

            // program management            
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.IActiveProgramProvider,
                Norlebex.MobileApps.Model.ProgramManagement.IToggleProgramProvider, Norlebex.MobileApps.Model.ProgramManagement.IStreamingProgramProvider, Norlebex.MobileApps.Model.ProgramManagement.ProgramStateEngine>();

            // active program state
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.IActiveProgramStateManager, Norlebex.MobileApps.Model.ProgramManagement.ActiveProgramStateManager>();

            // active toggle programs
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Toggle.IToggleProgramFactory, Norlebex.MobileApps.Model.ProgramManagement.Toggle.ToggleProgramFactory>();
            // The toggle program area is split into a factory, a manager and the relay bound
            // below, each registered under its own interface in ProgramManagement.Toggle.
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Toggle.IToggleProgramManager, Norlebex.MobileApps.Model.ProgramManagement.Toggle.ToggleProgramManager>();
            // DeclareActiveToggleProgramRelay is a model class in ProgramManagement.Toggle, not a
            // proxy, even though its interface name ends in Relay like the communication-provider
            // ones.
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Toggle.IDeclareActiveToggleProgramRelay, Norlebex.MobileApps.Model.ProgramManagement.Toggle.DeclareActiveToggleProgramRelay>();

            // active streaming programs
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Streaming.IStreamingProgramFactory, Norlebex.MobileApps.Model.ProgramManagement.Streaming.StreamingProgramFactory>();
            // Streaming programs mirror the toggle group with a factory and a manager; no
            // declare-active relay is registered for streaming.
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Streaming.IStreamingProgramManager, Norlebex.MobileApps.Model.ProgramManagement.Streaming.StreamingProgramManager>();

            // streaming program manager operations
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Streaming.Operations.IStreamingProgramManagerRemoveOperation,
                Norlebex.MobileApps.Model.ProgramManagement.Streaming.Operations.StreamingProgramManagerRemoveOperation>();
            // The streaming program manager's remove, update and synchronize operations are each
            // bound to their own interface and class, so each one can be resolved or replaced on
            // its own.
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Streaming.Operations.IStreamingProgramManagerUpdateOperation,
                Norlebex.MobileApps.Model.ProgramManagement.Streaming.Operations.StreamingProgramManagerUpdateOperation>();
            // Synchronize is the third operation binding; all three share the Streaming.Operations
            // namespace.
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Streaming.Operations.IStreamingProgramManagerSynchronizeOperation,
                Norlebex.MobileApps.Model.ProgramManagement.Streaming.Operations.StreamingProgramManagerSynchronizeOperation>();

            // streamer
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.StreamerManagement.ICurrentStreamerStateManager, Norlebex.MobileApps.Model.StreamerManagement.CurrentStreamerStateManager>();
            // Streamer management has its own current-state manager, manager and factory, parallel
            // to the program management bindings above.
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.StreamerManagement.IStreamerManager, Norlebex.MobileApps.Model.StreamerManagement.StreamerManager>();
            // The streamer factory completes the StreamerManagement group; the modifier factories
            // that feed streamers are registered further down.
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.StreamerManagement.IStreamerFactory, Norlebex.MobileApps.Model.StreamerManagement.StreamerFactory>();

            // single side-only modifier factories
            containerRegistration.RegisterMultipleSingleton<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.ISingleSideOnlyProgramModifierFactory<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.IProgramModifier>>(new[] {
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.UnknownToggleProgramMuteModifierFactory),
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.AbsoluteToggleProgramActivationModifierFactory),
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.DeclareActiveToggleProgramModifierFactory),
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.RelativeOutputModifierFactory),
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.RelativeToggleProgramActivationModifierFactory),
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.StartupToggleProgramActivationModifierFactory),
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.StreamingProgramAbsoluteToggleProgramActivationModifierFactory),
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.StreamingProgramActivationModifierFactory),
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.StreamingProgramStartupToggleProgramActivationModifierFactory),
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.UnknownToggleProgramCrosMuteModifierFactory) });
            // StartupToggleProgramActivationModifierFactory is also one of the ten types in the
            // side-only list above. This line additionally binds it under the factory interface
            // closed over IStartupToggleProgramActivationModifier, so a request for that typed
            // factory returns this class, while a request for the IProgramModifier list returns it
            // among the ten.
            containerRegistration.RegisterType<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.ISingleSideOnlyProgramModifierFactory<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.IStartupToggleProgramActivationModifier>, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.StartupToggleProgramActivationModifierFactory>();
            // Same pattern for StreamingProgramActivationModifierFactory, which is also in the
            // side-only list; here it is reachable through the factory interface typed to
            // IStreamingProgramActivationModifier.
            containerRegistration.RegisterType<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.ISingleSideOnlyProgramModifierFactory<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.IStreamingProgramActivationModifier>, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.StreamingProgramActivationModifierFactory>();
            // Same pattern again for AbsoluteToggleProgramActivationModifierFactory, the third
            // side-only factory that is both listed and bound under its own typed interface.
            containerRegistration.RegisterType<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.ISingleSideOnlyProgramModifierFactory<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.IAbsoluteToggleProgramActivationModifier>, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.AbsoluteToggleProgramActivationModifierFactory>();

            // single hifeature modifier factories
            containerRegistration.RegisterMultipleSingleton<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature.ISingleHiFeatureProgramModifierFactory<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.IProgramModifier>>(new[] {
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature.MuteModifierFactory),
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature.OutputModifierFactory),
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature.ZoomControlModifierFactory),
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature.CrosBalanceModifierFactory),
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature.CrosMuteModifierFactory) });

            // single stream descriptor modifier factories
            containerRegistration.RegisterMultipleSingleton<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.StreamDescriptor.ISingleStreamDescriptorProgramModifierFactory<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.IProgramModifier>>(new[] {
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.StreamDescriptor.StreamProgramPauseDefaultModifierFactory),
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.StreamDescriptor.StreamPhoneProgramPauseModifierFactory),
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.StreamDescriptor.StreamPhoneProgramActionModifierFactory),
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.StreamDescriptor.StreamPhoneProgramStartupToggleProgramActivationModifierFactory),
                typeof(Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly.StreamProgramVolumeModifierFactory) });
            // StreamPhoneProgramActionModifierFactory is one of the five types in the stream
            // descriptor list above; this RegisterType call also exposes it through the stream
            // descriptor factory interface typed to IStreamingPhoneProgramActionModifier.
            containerRegistration.RegisterType<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.StreamDescriptor.ISingleStreamDescriptorProgramModifierFactory<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.IStreamingPhoneProgramActionModifier>, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.StreamDescriptor.StreamPhoneProgramActionModifierFactory>();

            // modifier collection factories	            
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.HiFeature.IHiFeatureProgramModifierCollectionFactory, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.HiFeature.HiFeatureProgramModifierCollectionFactory>();
            // Each collection factory here matches one of the lists registered above: hi-feature
            // (five factories), side-only (ten) and, on the next line, stream descriptor (five).
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.SideOnly.ISideOnlyProgramModifierCollectionFactory, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.SideOnly.SideOnlyProgramModifierCollectionFactory>();
            // The stream descriptor collection factory completes the three collection factories,
            // one per list.
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.StreamDescriptor.IStreamDescriptorProgramModifierCollectionFactory, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.StreamDescriptor.StreamDescriptorProgramModifierCollectionFactory>();
            // A single call binds ProgramModifierFactory under three interfaces at once, the
            // toggle, streaming and general program modifier factory, in the same multi-interface
            // form used for the user action relays.
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.IToggleProgramModifierFactory, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.IStreamingProgramModifierFactory, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.IProgramModifierFactory, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.ProgramModifierFactory>();

            // single streamer modifier factories
            containerRegistration.RegisterMultipleSingleton<Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories.Single.ISingleStreamerModifierFactory<Norlebex.MobileApps.Model.StreamerManagement.Modifiers.IStreamerModifier>>(new[] {
                typeof(Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories.Single.StreamerBatteryStatusModifierFactory),
                typeof(Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories.Single.StreamerConfigurationModifierFactory),
                typeof(Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories.Single.StreamerConnectivityModifierFactory) });

            // streamer modifier collection factory
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories.IStreamerModifierFactory, Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories.StreamerModifierFactory>();
            // The streamer side has one list of three single factories (battery status,
            // configuration, connectivity), one collection factory and one collection manager
            // factory, a smaller version of the program modifier setup.
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.StreamerManagement.Modifiers.CollectionManagers.IStreamerModifierCollectionManagerFactory, Norlebex.MobileApps.Model.StreamerManagement.Modifiers.CollectionManagers.StreamerModifierCollectionManagerFactory>();

            // modifier configurations
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.ToggleProgram.IUnknownToggleProgramModifierConfiguration, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.ToggleProgram.UnknownToggleProgramModifierConfiguration>();
            // Toggle program modifier configuration comes in two bindings: one for unknown toggle
            // programs and this one for toggle programs in general.
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.ToggleProgram.IToggleProgramModifierConfiguration, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.ToggleProgram.ToggleProgramModifierConfiguration>();
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.StreamingProgram.IStreamingPhoneProgramModifierConfiguration, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.StreamingProgram.StreamingPhoneProgramModifierConfiguration>();
            // Streaming phone programs have both a per-program configuration and a shared
            // configuration, each under its own interface.
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.StreamingProgram.IStreamingPhoneProgramModifierSharedConfiguration, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.StreamingProgram.StreamingPhoneProgramModifierSharedConfiguration>();
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.StreamingProgram.IStreamingProgramModifierConfiguration, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.StreamingProgram.StreamingProgramModifierConfiguration>();
            // Streaming programs repeat the same split into a per-program and a shared
            // configuration, making six configuration bindings in this group.
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.StreamingProgram.IStreamingProgramModifierSharedConfiguration, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.StreamingProgram.StreamingProgramModifierSharedConfiguration>();

            // modifier collection managers
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers.IProgramModifierCollectionManagerFactory, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers.ProgramModifierCollectionManagerFactory>();

            // modifier action side descriptors
            containerRegistration.RegisterSingleton<Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors.IProgramModifierActionSideDescriptorFactory, Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors.ProgramModifierActionSideDescriptorFactory>();
        }

        #endregion
    }

    #endregion
}
