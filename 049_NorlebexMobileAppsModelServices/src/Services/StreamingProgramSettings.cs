/*
 * Holds a snapshot of streaming-program state: the list of available programs given at
 * construction, which program is active, and whether one is active, paused, or either. That state
 * changes only through Update. Update stores new values through the base class helpers
 * UpdateIsValid and ChangeAndNotify and reports whether anything differed, so the caller can
 * decide whether to raise its own change event.
 */
namespace Norlebex.MobileApps.ModelServices.Services
{
    using Core;
    using Core.Audiological.Presentation.Services;
    using Core.Collections;
    using Model.ProgramManagement.Streaming;
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    public sealed class StreamingProgramSettings : ValidatableSettingsBase, IStreamingProgramSettings
    {
        /// <summary>
        /// Set only in the constructor; Update never replaces it.
        /// </summary>
        private readonly IReadOnlyObservableCollection<IStreamingProgramDescriptor> _availablePrograms;
        private IStreamingProgramDescriptor _activeProgram;
        private bool _hasActiveProgram;
        private bool _hasPausedProgram;
        /// <summary>
        /// Never set on its own: Update derives it from its hasActiveProgram and hasPausedProgram
        /// arguments.
        /// </summary>
        private bool _hasActiveOrPausedProgram;

        public StreamingProgramSettings(IReadOnlyObservableCollection<IStreamingProgram> availableStreamingPrograms)
        {
            _availablePrograms = Guard.ArgumentNotNull(availableStreamingPrograms, "availableStreamingPrograms");
        }

        public IReadOnlyObservableCollection<IStreamingProgramDescriptor> AvailablePrograms
        {
            get
            {
                return _availablePrograms;
            }
        }

        public IStreamingProgramDescriptor ActiveProgram
        {
            get
            {
                return _activeProgram;
            }
        }

        public bool HasActiveProgram
        {
            get
            {
                return _hasActiveProgram;
            }
        }

        public bool HasPausedProgram
        {
            get
            {
                return _hasPausedProgram;
            }
        }

        public bool HasActiveOrPausedProgram
        {
            get
            {
                return _hasActiveOrPausedProgram;
            }
        }

        public bool Update(bool isValid, IStreamingProgramDescriptor activeProgram, bool hasActiveProgram, bool hasPausedProgram)
        {
            // Each step uses |= rather than ||, so every helper runs and stores its value even
            // after an earlier one has reported a change. The result is true if at least one of
            // the five reported a change.
            var hasChanged = false;

            hasChanged |= UpdateIsValid(isValid);
            hasChanged |= ChangeAndNotify(ref _activeProgram, activeProgram, "ActiveProgram");
            hasChanged |= ChangeAndNotify(ref _hasActiveProgram, hasActiveProgram, "HasActiveProgram");
            hasChanged |= ChangeAndNotify(ref _hasPausedProgram, hasPausedProgram, "HasPausedProgram");
            // Computed from the arguments, not the stored fields. For example, active false and
            // paused true gives true, while both false gives false.
            hasChanged |= ChangeAndNotify(ref _hasActiveOrPausedProgram, (hasActiveProgram || hasPausedProgram), "HasActiveOrPausedProgram");
            return hasChanged;
        }
    }
}
