/*
 * Serves the remote-control master screen by passing through settings from the connection and
 * streaming-program services, the translation manager and the advanced-mode flag read from
 * storage. The view model holds no state of its own beyond the injected services.
 */
using Norlebex.MobileApps.AppService;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.RemoteControl
{
    public sealed class RemoteControlMasterViewModel : ViewModelBase
    {
        private readonly IConnectionService _connectionService;
        private readonly IStorage _storage;
        private readonly IStreamingProgramSelectionService _streamingProgramSelectionService;
        private readonly ITranslationManager _translationManager;

        /// <summary>
        /// Every dependency is required; a null argument is rejected by the guard before the object
        /// can be used.
        /// </summary>
        public RemoteControlMasterViewModel(IConnectionService connectionService, IStorage storage, IStreamingProgramSelectionService streamingProgramSelectionService,  ITranslationManager translationManager)
        {
            _connectionService = Guard.ArgumentNotNull(connectionService, "connectionService");
            _storage = Guard.ArgumentNotNull(storage, "storage");
            _streamingProgramSelectionService = Guard.ArgumentNotNull(streamingProgramSelectionService, "streamingProgramSelectionService");
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
        }

        public IConnectionSettings ConnectionSettings
        {
            get
            {
                return _connectionService.Settings;
            }
        }

        /// <summary>
        /// Reads storage on every get and caches nothing, so a change saved elsewhere shows on the
        /// next read; no change notification is raised for it here.
        /// </summary>
        public bool IsAdvancedModeSelected
        {
            get
            {
                return _storage.RetrieveIsAdvancedMode();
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
        /// Returns the selection service's current settings object on each read rather than a copy
        /// taken at construction.
        /// </summary>
        public IStreamingProgramSettings StreamingProgramSettings
        {
            get
            {
                return _streamingProgramSelectionService.Settings;
            }
        }
    }
}
