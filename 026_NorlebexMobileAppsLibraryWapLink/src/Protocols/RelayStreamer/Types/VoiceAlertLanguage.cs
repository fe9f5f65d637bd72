namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// VoiceAlert Language representation.
    /// </summary>
    public enum VoiceAlertLanguage
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 0, 

        /// <summary>
        /// American English.
        /// </summary>
        AmericanEnglish, 

        /// <summary>
        /// French.
        /// </summary>
        French, 

        /// <summary>
        /// Italian.
        /// </summary>
        Italian, 

        /// <summary>
        /// German.
        /// </summary>
        German, 

        /// <summary>
        /// European Spanish.
        /// </summary>
        SpanishEuropean, 

        /// <summary>
        /// Brazilian Portuguese.
        /// </summary>
        BrazilianPortuguese, 

        /// <summary>
        /// Mandarin Chinese.
        /// </summary>
        MandarinChinese, 

        /// <summary>
        /// Polish.
        /// </summary>
        Polish, 

        /// <summary>
        /// Dutch.
        /// </summary>
        Dutch, 

        /// <summary>
        /// Japanese.
        /// </summary>
        Japanese
    }
}
