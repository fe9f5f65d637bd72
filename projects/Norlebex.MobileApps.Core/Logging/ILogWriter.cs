/*
 * Receives every LogEntry that LogService builds once it has been initialized.
 */
namespace Norlebex.MobileApps.Core.Logging
{
    public interface ILogWriter
    {
        void WriteLog(LogEntry logEntry);
    }
}
