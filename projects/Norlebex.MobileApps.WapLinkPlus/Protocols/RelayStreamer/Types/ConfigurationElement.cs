namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// Configuration elements in RelayStreamer.
    /// </summary>
    public enum ConfigurationElement
    {
        /// <summary>
        /// Unknown ConfigurationElement
        /// </summary>
        Unknown = 0x00,

        /// <summary>
        /// Streamer is in Beep or Voice alert mode
        /// </summary>
        BeepOrVoice = 0x01,

        /// <summary>
        /// Streamer is programmed in Voice Alert Mode
        /// </summary>
        VoiceAlertMode = 0x02,

        /// <summary>
        /// Streamer is programmed to play Voice Alert, using language
        /// </summary>
        VoiceLang = 0x03,

        /// <summary>
        /// Streamer needs to perform Caller identification
        /// </summary>
        CallerIdent = 0x04,

        /// <summary>
        /// Predefined Dial Number is set in Streamer
        /// </summary>
        PredefinedDialNumber = 0x05
    }
}
