/*
 * Registers the model services with the IoC container when the container calls Configure. Every
 * registration here is a singleton, so each service interface resolves to one shared
 * implementation. Two registrations bind a generic selection interface and a specific one to a
 * single implementation.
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
        #region Constructors

        public PlatformProjectConfigurator()
        {
        }

        #endregion


        public override void Configure(IContainerRegistration containerRegistration)
        {
            // Only the factory is shared. Each of its Create calls still builds a new manager.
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
            // The generic selection interface and the toggle-specific interface go to
            // ToggleProgramSelectionService in one singleton registration, so resolving either
            // uses the same registration.
            containerRegistration.RegisterSingleton<IProgramSelectionService<IToggleProgramDescriptor, IProgramSettings<IToggleProgramDescriptor>>, IToggleProgramSelectionService, ToggleProgramSelectionService>();
            // Same as above for streaming. The generic interface differs from the toggle one in
            // its descriptor type, so the two registrations do not collide.
            containerRegistration.RegisterSingleton<IProgramSelectionService<IStreamingProgramDescriptor, IProgramSettings<IStreamingProgramDescriptor>>, IStreamingProgramSelectionService, StreamingProgramSelectionService>();
            containerRegistration.RegisterSingleton<IStreamerStatusService, StreamerStatusService>();
            containerRegistration.RegisterSingleton<IZoomControlService, ZoomControlService>();
            containerRegistration.RegisterSingleton<IStreamingProgramVolumeService, StreamingProgramVolumeService>();
            containerRegistration.RegisterSingleton<IDemoService, DemoService>();
            containerRegistration.RegisterSingleton<IAppVersionService, AppVersionService>();
            containerRegistration.RegisterSingleton<IDeviceInfoFactory, DeviceInfoFactory>();
            containerRegistration.RegisterSingleton<ICrosBalanceService, CrosBalanceService>();
            // Like every other service here, the cros balance and cros mute services are
            // registered as singletons.
            containerRegistration.RegisterSingleton<ICrosMuteService, CrosMuteService>();
        }
    }
}
