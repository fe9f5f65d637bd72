using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.Core
{
    /// <summary>
    /// Default implementation of IThreadIdentifier
    /// </summary>
    public class ThreadIdentifier
        : IThreadIdentifier
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThreadIdentifier"/> class
        /// </summary>
        /// <param name="threadId">The thread identifier</param>
        public ThreadIdentifier(long threadId)
        {
            // The value is fixed at construction because the setter is private and only assigned
            // here.
            ThreadId = threadId;
        }

        /// <summary>
        /// Gets the thread id
        /// </summary>
        public long ThreadId { get; private set; }
    }
}
