/*
 * Voice alert levels, where Unknown (0) is distinct from None (1) and Detailed is 4.
 */
namespace Norlebex.MobileApps.Model.Streamer.Configuration
{
    public enum VoiceAlertLevel
    {
        Unknown,
        None,
        WarningsOnly,
        Standard,
        Detailed
    }
}
