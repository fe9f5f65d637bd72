using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface that defines the service for the demo mode.
    /// </summary>
    public interface IDemoService : ISettingsService<IDemoSettings>
    {
        /// <summary>
        /// Command to enable the demo.
        /// </summary>
        ICommand EnableDemoCommand { get; }

        /// <summary>
        /// Command to disable the demo.
        /// </summary>
        ICommand DisableDemoCommand { get; }
    }
}
