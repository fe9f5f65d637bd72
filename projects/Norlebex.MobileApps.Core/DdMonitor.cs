/*
 * Wraps Monitor so each held lock carries a description of its holder for diagnostics. Enter takes
 * the monitor before writing the record, and Exit removes the record before releasing, so records
 * exist only for locks that are held. Re-entry by the holder raises a count instead of replacing
 * the description.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace Norlebex.MobileApps.Core
{
    /// <summary>
    /// Deadlock-detection monitor: a Monitor lock that records who holds it, with the holder's stack
    /// (up to MaxStackFrames frames) for diagnostics.
    /// </summary>
    public static class DdMonitor
    {
        /// <summary>
        /// Key is the lock object; value is the holder's description and how many times the holder
        /// has entered.
        /// </summary>
        private static readonly Dictionary<object, KeyValuePair<string, int>> HeldLocks = new Dictionary<object, KeyValuePair<string, int>>();

        public static uint MaxStackFrames { get; set; }

        public static void Enter(object lockObject, string lockName = "")
        {
            Monitor.Enter(lockObject);
            lock (HeldLocks)
            {
                // The first entry stores lockName, the thread id and a trace, with count 1; a
                // second Enter on the same thread keeps the old text and sets the count to 2.
                HeldLocks[lockObject] = HeldLocks.TryGetValue(lockObject, out var held)
                    ? new KeyValuePair<string, int>(held.Key, held.Value + 1)
                    : new KeyValuePair<string, int>(string.Format(CultureInfo.InvariantCulture, "{0} held by thread {1}\n{2}",
                        lockName, Thread.CurrentThread.ManagedThreadId, DebugStackTracer.GetTrace(skipFrames: 1, maxFrames: MaxStackFrames)), 1);
            }
        }

        public static void Exit(object lockObject)
        {
            // Checked before the record is touched, so a thread that does not own the lock neither
            // changes the count nor releases it.
            if (!Monitor.IsEntered(lockObject)) throw new SynchronizationLockException();
            lock (HeldLocks)
            {
                var held = HeldLocks[lockObject];
                if (held.Value == 1) HeldLocks.Remove(lockObject);
                else HeldLocks[lockObject] = new KeyValuePair<string, int>(held.Key, held.Value - 1);
            }

            Monitor.Exit(lockObject);
        }

        public static IEnumerable<string> GetCurrentlyHeldLocks()
        {
            lock (HeldLocks)
            {
                return HeldLocks.Values.Select(h => h.Key).ToList();
            }
        }
    }
}
