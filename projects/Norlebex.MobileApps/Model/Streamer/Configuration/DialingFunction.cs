/*
 * Dialing functions numbered 0 to 4, where NoFunction and DefaultOnly equal None (1), not Unknown
 * (0).
 */
namespace Norlebex.MobileApps.Model.Streamer.Configuration
{
    public enum DialingFunction
    {
        Unknown,
        None,
        VoiceDial,
        Redial,
        SpeedDial,
        NoFunction = None,
        RedialLastNumber = Redial,
        UserSpeedNumber = SpeedDial,
        DefaultOnly = None
    }
}
