/*
 * Exposes the single name under which a screen view is reported.
 */
namespace Norlebex.MobileApps.UserInterface.Analytics
{
    public interface IAnalyticScreen
    {
        string ScreenName { get; }
    }
}
