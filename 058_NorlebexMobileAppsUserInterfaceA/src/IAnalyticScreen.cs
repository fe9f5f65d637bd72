/*
 * Contract for anything that supplies a screen name to analytics logging.
 */
namespace Norlebex.MobileApps.UserInterface.Analytics
{
    public interface IAnalyticScreen
    {
        string ScreenName { get; }
    }
}
