using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;

namespace Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews
{
    /// <summary>
    /// Builds view models for toggle and streaming programs from their descriptors, one method per
    /// program kind, each returning a new view model.
    /// </summary>
    public interface IProgramViewModelFactory
    {
        /// <summary>
        /// Translation manager exposed for the view models this factory creates.
        /// </summary>
        ITranslationManager TranslationManager { get; }

        /// <summary>
        /// Creates a view model for a program of type toggle.
        /// </summary>
        /// <param name="toggleProgramDescriptor">The program descriptor.</param>
        /// <returns>The new view model.</returns>
        ToggleProgramViewModel CreateToggleProgramViewModel(IToggleProgramDescriptor toggleProgramDescriptor);

        /// <summary>
        /// Creates a view model for a program of type streaming.
        /// </summary>
        /// <param name="streamingProgramDescriptor">The program descriptor.</param>
        /// <returns>The new view model.</returns>
        StreamingProgramViewModel CreateStreamingProgramViewModel(IStreamingProgramDescriptor streamingProgramDescriptor);
    }
}
