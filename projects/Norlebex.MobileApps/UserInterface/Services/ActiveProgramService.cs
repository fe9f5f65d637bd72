/*
 * Combines the toggle and streaming program settings into one active program name and icon for
 * display. The constructor keeps only the settings objects of the injected services, subscribes to
 * the toggle and streaming SettingsUpdated events and to language changes, then computes the first
 * values. Each of those events reruns UpdateSettings. UpdateSettings asks GetActiveProgramName and
 * GetActiveProgramIcon for fresh values; both prefer a valid toggle program with an active program
 * over a streaming one. SettingsUpdated is raised only when the stored values actually changed.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramIcons;

namespace Norlebex.MobileApps.UserInterface.Services
{
    public sealed class ActiveProgramService : IActiveProgramService
    {
        /// <summary>
        /// Owned by this service and exposed through Settings; only UpdateSettings writes to it, so
        /// its property changes and SettingsUpdated come from the same update.
        /// </summary>
        private readonly ActiveProgramSettings _settings = new ActiveProgramSettings();

        private readonly IToggleProgramSettings _toggleProgramSettings;
        private readonly IStreamingProgramSettings _streamingProgramSettings;
        private readonly IFittingSummarySettings _fittingSummarySettings;
        private readonly IProgramIconSelector _programIconSelector;
        private readonly ITranslationManager _translationManager;

        private const string DefaultActiveProgramName = "";

        public ActiveProgramService(IToggleProgramSelectionService toggleProgramSelectionService, IStreamingProgramSelectionService streamingProgramSelectionService, IFittingSummaryService fittingSummaryService, ITranslationManager translationManager, IProgramIconSelector programIconSelector)
        {
            _translationManager = translationManager;

            // Only the Settings objects are kept; the services themselves are used just long
            // enough to subscribe to their events below.
            _toggleProgramSettings = Guard.ArgumentNotNull(toggleProgramSelectionService, "toggleProgramSelectionService").Settings;
            _streamingProgramSettings = Guard.ArgumentNotNull(streamingProgramSelectionService, "streamingProgramSelectionService").Settings;
            _fittingSummarySettings = Guard.ArgumentNotNull(fittingSummaryService, "fittingSummaryService").Settings;
            _programIconSelector = Guard.ArgumentNotNull(programIconSelector, "programIconSelector");

            toggleProgramSelectionService.SettingsUpdated += OnProgramSettingsUpdated;
            streamingProgramSelectionService.SettingsUpdated += OnProgramSettingsUpdated;
            translationManager.LanguageChanged += OnLanguageChanged;

            // Runs after every field is assigned because it reads all of them; without it Settings
            // would hold no name or icon until the first event fires.
            UpdateSettings();
        }

        public IActiveProgramSettings Settings
        {
            get { return _settings; }
        }

        public event EventHandler SettingsUpdated;

        private void OnProgramSettingsUpdated(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void OnLanguageChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void UpdateSettings()
        {
            var activeProgramName = GetActiveProgramName();
            var activeProgramIcon = GetActiveProgramIcon();

            // isValid is always passed as true. Update returns true when validity, name or icon
            // changed, so an event that brings nothing new raises no SettingsUpdated.
            if (_settings.Update(true, activeProgramName, activeProgramIcon))
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        private string GetActiveProgramName()
        {
            var activeProgramName = string.Empty;
            // Toggle takes precedence: the streaming name is looked up only when no valid toggle
            // program is active. With neither, the result stays string.Empty.
            if (!TryGetActiveToggleProgramName(ref activeProgramName)) 
            {
                TryGetActiveStreamingProgramName(ref activeProgramName);
            }

            return activeProgramName;
        }

        private bool TryGetActiveToggleProgramName(ref string activeProgramName)
        {
            if (_toggleProgramSettings.IsValid && _toggleProgramSettings.HasActiveProgram)
            {
                // The name depends on the current language and on the fitting summary's
                // PrivateLabelSideAgnostic flag, which is why a language change also reruns
                // UpdateSettings.
                activeProgramName = _toggleProgramSettings.ActiveProgram.TranslatedProgramName(_translationManager, _fittingSummarySettings.PrivateLabelSideAgnostic);
                return true;
            }

            return false;
        }

        private bool TryGetActiveStreamingProgramName(ref string activeProgramName)
        {
            if (_streamingProgramSettings.IsValid && _streamingProgramSettings.HasActiveProgram)
            {
                activeProgramName = _streamingProgramSettings.ActiveProgram.TranslatedProgramName(_translationManager, _fittingSummarySettings.PrivateLabelSideAgnostic);
                return true;
            }

            return false;
        }

        private IImageStateGroup GetActiveProgramIcon()
        {
            // Starting from the default icon means a value is returned even when neither source
            // has an active program; the branch order matches GetActiveProgramName, so name and
            // icon come from the same source.
            var activeProgramIcon = _programIconSelector.GetDefaultIcon();

            if (_toggleProgramSettings.IsValid && _toggleProgramSettings.HasActiveProgram)
            {
                activeProgramIcon = _programIconSelector.GetIcon(_toggleProgramSettings.ActiveProgram.IconId);
            }
            else if (_streamingProgramSettings.IsValid && _streamingProgramSettings.HasActiveProgram)
            {
                // Streaming programs are looked up by their StreamType, whereas toggle programs
                // use their IconId.
                activeProgramIcon = _programIconSelector.GetIcon(_streamingProgramSettings.ActiveProgram.StreamType);
            }

            return activeProgramIcon;
        }
    }
}
