using System.Collections.Generic;
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Default implementation of the <see cref="IActionSideSelectionSettings"/>
    /// </summary>
    public sealed class ActionSideSelectionSettings : ValidatableSettingsBase, IActionSideSelectionSettings
    {
        // private attributes
        private IEnumerable<ActionSide> _availableActionSides;
        private Sides _selectedSides;

        #region Implementation of IActionSideSelectionSettings

        /// <inheritdoc />
        public IEnumerable<ActionSide> AvailableActionSides
        {
            get { return _availableActionSides; }
        }

        /// <inheritdoc />
        public Sides SelectedSides
        {
            get { return _selectedSides; }
        }

        /// <summary>
        /// Updates action side selection settings.
        /// </summary>
        /// <param name="isValid">Determines, whether settings are valid.</param>
        /// <param name="availableActionSides">Determines the available actions sides.</param>
        /// <param name="selectedSides">Determines the currently selected sides.</param>
        /// <returns>Boolean value indicating whether any setting changed. False otherwise.</returns>
        public bool Update(bool isValid, IEnumerable<ActionSide> availableActionSides, Sides selectedSides)
        {
            bool settingsRaisedChange = false;

            settingsRaisedChange |= base.UpdateIsValid(isValid);
            // The sequence is compared as a reference, so a new list with the same sides still
            // counts as a change.
            settingsRaisedChange |= ChangeAndNotify(ref _availableActionSides, availableActionSides, "AvailableActionSides");
            // Validity is updated before the values, and every step runs even after an earlier
            // change.
            settingsRaisedChange |= ChangeAndNotify(ref _selectedSides, selectedSides, "SelectedSides");

            return settingsRaisedChange;
        }

        /// <summary>
        /// Updates selected sides including notifications for changes.
        /// </summary>
        /// <param name="selectedSides">New selected sides.</param>
        /// <returns>Boolean value indicating whether any setting changed. False otherwise.</returns>
        public bool UpdateSelectedSides(Sides selectedSides)
        {
            // Only the selection changes; validity and the available sides stay as they are, so
            // callers check those first.
            return ChangeAndNotify(ref _selectedSides, selectedSides, "SelectedSides");
        }

        /// <summary>
        /// Sets this instance as invalid.
        /// </summary>
        /// <returns>Boolean value indicating whether any setting changed. False otherwise.</returns>
        public bool SetInvalid()
        {
            // Only validity changes; the available and selected sides keep their last values.
            return base.UpdateIsValid(false);
        }

        #endregion
    }
}
