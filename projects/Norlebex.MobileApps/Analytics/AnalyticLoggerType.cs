/*
 * The kinds of analytics logger a provider can offer; Default is the only one.
 */
namespace Norlebex.MobileApps.Analytics
{
    public enum AnalyticLoggerType
    {
        Default
    }
}
