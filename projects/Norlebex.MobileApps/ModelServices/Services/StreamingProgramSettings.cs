/*
 * Holds the validity flag, the active streaming program and its active and paused flags as
 * observable state, next to the list of available programs given at construction. Callers push a
 * whole snapshot through Update, which stores each value in turn and reports whether any step
 * reported a change.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class StreamingProgramSettings : ValidatableSettingsBase, IStreamingProgramSettings
    {
        private readonly IReadOnlyObservableCollection<IStreamingProgramDescriptor> _availablePrograms;
        private IStreamingProgramDescriptor _activeProgram;
        private bool _hasActiveProgram;
        private bool _hasPausedProgram;
        /// <summary>
        /// Stored rather than computed on read, and written only by Update, so it gets its own
        /// change notification like the other flags.
        /// </summary>
        private bool _hasActiveOrPausedProgram;

        public StreamingProgramSettings(IReadOnlyObservableCollection<IStreamingProgram> availableStreamingPrograms)
        {
            _availablePrograms = Guard.ArgumentNotNull(availableStreamingPrograms, "availableStreamingPrograms");
        }

        public IReadOnlyObservableCollection<IStreamingProgramDescriptor> AvailablePrograms { get { return _availablePrograms; } }
        public IStreamingProgramDescriptor ActiveProgram { get { return _activeProgram; } }
        public bool HasActiveProgram { get { return _hasActiveProgram; } }
        public bool HasPausedProgram { get { return _hasPausedProgram; } }
        public bool HasActiveOrPausedProgram { get { return _hasActiveOrPausedProgram; } }

        public bool Update(bool isValid, IStreamingProgramDescriptor activeProgram, bool hasActiveProgram, bool hasPausedProgram)
        {
            // The non-short-circuit |= lets every step run even after an earlier one returned
            // true, and the result is true if any of them did.
            var result = false;
            result |= UpdateIsValid(isValid);
            result |= this.ChangeAndNotify(ref _activeProgram, activeProgram, "ActiveProgram");
            result |= this.ChangeAndNotify(ref _hasActiveProgram, hasActiveProgram, "HasActiveProgram");
            result |= this.ChangeAndNotify(ref _hasPausedProgram, hasPausedProgram, "HasPausedProgram");
            // Derived from the arguments, not the fields: no active program but a paused one gives
            // true, and neither gives false.
            result |= this.ChangeAndNotify(ref _hasActiveOrPausedProgram, hasActiveProgram || hasPausedProgram, "HasActiveOrPausedProgram");

            return result;
        }
    }
}
