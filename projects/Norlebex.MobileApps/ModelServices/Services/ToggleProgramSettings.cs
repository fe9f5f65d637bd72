/*
 * Holds the validity flag and the active toggle program with its flag as observable state, next to
 * the list of available programs given at construction. Update takes a whole snapshot at once and
 * returns true if any of its steps reported a change.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class ToggleProgramSettings : ValidatableSettingsBase, IToggleProgramSettings
    {
        private readonly IReadOnlyObservableCollection<IToggleProgramDescriptor> _availablePrograms;
        private IToggleProgramDescriptor _activeProgram;
        private bool _hasActiveProgram;

        public ToggleProgramSettings(IReadOnlyObservableCollection<IToggleProgram> availableTogglePrograms)
        {
            _availablePrograms = Guard.ArgumentNotNull(availableTogglePrograms, "availableTogglePrograms");
        }

        public IReadOnlyObservableCollection<IToggleProgramDescriptor> AvailablePrograms { get { return _availablePrograms; } }
        public IToggleProgramDescriptor ActiveProgram { get { return _activeProgram; } }
        public bool HasActiveProgram { get { return _hasActiveProgram; } }

        public bool Update(bool isValid, IToggleProgramDescriptor activeProgram, bool hasActiveProgram)
        {
            var result = false;
            // Every step runs because |= does not short-circuit. The has-active flag is set before
            // the active program itself, the reverse of the streaming settings order.
            result |= UpdateIsValid(isValid);
            result |= this.ChangeAndNotify(ref _hasActiveProgram, hasActiveProgram, "HasActiveProgram");
            result |= this.ChangeAndNotify(ref _activeProgram, activeProgram, "ActiveProgram");

            return result;
        }
    }
}
