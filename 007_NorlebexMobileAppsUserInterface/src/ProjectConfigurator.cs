/*
 * Registers six interface-to-implementation pairs with the container, each through
 * RegisterSingleton, covering pairing workflow state, program icon selection, connection and
 * streamer notifications, user consent, and new-feature dialogs.
 */
namespace Norlebex.MobileApps.UserInterface
{
    using Library.IoC;
    using PairingWorkflow;
    using RemoteControl.ProgramSelection.ProgramIcons;
    using Services;
    using ViewModels.RemoteControl.ProgramSelection.ProgramIcons;

    public sealed class ProjectConfigurator : ContainerConfigurator
    {
        public override void Configure(IContainerRegistration containerRegistration)
        {
            // PairingConnectionViewModel reads the selected streamer from IPairingWorkflowState
            // for its failure dialog titles.
            containerRegistration.RegisterSingleton<IPairingWorkflowState, PairingWorkflowState>();

            containerRegistration.RegisterSingleton<IProgramIconSelector, ProgramIconSelector>();

            containerRegistration.RegisterSingleton<IConnectionNotificationService, ConnectionNotificationService>();
            containerRegistration.RegisterSingleton<IStreamerNotificationService, StreamerNotificationService>();

            containerRegistration.RegisterSingleton<IUserConsentService, UserConsentService>();
            containerRegistration.RegisterSingleton<INewFeaturesDialogService, NewFeaturesDialogService>();
        }
    }
}
