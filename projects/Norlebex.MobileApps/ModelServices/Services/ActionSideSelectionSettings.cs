using System.Collections.Generic;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Action sides selection settings (actions sides availables and selected and isValid) implementation
    /// </summary>
    public sealed class ActionSideSelectionSettings : ValidatableSettingsBase, IActionSideSelectionSettings
    {
        /// <summary>
        /// Stays null until the first Update, so callers reading this before then get null, not an
        /// empty sequence.
        /// </summary>
        private IEnumerable<ActionSide> _availableActionSides;
        private Sides _selectedSides;

        /// <summary>
        /// Create an instance of the action side selection settings
        /// Default: isValid = false;
        /// </summary>
        public ActionSideSelectionSettings()
        {
        }

        /// <summary>
        /// Gets a list of sides on which the user can select the currently available audio items for playing on.
        /// </summary>
        public IEnumerable<ActionSide> AvailableActionSides
        {
            get
            {
                return _availableActionSides;
            }
        }

        /// <summary>
        /// Gets the sides on which the currently available audio items are played on.
        /// </summary>
        public Sides SelectedSides
        {
            get
            {
                return _selectedSides;
            }
        }

        /// <summary>
        /// Update the actions sides
        /// </summary>
        /// <param name="isValid">true if valid</param>
        /// <param name="availableActionSides">available actions sides</param>
        /// <param name="selectedSides">selected sides</param>
        /// <returns>True if the settings were updated</returns>
        public bool Update(bool isValid, IEnumerable<ActionSide> availableActionSides, Sides selectedSides)
        {
            // The non-short-circuit |= makes every field get updated and notified even after an
            // earlier one already reported a change.
            var isUpdated = false;

            isUpdated |= UpdateIsValid(isValid);
            // The comparison is on the sequence reference, so a new list with the same items still
            // counts as a change.
            isUpdated |= ChangeAndNotify(ref _availableActionSides, availableActionSides, "AvailableActionSides");
            isUpdated |= ChangeAndNotify(ref _selectedSides, selectedSides, "SelectedSides");

            return isUpdated;
        }

        /// <summary>
        /// Update the actions sides
        /// </summary>
        /// <param name="selectedSides">selected sides</param>
        /// <returns>True if the settings were updated</returns>
        public bool UpdateSelectedSides(Sides selectedSides)
        {
            // Leaves validity and available sides as they are; the caller is expected to pass
            // sides that are allowed.
            return ChangeAndNotify(ref _selectedSides, selectedSides, "SelectedSides");
        }

        /// <summary>
        /// Set the object to invalid
        /// </summary>
        /// <returns>true if the IsValid setting has changed</returns>
        public bool SetInvalid()
        {
            // Returns false when the settings were already invalid, so callers notify only on a
            // real change.
            return UpdateIsValid(false);
        }
    }
}
