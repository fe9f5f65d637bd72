/*
 * Wraps a toggle program descriptor and supplies its translated name through ProgramViewModelBase;
 * unlike its streaming counterpart the class is not sealed.
 */
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews
{
    public class ToggleProgramViewModel : ProgramViewModelBase<IToggleProgramDescriptor>
    {
        public ToggleProgramViewModel(IToggleProgramDescriptor programDescriptor, IFittingSummaryService fittingSummaryService, ITranslationManager translationManager)
            : base(programDescriptor, fittingSummaryService, translationManager)
        {
        }

        public override string GetTranslatedProgramName()
        {
            // FittingSummarySettings is read at call time, so the name reflects the current
            // language and flag without rebuilding the view model.
            return ProgramDescriptor.TranslatedProgramName(TranslationManager, FittingSummarySettings.PrivateLabelSideAgnostic);
        }
    }
}
