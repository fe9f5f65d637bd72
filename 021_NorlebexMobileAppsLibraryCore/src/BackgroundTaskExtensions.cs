/*
 * Lets callers start or stop a BackgroundTask without awaiting it, and logs any failure at Error
 * severity before rethrowing it.
 */
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;

namespace Norlebex.MobileApps.Library.Core {
    public static class BackgroundTaskExtensions {
        #region Public

        #region Methods

        public static async void Start(this BackgroundTask task) {
            try {
                await task.StartAsync();
            }
            catch (System.Exception e) {
                LogService.Log(typeof(BackgroundTaskExtensions), LogSeverity.Error, "Exception occurred starting BackgroundTask: {0}", e);

                // Because the method is async void, this rethrow cannot reach the caller; it is
                // raised on the synchronization context captured when the method began.
                throw;
            }
        }

        public static async void Stop(this BackgroundTask task) {
            try {
                await task.StopAsync();
            }
            catch (System.Exception e) {
                LogService.Log(typeof(BackgroundTaskExtensions), LogSeverity.Error, "Exception occurred in BackgroundTask: {0}", e);

                throw;
            }
        }

        #endregion

        #endregion
    }
}
