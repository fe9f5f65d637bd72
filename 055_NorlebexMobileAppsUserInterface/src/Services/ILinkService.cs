using Norlebex.MobileApps.Core.Presentation.Commands;

namespace Norlebex.MobileApps.UserInterface.Services
{
    /// <summary>
    /// The service provides access to external links and other apps.
    /// </summary>
    public interface ILinkService
    {
        /// <summary>
        /// Gets the command to launch an app using the specified URL.
        /// </summary>
        ICommand<string> LaunchAppCommand { get; }

        /// <summary>
        /// Gets the command to launch an external link using the specified URL.
        /// </summary>
        ICommand<string> LaunchUrlCommand { get; }
    }
}
