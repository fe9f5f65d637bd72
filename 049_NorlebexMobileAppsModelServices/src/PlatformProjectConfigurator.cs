/*
 * Registers this layer's services with the IoC container, each as a singleton mapped from
 * interface to implementation. Because ModifierManagerFactory is a singleton, every manager it
 * creates shares the program providers, streamer manager and fitting data manager injected into
 * that one factory.
 */
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.ModelServices.Connectivity;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Services;

namespace Norlebex.MobileApps.ModelServices
{
    public sealed class PlatformProjectConfigurator : ContainerConfigurator
    {
        public override void Configure(IContainerRegistration containerRegistration)
        {
            // The container supplies ModifierManagerFactory's four constructor arguments, so
            // IActiveProgramProvider, IStreamingProgramProvider, IStreamerManager and
            // IFittingDataManager must be resolvable from it.
            containerRegistration.RegisterSingleton<IModifierManagerFactory, ModifierManagerFactory>();
            containerRegistration.RegisterSingleton<IAbsoluteVolumeService, AbsoluteVolumeService>();
            containerRegistration.RegisterSingleton<IStreamerConfigurationService, StreamerConfigurationService>();
            containerRegistration.RegisterSingleton<IStreamerConnectivityService, StreamerConnectivityService>();
            containerRegistration.RegisterSingleton<IFittingSummaryService, FittingSummaryService>();
            containerRegistration.RegisterSingleton<IActionSideSelectionService, ActionSideSelectionService>();
            containerRegistration.RegisterSingleton<IConnectionService, ConnectionService>();
            containerRegistration.RegisterSingleton<IMuteService, MuteService>();
            containerRegistration.RegisterSingleton<IPairingService, PairingService>();
            containerRegistration.RegisterSingleton<IRelativeVolumeService, RelativeVolumeService>();
            // This overload takes two service types and one implementation.
            // ToggleProgramSelectionService is therefore resolvable both through the generic
            // selection interface closed over toggle descriptors and settings, and through
            // IToggleProgramSelectionService.
            containerRegistration.RegisterSingleton<IProgramSelectionService<IToggleProgramDescriptor, IProgramSettings<IToggleProgramDescriptor>>, IToggleProgramSelectionService, ToggleProgramSelectionService>();
            // Same two-interface registration for streaming programs. The generic interface is
            // closed over streaming descriptors, so it is a distinct service type from the toggle
            // registration above.
            containerRegistration.RegisterSingleton<IProgramSelectionService<IStreamingProgramDescriptor, IProgramSettings<IStreamingProgramDescriptor>>, IStreamingProgramSelectionService, StreamingProgramSelectionService>();
            containerRegistration.RegisterSingleton<IStreamerStatusService, StreamerStatusService>();
            containerRegistration.RegisterSingleton<IZoomControlService, ZoomControlService>();
            containerRegistration.RegisterSingleton<IStreamingProgramVolumeService, StreamingProgramVolumeService>();
            containerRegistration.RegisterSingleton<IDemoService, DemoService>();
            containerRegistration.RegisterSingleton<IAppVersionService, AppVersionService>();
            containerRegistration.RegisterSingleton<IDeviceInfoFactory, DeviceInfoFactory>();
            containerRegistration.RegisterSingleton<ICrosBalanceService, CrosBalanceService>();
            containerRegistration.RegisterSingleton<ICrosMuteService, CrosMuteService>();
        }
    }
}
