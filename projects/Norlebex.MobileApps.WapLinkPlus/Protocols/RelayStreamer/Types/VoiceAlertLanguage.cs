namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// Voice alert languages.
    /// </summary>
    public enum VoiceAlertLanguage
    {
        /// <summary>
        /// Unknown type
        /// </summary>
        Unknown = 0x00,

        /// <summary>
        /// American English
        /// </summary>
        AmericanEnglish = 0x01,

        /// <summary>
        /// Frensh
        /// </summary>
        French = 0x02,

        /// <summary>
        /// Italian
        /// </summary>
        Italian = 0x03,

        /// <summary>
        /// German
        /// </summary>
        German = 0x04,

        /// <summary>
        /// European Spanish
        /// </summary>
        SpanishEuropean = 0x05,

        /// <summary>
        /// Brazilian Portuguese
        /// </summary>
        BrazilianPortuguese = 0x06,

        /// <summary>
        /// Mandarin Chinese
        /// </summary>
        MandarinChinese = 0x07,

        /// <summary>
        /// Polish
        /// </summary>
        Polish = 0x08,

        /// <summary>
        /// Dutch
        /// </summary>
        Dutch = 0x09,

        /// <summary>
        /// Japanese
        /// </summary>
        Japanese = 0x0A
    }
}
