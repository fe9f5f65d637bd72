namespace Norlebex.MobileApps.Library.WapLinkPlus
{
    using System;
    using System.Threading.Tasks;

    using Norlebex.MobileApps.Core;
    using Norlebex.Wap.Papi.Protocols.Common;

    /// <summary>
    /// Get extensions for <see cref="IPendingScalarRequest{T}" />.
    /// </summary>
    internal static class PendingScalarRequestExtensions
    {
        /// <summary>
        /// Gets with a tiemout of Configuration.WapLinkPlusTimeoutMilliseconds.
        /// This method is synchronous and blocks.
        /// Do not use from UI threads.
        /// Handles communication exceptions by delegating to WAP's ExceptionFactory.
        /// </summary>
        /// <typeparam name="T">The data type.</typeparam>
        /// <param name="this">The instance.</param>
        /// <returns>The data.</returns>
        public static T GetAndWrapExceptions<T>(this IPendingScalarRequest<T> @this)
        {
            Guard.ArgumentNotNull(@this, "this");

            // Blocks the calling thread until the request completes or times out, converting
            // communication failures through the exception factory.
            return WapLinkPlusHelpers.WrapExceptions(@this.Get);
        }

        /// <summary>
        /// Gets with a tiemout of Configuration.WapLinkPlusTimeoutMilliseconds.
        /// Handles communication exceptions by delegating to WAP's ExceptionFactory.
        /// </summary>
        /// <typeparam name="T">The data type.</typeparam>
        /// <param name="this">The instance.</param>
        /// <returns>The data.</returns>
        public static async Task<T> GetAndWrapExceptionsAsync<T>(this IPendingScalarRequest<T> @this)
        {
            // Moves the blocking Get onto a thread pool thread so callers on the UI thread are not
            // blocked; the null check happens on that thread and surfaces through the task.
            return await Task.Run(() => @this.GetAndWrapExceptions<T>());
        }
    }
}
