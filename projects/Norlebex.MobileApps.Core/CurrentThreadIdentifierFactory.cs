using System.Threading;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.Core
{
    /// <summary>
    /// Default implementation of ICurrentThreadIdentifierFactory
    /// </summary>
    public class CurrentThreadIdentifierFactory
        : ICurrentThreadIdentifierFactory
    {
        /// <summary>
        /// Returns a new ThreadIdentifier representing the current thread.
        /// </summary>
        /// <returns>
        /// The thread id.
        /// </returns>
        public IThreadIdentifier Create()
        {
            // ManagedThreadId is the runtime's managed thread number, not the OS thread id. It is
            // an int, widened here to fit ThreadId.
            return new ThreadIdentifier(Thread.CurrentThread.ManagedThreadId);
        }
    }
}
