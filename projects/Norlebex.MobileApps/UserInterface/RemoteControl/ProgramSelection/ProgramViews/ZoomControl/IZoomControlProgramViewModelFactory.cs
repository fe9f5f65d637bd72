/*
 * Contract for deciding whether a toggle program descriptor supports zoom control and for building
 * the matching view model, with a translation manager shared for localized text.
 */
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews.ZoomControl
{
    public interface IZoomControlProgramViewModelFactory
    {
        ITranslationManager TranslationManager { get; }

        bool IsZoomControlSupported(IToggleProgramDescriptor toggleProgramDescriptor);

        ZoomControlProgramViewModel CreateZoomControlProgramViewModel(IToggleProgramDescriptor toggleProgramDescriptor);
    }
}
