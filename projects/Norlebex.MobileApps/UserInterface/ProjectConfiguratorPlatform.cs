/*
 * Registers the user interface's program selection, language and translation services with the IoC
 * container, each as a singleton mapped from its interface. Every consumer of, for example,
 * ITranslationManager therefore receives the same instance, which is the one LanguageService
 * switches between languages.
 */
using Norlebex.MobileApps.ModelServices;
using  Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.UserInterface.Services;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Core.Presentation.Localization;

namespace Norlebex.MobileApps.UserInterface
{
    /// <summary>
    /// ProjectConfiguratorPlatform.
    /// </summary>
    public sealed class ProjectConfiguratorPlatform : ContainerConfigurator
    {
        public ProjectConfiguratorPlatform()
        {
        }

        /// <summary>
        /// Configures the container with the given container registration with this specific configuration.
        /// </summary>
        /// <param name="containerRegistration">Container registration.</param>
        public override void Configure(IContainerRegistration containerRegistration)
        {
            containerRegistration.RegisterSingleton<IActiveProgramService, ActiveProgramService>();
            // The two closed generic forms are separate registrations, so toggle selection and
            // streaming selection each get their own singleton view model.
            containerRegistration.RegisterSingleton<IProgramSelectionViewModel<IToggleProgramDescriptor>, ProgramSelectionViewModel<IToggleProgramDescriptor>>();
            containerRegistration.RegisterSingleton<IProgramSelectionViewModel<IStreamingProgramDescriptor>, ProgramSelectionViewModel<IStreamingProgramDescriptor>>();

            containerRegistration.RegisterSingleton<IProgramViewModelFactory, ProgramViewModelFactory>();

            // LanguageService picks and applies the startup language in its constructor, so this
            // happens once per singleton instance, through the ITranslationManager registered
            // below.
            containerRegistration.RegisterSingleton<ILanguageService, LanguageService>();

            containerRegistration.RegisterSingleton<ITranslationManager, TranslationManager>();
            containerRegistration.RegisterSingleton<ITranslationProviderControlFactory, TranslationProviderControlFactory>();
        }
    }
}
