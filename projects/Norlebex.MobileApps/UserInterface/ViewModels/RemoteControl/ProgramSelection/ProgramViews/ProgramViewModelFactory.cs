/*
 * Builds toggle and streaming program view models, giving each the translation manager and fitting
 * summary service this factory was constructed with, so callers supply only the program
 * descriptor.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.ModelServices.Services;


namespace Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews
{
    public class ProgramViewModelFactory : IProgramViewModelFactory
    {
        private readonly ITranslationManager _translationManager;         
        private readonly IFittingSummaryService _fittingSummaryService;

        public ProgramViewModelFactory(ITranslationManager translationManager, IFittingSummaryService fittingSummaryService)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _fittingSummaryService = Guard.ArgumentNotNull(fittingSummaryService, "fittingSummaryService");
        }

        /// <summary>
        /// The same instance is passed to every view model this factory creates.
        /// </summary>
        public ITranslationManager TranslationManager
        {
            get
            {
                return _translationManager;
            }
        }

        public ToggleProgramViewModel CreateToggleProgramViewModel(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            // Checked here before construction; ProgramViewModelBase checks it again under the
            // name programDescriptor.
            Guard.ArgumentNotNull(toggleProgramDescriptor, "toggleProgramDescriptor");

            return new ToggleProgramViewModel(toggleProgramDescriptor, _fittingSummaryService, _translationManager);
        }

        /// <summary>
        /// Mirrors CreateToggleProgramViewModel for streaming descriptors; all created view models
        /// share one fitting summary service, so its current settings reach each of them.
        /// </summary>
        public StreamingProgramViewModel CreateStreamingProgramViewModel(IStreamingProgramDescriptor streamingProgramDescriptor)
        {
            Guard.ArgumentNotNull(streamingProgramDescriptor, "streamingProgramDescriptor");

            return new StreamingProgramViewModel(streamingProgramDescriptor, _fittingSummaryService, _translationManager);
        }
    }
}
