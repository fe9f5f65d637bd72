/*
 * Alert modes: None aliases Unknown (0), and VoiceAlert aliases Voice (2).
 */
namespace Norlebex.MobileApps.Model.Streamer.Configuration
{
    public enum AlertMode
    {
        Unknown,
        Beep,
        Voice,
        None = Unknown,
        VoiceAlert = Voice
    }
}
