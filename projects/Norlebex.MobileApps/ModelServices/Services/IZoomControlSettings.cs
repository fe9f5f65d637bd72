using System.Collections.Generic;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface that defines the Zoom settings.
    /// </summary>
    public interface IZoomControlSettings : IValidatableSettings
    {
        /// <summary>
        /// Property for holding the Zoom positions available.
        /// </summary>
        IEnumerable<ZoomPosition> AvailableZoomPositions { get; }

        /// <summary>
        /// Property for holding the current Zoom position.
        /// </summary>
        ZoomPosition CurrentZoomPosition { get; }

        /// <summary>
        /// Property for holding the default Zoom position.
        /// </summary>
        ZoomPosition DefaultZoomPosition { get; }
        
        /// <summary>
        /// List of active zoom control programs.
        /// </summary>
        IReadOnlyObservableCollection<IToggleProgramDescriptor> ZoomControlPrograms { get; }

    }
}
