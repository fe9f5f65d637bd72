/*
 * Two states that tell whether the app is backgrounded or foregrounded.
 */
namespace Norlebex.MobileApps.AppService.Enums
{
    public enum AppState
    {
        Background,
        Foreground
    }
}
