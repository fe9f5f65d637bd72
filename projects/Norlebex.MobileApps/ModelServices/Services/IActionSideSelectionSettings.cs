using System.Collections.Generic;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface that defines the settings for selecting a side.
    /// </summary>
    public interface IActionSideSelectionSettings : IValidatableSettings
    {
        /// <summary>
        /// Property for holding the available Action sides
        /// </summary>
        IEnumerable<ActionSide> AvailableActionSides { get; }

        /// <summary>
        /// Property that represents the currently selected side.
        /// </summary>
        Sides SelectedSides { get; }
    }
}
