/*
 * LogService creates one identifier per log call; LogEntry prints its ThreadId.
 */
namespace Norlebex.MobileApps.Core.Logging
{
    public interface IThreadIdentifier
    {
        long ThreadId { get; }
    }

    public interface ICurrentThreadIdentifierFactory
    {
        IThreadIdentifier Create();
    }
}
