using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.ModelServices.Services;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews.ZoomControl
{
    /// <summary>
    /// Factory to create the view models related with the zoom control programs.
    /// </summary>
    public class ZoomControlProgramViewModelFactory : IZoomControlProgramViewModelFactory
    {
        /// <summary>
        /// The zoom control service that provides the required functionalities.
        /// </summary>
        private readonly IZoomControlService _zoomControlService;

        /// <summary>
        /// Each dependency is held only to be handed to every view model this factory creates, so
        /// all created view models share the same service instances.
        /// </summary>
        private readonly Utility.IViewFactory _viewFactory;

        private readonly Services.IDialogService _dialogService;

        private readonly IFittingSummaryService _fittingSummaryService;

        /// <summary>
        /// Defines the ITranslationManager instance to get translations
        /// </summary>
        private readonly ITranslationManager _translationManager;

        public ZoomControlProgramViewModelFactory(IZoomControlService zoomControlService, Utility.IViewFactory viewFactory, Services.IDialogService dialogService, IFittingSummaryService fittingSummaryService, ITranslationManager translationManager)
        {
            _zoomControlService = Guard.ArgumentNotNull(zoomControlService, "zoomControlService");
            _viewFactory = Guard.ArgumentNotNull(viewFactory, "viewFactory");
            _dialogService = Guard.ArgumentNotNull(dialogService, "dialogService");
            _fittingSummaryService = Guard.ArgumentNotNull(fittingSummaryService, "fittingSummaryService");
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
        }

        /// <summary>
        /// Defines the TranslationManager instance to get translations
        /// </summary>
        public ITranslationManager TranslationManager
        {
            get
            {
                return _translationManager;
            }
        }

        /// <summary>
        /// Checks if the toggle program descriptor is part of the supported zoom control program list.
        /// </summary>
        /// <param name="toggleProgramDescriptor">The toggle program descriptor to check.</param>
        /// <returns>True if the given toggle program descriptor is supported, otherwise false.</returns>
        public bool IsZoomControlSupported(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            // Membership uses the descriptor's equality through Contains, so the settings list
            // must hold equal descriptor instances; a null descriptor is not guarded here and
            // simply yields false unless the list contains null.
            return _zoomControlService.Settings.ZoomControlPrograms.Contains(toggleProgramDescriptor);
        }

        /// <summary>
        /// Creates a view model for zoom control programs.
        /// </summary>
        /// <param name="toggleProgramDescriptor">A toggle program.</param>
        /// <returns><see cref="ZoomControlProgramViewModel"/></returns>
        public ZoomControlProgramViewModel CreateZoomControlProgramViewModel(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            // Only the descriptor is checked per call; the services were already checked once in
            // the constructor.
            Guard.ArgumentNotNull(toggleProgramDescriptor, "toggleProgramDescriptor");
            // A new view model is created on every call; the factory keeps no cache.
            return new ZoomControlProgramViewModel(toggleProgramDescriptor, _zoomControlService, _viewFactory, _dialogService, _fittingSummaryService, _translationManager);
        }
    }
}
