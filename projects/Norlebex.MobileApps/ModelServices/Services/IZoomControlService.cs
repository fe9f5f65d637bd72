using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface that defines the service to control the Zoom.
    /// </summary>
    public interface IZoomControlService : ISettingsService<IZoomControlSettings>
    {
        /// <summary>
        /// The command to set the current zoom position.
        /// </summary>
        ICommand<ZoomPosition> SetZoomPositionCommand { get; }
    }
}
