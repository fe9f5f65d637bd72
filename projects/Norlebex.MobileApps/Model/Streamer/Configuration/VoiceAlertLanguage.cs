/*
 * Voice alert languages numbered 1 to 10 from AmericanEnglish, where None and Unknown share 0, the
 * default value.
 */
namespace Norlebex.MobileApps.Model.Streamer.Configuration
{
    public enum VoiceAlertLanguage
    {
        Unknown,
        AmericanEnglish,
        French,
        Italian,
        German,
        SpanishEuropean,
        BrazilianPortuguese,
        MandarinChinese,
        Polish,
        Dutch,
        Japanese,
        None = Unknown
    }
}
