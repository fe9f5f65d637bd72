/*
 * Extension methods that wait for a pending request's result, with the wait passed through
 * WapLinkPlusHelpers.WrapExceptions.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.MobileApps.WapLinkPlus
{
    internal static class PendingScalarRequestExtensions
    {
        public static T GetAndWrapExceptions<T>(this IPendingScalarRequest<T> @this)
        {
            Guard.ArgumentNotNull(@this, "this");

            return WapLinkPlusHelpers.WrapExceptions(@this.Get);
        }

        public static async Task<T> GetAndWrapExceptionsAsync<T>(this IPendingScalarRequest<T> @this)
        {
            // Runs the blocking wait on a thread-pool thread so the awaiting caller is not held
            // up; no lock is taken here.
            return await Task.Run(@this.GetAndWrapExceptions);
        }
    }
}
