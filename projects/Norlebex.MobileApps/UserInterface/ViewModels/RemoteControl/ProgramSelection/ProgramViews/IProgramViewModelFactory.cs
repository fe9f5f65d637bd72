/*
 * Declares a factory that builds a ToggleProgramViewModel from a toggle descriptor and a
 * StreamingProgramViewModel from a streaming descriptor, and exposes a translation manager.
 */
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;

namespace Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews
{
    public interface IProgramViewModelFactory
    {
        ITranslationManager TranslationManager { get; }

        ToggleProgramViewModel CreateToggleProgramViewModel(IToggleProgramDescriptor toggleProgramDescriptor);
        StreamingProgramViewModel CreateStreamingProgramViewModel(IStreamingProgramDescriptor streamingProgramDescriptor);
    }
}
