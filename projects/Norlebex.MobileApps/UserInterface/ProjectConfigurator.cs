/*
 * Registers six service interfaces with the container, each paired with its implementation through
 * RegisterSingleton. The pairs cover pairing workflow state, factories for zoom-control program
 * and button-configuration view models, connection notifications, program icon selection and user
 * consent.
 */
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.UserInterface
{
    /// <summary>
    /// This class can be used to register the calls required by the project to get launched.
    /// </summary>
    public sealed class ProjectConfigurator : ContainerConfigurator
    {
        public ProjectConfigurator()
        {
        }

        public override void Configure(IContainerRegistration containerRegistration)
        {
            containerRegistration.RegisterSingleton<PairingWorkflow.IPairingWorkflowState, PairingWorkflow.PairingWorkflowState>();

            containerRegistration.RegisterSingleton<RemoteControl.ProgramSelection.ProgramViews.ZoomControl.IZoomControlProgramViewModelFactory, RemoteControl.ProgramSelection.ProgramViews.ZoomControl.ZoomControlProgramViewModelFactory>();

            containerRegistration.RegisterSingleton<Settings.AccessoryConfiguration.IButtonConfigurationViewModelFactory, Settings.AccessoryConfiguration.ButtonConfigurationViewModelFactory>();

            containerRegistration.RegisterSingleton<Services.IConnectionNotificationService, Services.ConnectionNotificationService>();

            // The interface comes from the ViewModels namespace but the implementation from the
            // RemoteControl namespace, so both qualified names must be kept in step if either type
            // moves.
            containerRegistration.RegisterSingleton<ViewModels.RemoteControl.ProgramSelection.ProgramIcons.IProgramIconSelector, RemoteControl.ProgramSelection.ProgramIcons.ProgramIconSelector>();

            containerRegistration.RegisterSingleton<Services.IUserConsentService, Services.UserConsentService>();
        }
    }
}
