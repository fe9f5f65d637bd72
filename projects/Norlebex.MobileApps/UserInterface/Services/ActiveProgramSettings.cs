/*
 * Holds the active program name and icon together with a validity flag, and reports through Update
 * whether any of them changed.
 */
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.UserInterface.Controls;

namespace Norlebex.MobileApps.UserInterface.Services
{
    public sealed class ActiveProgramSettings : ValidatableSettingsBase, IActiveProgramSettings
    {
        private string _activeProgramName;
        private IImageStateGroup _activeProgramIcon;

        public string ActiveProgramName
        {
            get { return _activeProgramName; }
        }

        public IImageStateGroup ActiveProgramIcon
        {
            get { return _activeProgramIcon; }
        }

        public bool Update(bool isValid, string activeProgramName, IImageStateGroup activeProgramIcon)
        {
            var haveSettingsBeenUpdated = false;

            // Compound |= evaluates every right-hand call even after an earlier one returned true,
            // so validity, name and icon are all updated in one pass; the result is true if at
            // least one of them changed.
            haveSettingsBeenUpdated |= UpdateIsValid(isValid);

            haveSettingsBeenUpdated |= ChangeAndNotify(ref _activeProgramName, activeProgramName, "ActiveProgramName");
            haveSettingsBeenUpdated |= ChangeAndNotify(ref _activeProgramIcon, activeProgramIcon, "ActiveProgramIcon");

            return haveSettingsBeenUpdated;
        }
    }
}
