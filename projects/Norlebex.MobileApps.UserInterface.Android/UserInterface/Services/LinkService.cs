#region Using Directives

using Android.App;
using Android.Content;
using Android.Net;

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.UserInterface.Common;

#endregion

namespace Norlebex.MobileApps.UserInterface.Services
{
    /// <summary>
    /// Exposes app and web launching as commands so callers can bind to them and check CanExecute
    /// first.
    /// </summary>
    public sealed class LinkService : ILinkService
    {
        #region Fields

        private readonly ICommand<string> _launchAppCommand;
        private readonly ICommand<string> _launchUrlCommand;

        #endregion

        #region Constructors and Destructor
        /// <summary>
        /// Constructs the link service with its app and web link commands.
        /// </summary>
        public LinkService()
        {
            _launchAppCommand = new Command<string>(LaunchAppCommandExecute, LaunchAppCommandCanExecute);
            _launchUrlCommand = new Command<string>(LaunchUrlCommandExecute, LaunchUrlCommandCanExecute);
        }
        #endregion
        #region Properties

        /// <summary>
        /// Command to launch an app request. Command parameter represents
        /// the package name of the app to launch.
        /// </summary>
        public ICommand<string> LaunchAppCommand
        {
            get
            {
                return _launchAppCommand;
            }
        }

        /// <summary>
        /// Command to launch a web link request. Command parameter represents
        /// the url of the web link to navigate.
        /// </summary>
        public ICommand<string> LaunchUrlCommand
        {
            get
            {
                return _launchUrlCommand;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Uses the launch intent of the package manager to launch the application
        /// associated with the provided package name.
        /// </summary>
        /// <param name="packageName">Name of the package associated with the application to launch</param>
        private void LaunchAppCommandExecute(string packageName)
        {
            Intent launchAppIntent = GetAppIntent(packageName);

            if (launchAppIntent != null)
            {
                // NewTask is needed because the start goes through the application context, not an
                // activity.
                launchAppIntent.AddFlags(ActivityFlags.NewTask);

                Application.Context.StartActivity(launchAppIntent);
            }
        }

        /// <summary>
        /// Determines if the provided package name is associated with a launchable
        /// intent; otherwise the linking to the app is prevented.
        /// </summary>
        /// <param name="packageName">Name of the package associated with a possible application to launch</param>
        /// <returns>True this command may be executed which can link to an application associated with the provided package name, false otherwise</returns>
        private bool LaunchAppCommandCanExecute(string packageName)
        {
            // True only when the package manager returns a launch intent, i.e. the app is
            // installed and launchable.
            return GetAppIntent(packageName) != null;
        }

        /// <summary>
        /// Uses the android ActionView intent to launch the native web browser to navigate
        /// to the web page at the link associated with the provided url.
        /// </summary>
        /// <param name="url">Url of the web link to navigate.</param>
        private void LaunchUrlCommandExecute(string url)
        {
            Intent launchUrlIntent = new Intent(Intent.ActionView, Uri.Parse(url));

            // SetFlags replaces any flags on the intent with NewTask, which starting from the
            // application context needs.
            launchUrlIntent.SetFlags(ActivityFlags.NewTask);

            Application.Context.StartActivity(launchUrlIntent);
        }

        /// <summary>
        /// Launching web links is always allowed, so this command always returns true.
        /// </summary>
        /// <param name="url">Url of the web link to navigate.</param>
        /// <returns>True</returns>
        private bool LaunchUrlCommandCanExecute(string url)
        {
            return true;
        }

        /// <summary>
        /// Returns an intent to launch an application if an application with the
        /// associate <paramref name="packageName"/> exists on the device, otherwise
        /// returns null.
        /// </summary>
        /// <param name="packageName">Name of package associated with a possible application</param>
        /// <returns>Intent to launch an application if a package name is present on the device; otherwise null.</returns>
        private Intent GetAppIntent(string packageName)
        {
            return Application.Context.PackageManager.GetLaunchIntentForPackage(packageName);
        }
        #endregion
    }
}
