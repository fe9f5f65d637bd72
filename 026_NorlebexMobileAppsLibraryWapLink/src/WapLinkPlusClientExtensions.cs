using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.Wap.Papi;
using Norlebex.Wap.Papi.Protocols.Common;


namespace Norlebex.MobileApps.Library.WapLinkPlus
{
    internal static class WapLinkPlusClientExtensions
    {
        /// <summary>
        /// Call this instead of WapLinkPlusClient.Start to wrap some some of the internal exceptions in respective mapped ones.
        /// </summary>
        /// <param name="this">The relevant instance.</param>
        public static void StartAndWrapExceptions(this WapLinkPlusClient @this)
        {
            Guard.ArgumentNotNull(@this, "this");
            // Start itself runs synchronously on the calling thread; only the exceptions that
            // WrapExceptions maps are replaced, the rest pass through.
            WapLinkPlusHelpers.WrapExceptions(@this.Start);
        }

        /// <summary>
        /// Call this instead of WapLinkPlusClient.Start to wrap some some of the internal exceptions in respective mapped ones.
        /// </summary>
        /// <param name="this">The relevant instance.</param>
        public static async Task StartAndWrapExceptionsAsync(this WapLinkPlusClient @this)
        {
            Guard.ArgumentNotNull(@this, "this");
            // Moves the blocking start onto a thread-pool thread so the UI thread is not held;
            // wrapped exceptions surface when the task is awaited.
            await Task.Run(@this.StartAndWrapExceptions);
            return;
        }

        /// <summary>
        /// Call this instead of WapLinkPlusClient.Run to wrap some some of the internal exceptions in respective mapped ones.
        /// </summary>
        /// <typeparam name="IfT">The Outformat interface.</typeparam>
        /// <param name="this">The relevant instance.</param>
        /// <param name="timeout">Timeout in milliseconds.</param>
        /// <param name="callbacks">The callbacks to subscribe to.</param>
        /// <returns>The requested service interface.</returns>
        public static IfT RunAndWrapExceptions<IfT>(this WapLinkPlusClient @this, int timeout, IProtocolCtrlCallbacks callbacks = null) where IfT : IProtocolCtrl
        {
            Guard.ArgumentNotNull(@this, "this");
            // Timeout is in milliseconds; callbacks may be null when the channel needs none.
            return WapLinkPlusHelpers.WrapExceptions(() => @this.Run<IfT>(timeout, callbacks));
        }

        /// <summary>
        /// Call this instead of WapLinkPlusClient.Run to wrap some some of the internal exceptions in respective mapped ones.
        /// </summary>
        /// <typeparam name="IfT">The Outformat interface.</typeparam>
        /// <param name="this">The relevant instance.</param>
        /// <param name="timeout">Timeout in milliseconds.</param>
        /// <param name="callbacks">The callbacks to subscribe to.</param>
        /// <returns>The requested service interface.</returns>
        public static async Task<IfT> RunAndWrapExceptionsAsync<IfT>(this WapLinkPlusClient @this, int timeout, IProtocolCtrlCallbacks callbacks = null) where IfT : IProtocolCtrl
        {
            Guard.ArgumentNotNull(@this, "this");
            // The blocking Run executes on a thread-pool thread and its wrapped exceptions are
            // rethrown at the await.
            return await Task.Run(() => @this.RunAndWrapExceptions<IfT>(timeout, callbacks));
        }

        /// <summary>
        /// Call this instead of WapLinkPlusClient.Dispose to wrap some some of the internal exceptions in respective mapped ones.
        /// </summary>
        /// <param name="this">The relevant instance.</param>
        public static void DisposeAndWrapExceptions(this WapLinkPlusClient @this)
        {
            Guard.ArgumentNotNull(@this, "this");
            // Shutdown errors are wrapped the same way as start and run errors, so callers need
            // not catch library-internal types.
            WapLinkPlusHelpers.WrapExceptions(@this.Dispose);
        }

        /// <summary>
        /// Call this instead of WapLinkPlusClient.Dispose to wrap some some of the internal exceptions in respective mapped ones.
        /// </summary>
        /// <param name="this">The relevant instance.</param>
        public static async Task DisposeAndWrapExceptionsAsync(this WapLinkPlusClient @this)
        {
            Guard.ArgumentNotNull(@this, "this");
            // Dispose can block while the client shuts down, so it is moved off the calling
            // thread.
            await Task.Run(@this.DisposeAndWrapExceptions);
            return;
        }
    }
}
