/*
 * Base for view models that wrap one program descriptor and produce its display name in the
 * current language. It stores the descriptor, translation manager and fitting summary service, and
 * leaves GetTranslatedProgramName to each subclass.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews
{
    public abstract class ProgramViewModelBase<TProgramDescriptor> : ViewModelBase
        where TProgramDescriptor : class, Model.ProgramManagement.IProgramDescriptor
    {
        private readonly TProgramDescriptor _programDescriptor;
        private readonly ITranslationManager _translationManager;

        private readonly IFittingSummaryService _fittingSummaryService;

        protected ProgramViewModelBase(TProgramDescriptor programDescriptor, IFittingSummaryService fittingSummaryService, ITranslationManager translationManager)
        {
            _programDescriptor = Guard.ArgumentNotNull(programDescriptor, "programDescriptor");
            _fittingSummaryService = Guard.ArgumentNotNull(fittingSummaryService, "fittingSummaryService");
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
        }

        public TProgramDescriptor ProgramDescriptor
        {
            get
            {
                return _programDescriptor;
            }
        }

        public ITranslationManager TranslationManager
        {
            get
            {
                return _translationManager;
            }
        }

        /// <summary>
        /// Subclasses combine ProgramDescriptor, TranslationManager and FittingSummarySettings to
        /// build the name.
        /// </summary>
        public abstract string GetTranslatedProgramName();

        /// <summary>
        /// Read from the service on every access instead of cached at construction, so a name
        /// computed later uses the settings current at that time.
        /// </summary>
        protected IFittingSummarySettings FittingSummarySettings
        {
            get
            {
                return _fittingSummaryService.Settings;
            }
        }
    }
}
