/*
 * Names the screens reported to analytics. Fixed screens are shared static instances, and two
 * factories build names for troubleshooting and instruction pages on demand. Each instance wraps
 * one name string, exposed through IAnalyticScreen.ScreenName, which is what
 * IDefaultAnalyticsLogger.LogScreen receives. Help pages share a "Help-" prefix followed by a
 * sub-kind such as "Link" or "Troubleshooting", so their names can be grouped by that text.
 */
using System.Globalization;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.UserInterface.Analytics
{
    public sealed class AnalyticScreen : IAnalyticScreen
    {
        private readonly string _screenName;

        static public AnalyticScreen RemoteControlAdvancedScreen { get; } = new AnalyticScreen ("Remote Control Advanced Screen");
        static public AnalyticScreen RemoteControlBasicScreen { get; } = new AnalyticScreen ("Remote Control Basic Screen");
        static public AnalyticScreen SettingsMainScreen { get; } = new AnalyticScreen ("Settings Main Screen");
        static public AnalyticScreen PairStreamerScreenScreen { get; } = new AnalyticScreen ("Pair New Streamer Screen");
        static public AnalyticScreen IntroductionScreen { get; } = new AnalyticScreen ("Introduction Screen");
        static public AnalyticScreen LanguageScreen { get; } = new AnalyticScreen ("Language Screen");
        static public AnalyticScreen ComPilot2HelpScreen { get; } = new AnalyticScreen ("Help-Instruction-ComPilot II");
        static public AnalyticScreen ComPilotAir2HelpScreen { get; } = new AnalyticScreen ("Help-Instruction-ComPilot Air II");

        static public AnalyticScreen RcAppLink { get; } = new AnalyticScreen ("Help-Link-RemoteControl App");
        static public AnalyticScreen ComPilot2InfoLink { get; } = new AnalyticScreen ("Help-Link-ComPilot II");
        static public AnalyticScreen ComPilotAir2InfoLink { get; } = new AnalyticScreen ("Help-Link-ComPilot Air II");
        static public AnalyticScreen VideosLink { get; } = new AnalyticScreen ("Help-Link-Videos on Accessories");
        static public AnalyticScreen HearingLikeMeLink { get; } = new AnalyticScreen ("Help-Link-HearingLikeMe");
        static public AnalyticScreen SupportAppLink { get; } = new AnalyticScreen ("Help-Link-SupportApp");

        static public AnalyticScreen AboutScreen { get; } = new AnalyticScreen ("Help-About");
        static public AnalyticScreen TermsOfUseScreen { get; } = new AnalyticScreen ("Help-Term of use");
        static public AnalyticScreen SupportScreen { get; } = new AnalyticScreen ("Help-Details");
        static public AnalyticScreen PrivacyPolicyScreen { get; } = new AnalyticScreen ("Help-Privacy Policy");

        /// <summary>
        /// These are typed as the interface rather than AnalyticScreen, so callers holding them see
        /// only ScreenName.
        /// </summary>
        static public IAnalyticScreen HelpConnectionScreen { get; } = new AnalyticScreen ("Help-Connection");
        static public IAnalyticScreen ConnectionTestScreen { get; } = new AnalyticScreen ("Help-Connection");
        /// <summary>
        /// Builds a new instance on each call, named "Help-Troubleshooting-" plus the problem text,
        /// so "NoSound" gives "Help-Troubleshooting-NoSound". A null problem is formatted as empty,
        /// which leaves just the prefix.
        /// </summary>
        static public IAnalyticScreen FromTroubleshooting (string problem)
        {
            return new AnalyticScreen (string.Format (CultureInfo.InvariantCulture, "Help-Troubleshooting-{0}", problem));
        }

        static public AnalyticScreen SettingsPairStreamerScreen { get; } = new AnalyticScreen ("Settings-Pair streamer");

        static public IAnalyticScreen SystemCheckScreen { get; } = new AnalyticScreen ("Troubleshooting-System check");
        static public IAnalyticScreen StreamingCheckScreen { get; } = new AnalyticScreen ("Troubleshooting-Streaming check");

        static public IAnalyticScreen VideoSelectionScreen { get; } = new AnalyticScreen("Video Selection Screen");

        /// <summary>
        /// Follows the same pattern with the shorter "Help-" prefix, so "CleaningDevice" gives
        /// "Help-CleaningDevice". The invariant culture keeps the formatting independent of the
        /// device's current culture.
        /// </summary>
        static public IAnalyticScreen FromInstructions(string instruction)
        {
            return new AnalyticScreen (string.Format (CultureInfo.InvariantCulture, "Help-{0}", instruction));
        }

        /// <summary>
        /// Private, so every screen name comes from this class. The name goes through
        /// Guard.ArgumentNotNull before it is stored.
        /// </summary>
        private AnalyticScreen (string screenName)
        {
            _screenName = Guard.ArgumentNotNull (screenName, "screenName");
        }

        public string ScreenName { get { return _screenName; } }
    }
}
