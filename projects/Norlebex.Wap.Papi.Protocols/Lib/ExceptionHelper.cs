using System;
using System.Reflection;

namespace Norlebex.Wap.Papi.Lib
{
    /// <summary>
    /// Defines helpful extension methods related to exception handling.
    /// </summary>
    public static class ExceptionHelper
    {
        // `PrepForRemoting` enables rethrowing an exception without resetting the StackTrace property.

        internal const string PrepForRemotingMethodName = "PrepForRemoting";
        /// <summary>
        /// Resolved by reflection once, on first use. The value is null when Exception has no such
        /// non-public instance method, and the rethrow helper then does nothing.
        /// </summary>
        internal static readonly Lazy<MethodInfo> PrepForRemotingMethodInfoHolder = new Lazy<MethodInfo>(() => typeof(Exception).GetMethod(PrepForRemotingMethodName, BindingFlags.Instance | BindingFlags.NonPublic));

        /// <summary>
        /// Call this function instead of simply rethrowing an exception to preserve the existing stack trace.
        /// </summary>
        /// <param name="ex">The exception to prepare for rethrowing.</param>
        public static void PreserveStackTraceForRethrowing(this Exception ex)
        {
            Guard.ArgumentNotNull(ex, nameof(ex));
            var prepForRemoting = PrepForRemotingMethodInfoHolder.Value;
            // An exception that was never thrown has no stack trace, so there is nothing to
            // preserve and the call is skipped.
            if (prepForRemoting != null && ex.StackTrace != null)
            {
                prepForRemoting.Invoke(ex, null);
            }
        }
    }
}
