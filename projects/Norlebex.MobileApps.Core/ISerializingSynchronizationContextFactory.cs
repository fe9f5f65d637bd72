namespace Norlebex.MobileApps.Core
{
    /// <summary>
    /// Service for serializing execution on a thread scheduling queue.
    /// </summary>
    public interface ISerializingSynchronizationContextFactory
    {
        /// <summary>
        /// Whether this context should detect potential deadlocks.
        /// </summary>
        bool DetectDeadlocks { get; }

        /// <summary>
        /// Creates a SerializingSynchronizationContext.
        /// </summary>
        /// <returns>The SerializingSynchronizationContext.</returns>
        /// <param name="contextName">Optional name of the context for tracing purposes.</param>
        ISerializingSynchronizationContext Create(string contextName = "");
    }
}
