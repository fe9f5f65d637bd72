using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Services
{
    /// <summary>
    /// A service which is used to launch an application or an URL.
    /// </summary>
    public interface ILinkService
    {
        /// <summary>
        /// Launches an application.
        /// </summary>
        ICommand<string> LaunchAppCommand { get; }

        /// <summary>
        /// Launches an URL.
        /// </summary>
        ICommand<string> LaunchUrlCommand { get; }

    }
}
