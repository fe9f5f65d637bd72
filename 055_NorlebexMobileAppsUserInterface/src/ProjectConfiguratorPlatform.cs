/*
 * Registers the platform user interface services and view models with the container so they can be
 * resolved by interface.
 */
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.UserInterface.Services;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews;

namespace Norlebex.MobileApps.UserInterface
{
    /// <summary>
    /// The application configurator of Platform User Interface.
    /// </summary>
    public sealed class ProjectConfiguratorPlatform : ContainerConfigurator
    {
        public ProjectConfiguratorPlatform()
        { }

        /// <summary>
        /// Each mapping goes through RegisterSingleton, and the generic program selection view
        /// model is registered twice, once closed over toggle descriptors and once over streaming
        /// descriptors, so each descriptor kind has its own registration. The language service's
        /// constructor loads settings and applies a language, so that work happens whenever the
        /// container constructs it.
        /// </summary>
        public override void Configure(IContainerRegistration containerRegistration)
        {
            containerRegistration.RegisterSingleton<IActiveProgramService, ActiveProgramService>();
            containerRegistration.RegisterSingleton<IProgramSelectionViewModel<IToggleProgramDescriptor>, ProgramSelectionViewModel<IToggleProgramDescriptor>>();
            containerRegistration.RegisterSingleton<IProgramSelectionViewModel<IStreamingProgramDescriptor>, ProgramSelectionViewModel<IStreamingProgramDescriptor>>();
            containerRegistration.RegisterSingleton<IProgramViewModelFactory, ProgramViewModelFactory>();
            containerRegistration.RegisterSingleton<ILanguageService, LanguageService>();
        }
    }
}
