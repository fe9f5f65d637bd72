namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// Identifies a specific streamer configuration element.
    /// </summary>
    public enum ConfigurationElement
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 0, 

        /// <summary>
        /// Beep or Voice (U8).
        /// </summary>
        BeepOrVoice, 

        /// <summary>
        /// Voice Alert Mode (U8).
        /// </summary>
        VoiceAlertMode, 

        /// <summary>
        /// Voice Lang (U8).
        /// </summary>
        VoiceLang, 

        /// <summary>
        /// Caller Ident (U8).
        /// </summary>
        CallerIdent, 

        /// <summary>
        /// Predefined Dial Number Configured by Connect (string).
        /// </summary>
        PredefinedDialNumber
    }
}
