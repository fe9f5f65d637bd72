/*
 * Fire-and-forget wrappers that start or stop a BackgroundTask without awaiting it, wrapping any
 * failure in an InvalidOperationException that keeps the original as its inner exception.
 */
using System;
using Norlebex.MobileApps.Core.Common;
using Norlebex.MobileApps.Core.Threading;

namespace Norlebex.MobileApps.Core
{
    public static class BackgroundTaskExtensions
    {
        /// <summary>
        /// Being async void, callers cannot await this; a wrapped exception is raised on the
        /// synchronization context captured at the call, not returned to the caller.
        /// </summary>
        public static async void Start(this BackgroundTask task)
        {
            try
            {
                await task.StartAsync();
            }
            catch (Exception ex)
            {
                const string errorMessage = "Exception occured starting BackgroundTask";

                // Relay exception
                throw new InvalidOperationException(errorMessage, ex);
            }
        }

        public static async void Stop(this BackgroundTask task)
        {
            try
            {
                await task.StopAsync();
            }
            catch (Exception ex)
            {
                const string errorMessage = "Exception occured in BackgroundTask";

                // Relay exception
                throw new InvalidOperationException(errorMessage, ex);
            }
        }
    }
}
