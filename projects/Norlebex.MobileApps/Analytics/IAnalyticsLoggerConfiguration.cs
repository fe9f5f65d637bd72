/*
 * Per-logger settings: an enable switch, the session timeout, the language and whether local hits
 * are dispatched.
 */
namespace Norlebex.MobileApps.Analytics
{
    public interface IAnalyticsLoggerConfiguration
    {
        bool Enable { get; set; }

        long SessionTimeout { get; set; }

        string Language { get; set; }

        bool DispatchLocalHits { get; set; }
    }
}
