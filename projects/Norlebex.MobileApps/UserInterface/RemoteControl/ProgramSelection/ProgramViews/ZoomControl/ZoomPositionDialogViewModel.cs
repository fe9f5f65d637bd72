using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews.ZoomControl
{
    /// <summary>
    /// The view model for the zoom position dialog. ZoomPosition is required to set the zoom position and the fitting summary is used for 
    /// translation purpose.
    /// </summary>
    public sealed class ZoomPositionDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// The zoom control service that is required to set the zoom position.
        /// </summary>
        private readonly IZoomControlService _zoomControlService;

        /// <summary>
        /// The fitting summary used to retrieve necessary translations.
        /// </summary>
        private readonly IFittingSummaryService _fittingSummaryService;

        /// <summary>
        /// The translation manager used to retrieve translations within this viewmodel.
        /// </summary>
        private readonly ITranslationManager _translationManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews.ZoomControl.ZoomPositionDialogViewModel"/> class.
        /// <param>
        /// <name param="zoomControlService">The zoom control service that is required to set the zoom position.</name>
        /// </param>
        /// 
        /// <param>
        /// <name param="fittingSummaryService">The fitting summary used to retrieve necessary translations.</name>
        /// </param>
        /// 
        /// <param>
        /// <name param="translationManager">The translation manager used to retrieve translations within this viewmodel.</name>
        /// </param>
        /// </summary>
        public ZoomPositionDialogViewModel(IZoomControlService zoomControlService, IFittingSummaryService fittingSummaryService, ITranslationManager translationManager)
        {
            // Null dependencies are rejected up front so the property getters below can
            // dereference them without checks.
            _zoomControlService = Guard.ArgumentNotNull(zoomControlService, "zoomControlService");
            _fittingSummaryService = Guard.ArgumentNotNull(fittingSummaryService, "fittingSummaryService");
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
        }

        /// <summary>
        /// Accesors to the translation manager instance
        /// </summary>
        public ITranslationManager TranslationManager
        {
            get
            {
                return _translationManager;
            }
        }

        /// <summary>
        /// Returns the fitting summary settings.
        /// <returns>The fitting summary settings.</returns>
        /// </summary>
        public IFittingSummarySettings FittingSummarySettings
        {
            get
            {
                // Reads the service's settings on every access instead of caching, so bindings see
                // whatever settings object the service currently holds.
                return _fittingSummaryService.Settings;
            }
        }

        /// <summary>
        /// Returns the zoom control settings.
        /// <returns>The zoom control settings.</returns>
        /// </summary>
        public IZoomControlSettings ZoomControlSettings
        {
            get
            {
                return _zoomControlService.Settings;
            }
        }

        /// <summary>
        /// The command to set a zoom position.
        /// </summary>
        public ICommand<ZoomPosition> SetZoomPositionCommand
        {
            get
            {
                // The service owns the command, so its enabled state and execution behaviour come
                // entirely from the service and not from this dialog.
                return _zoomControlService.SetZoomPositionCommand;
            }
        }
    }
}
