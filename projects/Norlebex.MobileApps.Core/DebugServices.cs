/*
 * Static facade over one IDebugServices instance supplied by Initialize. Until it is set, each
 * member returns a neutral value (empty string, empty sequence, false) and the setter does
 * nothing, so callers need no null checks.
 */
using System.Collections.Generic;

namespace Norlebex.MobileApps.Core
{
    public sealed class DebugServices
    {
        private static IDebugServices _debugServices;

        public static void Initialize(IDebugServices debugServices)
        {
            // A later call replaces the earlier instance.
            _debugServices = Guard.ArgumentNotNull(debugServices, "reporter");
        }

        public static string GetTrace(uint skipFrames = 0, uint maxFrames = 0)
        {
            // Adds one to skipFrames to account for this forwarding method's own frame, so a
            // caller passing 0 starts the trace at itself.
            return _debugServices != null ? _debugServices.GetTrace(skipFrames + 1, maxFrames) : "";
        }

        public static IEnumerable<string> GetCurrentlyHeldLocks()
        {
            return _debugServices != null ? _debugServices.GetCurrentlyHeldLocks() : new string[0];
        }

        public static string ThreadId
        {
            get { return _debugServices != null ? _debugServices.ThreadId : string.Empty; }
        }

        public static bool EnableDeadlockDetectorStackTracing
        {
            get { return _debugServices != null && _debugServices.EnableDeadlockDetectorStackTracing; }
            set
            {
                if (_debugServices != null)
                {
                    _debugServices.EnableDeadlockDetectorStackTracing = value;
                }
            }
        }
    }
}
