/*
 * Holds the toggle-program snapshot that ToggleProgramSelectionService reads: the
 * available-program list given at construction, the active program, and whether one is active.
 * Only Update changes the last two, using the base class helpers, and it returns whether anything
 * differed.
 */
namespace Norlebex.MobileApps.ModelServices.Services
{
    using Core;
    using Core.Audiological.Presentation.Services;
    using Core.Collections;
    using Model.ProgramManagement.Toggle;
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    public sealed class ToggleProgramSettings : ValidatableSettingsBase, IToggleProgramSettings
    {
        /// <summary>
        /// Set only in the constructor; Update never replaces it.
        /// </summary>
        private readonly IReadOnlyObservableCollection<IToggleProgramDescriptor> _availablePrograms;
        private IToggleProgramDescriptor _activeProgram;
        private bool _hasActiveProgram;

        public ToggleProgramSettings(IReadOnlyObservableCollection<IToggleProgram> availableTogglePrograms)
        {
            _availablePrograms = Guard.ArgumentNotNull(availableTogglePrograms, "availableTogglePrograms");
        }

        public IReadOnlyObservableCollection<IToggleProgramDescriptor> AvailablePrograms
        {
            get
            {
                return _availablePrograms;
            }
        }

        public IToggleProgramDescriptor ActiveProgram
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

        public bool Update(bool isValid, IToggleProgramDescriptor activeProgram, bool hasActiveProgram)
        {
            // Using |= keeps every helper running even after a change is found. Here
            // HasActiveProgram is stored before ActiveProgram, the reverse of the order in the
            // streaming settings class.
            var hasChanged = false;
            hasChanged |= UpdateIsValid(isValid);
            hasChanged |= ChangeAndNotify(ref _hasActiveProgram, hasActiveProgram, "HasActiveProgram");
            hasChanged |= ChangeAndNotify(ref _activeProgram, activeProgram, "ActiveProgram");
            return hasChanged;
        }
    }
}
