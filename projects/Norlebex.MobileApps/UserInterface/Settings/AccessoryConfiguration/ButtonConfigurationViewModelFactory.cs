/*
 * Builds the two button-option view models for accessory configuration, giving each one the
 * configuration service and translation manager held by this factory together with the caller's
 * button array.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.ProductCatalog.Streamer;

namespace Norlebex.MobileApps.UserInterface.Settings.AccessoryConfiguration
{
    public sealed class ButtonConfigurationViewModelFactory : IButtonConfigurationViewModelFactory
    {
        readonly IStreamerConfigurationService _service;
        readonly ITranslationManager _translationManager;

        public ButtonConfigurationViewModelFactory(IStreamerConfigurationService service, ITranslationManager translationManager)
        {
            _service = Guard.ArgumentNotNull(service, nameof(service));
            _translationManager = Guard.ArgumentNotNull(translationManager, nameof(translationManager));
        }

        /// <summary>
        /// Each call returns a new instance. The buttons array reference is handed straight to the
        /// view model, so the caller decides which buttons it covers.
        /// </summary>
        public DialingOptionsViewModel CreateDialingOptionsViewModel(StreamerButton[] buttons)
        {
            var viewModel = new DialingOptionsViewModel(_service, _translationManager, buttons);
            return viewModel;
        }

        /// <summary>
        /// Follows the same pattern as the dialing variant, but builds the during-call options view
        /// model.
        /// </summary>
        public DuringCallOptionsViewModel CreateDuringCallOptionsViewModel(StreamerButton[] buttons)
        {
            var viewModel = new DuringCallOptionsViewModel(_service, _translationManager, buttons);
            return viewModel;
        }
    }
}
