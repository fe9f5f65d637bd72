using System.Collections.Generic;

namespace Norlebex.MobileApps.Core
{
    /// <summary>
    /// Interface for host debug services.
    /// </summary>
    public interface IDebugServices
    {
        /// <summary>
        /// Gets the current stack trace.
        /// </summary>
        /// <param name="skipFrames">Number of stack frames to skip.</param>
        /// <param name="maxFrames">Maximum number of stack frames to return.</param>
        /// <returns>The stack trace.</returns>
        string GetTrace(uint skipFrames, uint maxFrames);

        /// <summary>
        /// Gets a collection of the currently held SerializingSynchronizationContext locks.
        /// </summary>
        /// <returns>A collection containing the current locks.</returns>
        IEnumerable<string> GetCurrentlyHeldLocks();

        /// <summary>
        /// This is a unique identifier for the native thread, hence when we are on the main thread and the dispatcher queue, we'd have the same id for both.
        /// </summary>
        string ThreadId { get; }

        /// <summary>
        /// Gets or sets whether capturing of stack traces should be enabled when deadlock detection is activated.
        /// </summary>
        bool EnableDeadlockDetectorStackTracing { get; set; }
    }
}
