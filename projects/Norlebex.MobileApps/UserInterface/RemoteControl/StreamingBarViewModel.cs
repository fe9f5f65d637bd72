/*
 * Backs the streaming bar by exposing the pause, resume and volume commands and the settings of
 * the streaming services, plus the translation manager. Every member forwards to an injected
 * service, so behaviour such as whether a command can run lives in those services.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.RemoteControl
{
    public sealed class StreamingBarViewModel : ViewModelBase
    {
        private readonly IStreamingProgramSelectionService _streamingProgramSelectionService;
        private readonly IStreamingProgramVolumeService _streamingProgramVolumeService;
        private readonly ITranslationManager _translationManager;

        /// <summary>
        /// Selection and volume come from two separate services, and each must be supplied; a null
        /// argument is rejected by the guard.
        /// </summary>
        public StreamingBarViewModel(IStreamingProgramSelectionService streamingProgramSelectionService, IStreamingProgramVolumeService streamingProgramVolumeService, ITranslationManager translationManager)
        {
            _streamingProgramSelectionService = Guard.ArgumentNotNull(streamingProgramSelectionService, "streamingProgramSelectionService");
            _streamingProgramVolumeService = Guard.ArgumentNotNull(streamingProgramVolumeService, "streamingProgramVolumeService");
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
        }

        public ITranslationManager TranslationManager
        {
            get
            {
                return _translationManager;
            }
        }

        public IStreamingProgramSettings StreamingProgramSettings
        {
            get
            {
                return _streamingProgramSelectionService.Settings;
            }
        }

        /// <summary>
        /// Fetched from the selection service on each get, so the view binds to whatever command
        /// instance that service currently holds.
        /// </summary>
        public ICommand PauseStreamingProgramCommand
        {
            get
            {
                return _streamingProgramSelectionService.PauseStreamingProgramCommand;
            }
        }

        /// <summary>
        /// Paired with the pause command above; both come from the same selection service.
        /// </summary>
        public ICommand ResumeStreamingProgramCommand
        {
            get
            {
                return _streamingProgramSelectionService.ResumeStreamingProgramCommand;
            }
        }

        /// <summary>
        /// Volume commands come from the volume service, not the selection service that supplies
        /// pause and resume.
        /// </summary>
        public ICommand AdjustVolumeUpCommand
        {
            get { return _streamingProgramVolumeService.AdjustVolumeUpCommand; }
        }

        public ICommand AdjustVolumeDownCommand
        {
            get { return _streamingProgramVolumeService.AdjustVolumeDownCommand; }
        }
    }
}
