/*
 * Wraps a streaming program descriptor and supplies its translated name through
 * ProgramViewModelBase.
 */
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews
{
    public sealed class StreamingProgramViewModel : ProgramViewModelBase<IStreamingProgramDescriptor>
    {
        public StreamingProgramViewModel(IStreamingProgramDescriptor programDescriptor, IFittingSummaryService fittingSummaryService, ITranslationManager translationManager)
            : base(programDescriptor, fittingSummaryService, translationManager)
        {
        }

        public override string GetTranslatedProgramName()
        {
            // Uses the same call and PrivateLabelSideAgnostic flag as ActiveProgramService, so a
            // streaming program's name here matches the one shown as active.
            return ProgramDescriptor.TranslatedProgramName(TranslationManager, FittingSummarySettings.PrivateLabelSideAgnostic);
        }
    }
}
