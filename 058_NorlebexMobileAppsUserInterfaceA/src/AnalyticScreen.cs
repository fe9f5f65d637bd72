/*
 * Names of screens reported to analytics, exposed through IAnalyticScreen. The fixed screens are
 * singletons created once, and each troubleshooting page gets a new screen built from its problem
 * text. Because the constructor is private, every instance comes from these members. ScreenName
 * returns the stored text unchanged.
 */
using System.Globalization;

using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.UserInterface.Analytics
{
    public sealed class AnalyticScreen : IAnalyticScreen
    {
        private readonly string _screenName;

        private AnalyticScreen(string screenName) {
            _screenName = Guard.ArgumentNotNull(screenName, nameof(screenName));
        }

        /// <summary>
        /// Most help entries follow Help-kind-subject, as in Help-Link-Videos on Accessories.
        /// About, Support and Privacy Policy use only Help-subject.
        /// </summary>
        public static AnalyticScreen RemoteControlAdvancedScreen { get; } = new AnalyticScreen("Remote Control Advanced Screen");
        public static AnalyticScreen RemoteControlBasicScreen { get; } = new AnalyticScreen("Remote Control Basic Screen");
        public static AnalyticScreen SettingsMainScreen { get; } = new AnalyticScreen("Settings Main Screen");
        public static AnalyticScreen ComPilot2HelpScreen { get; } = new AnalyticScreen("Help-Instruction-ComPilot II");
        public static AnalyticScreen ComPilotAir2HelpScreen { get; } = new AnalyticScreen("Help-Instruction-ComPilot Air II");
        public static AnalyticScreen RcAppLink { get; } = new AnalyticScreen("Help-Link-RemoteControl App");
        public static AnalyticScreen ComPilot2InfoLink { get; } = new AnalyticScreen("Help-Link-ComPilot II");
        public static AnalyticScreen ComPilotAir2InfoLink { get; } = new AnalyticScreen("Help-Link-ComPilot Air II");
        public static AnalyticScreen VideosLink { get; } = new AnalyticScreen("Help-Link-Videos on Accessories");
        public static AnalyticScreen HearingLikeMeLink { get; } = new AnalyticScreen("Help-Link-HearingLikeMe");
        public static AnalyticScreen SupportAppLink { get; } = new AnalyticScreen("Help-Link-SupportApp");
        public static AnalyticScreen AboutScreen { get; } = new AnalyticScreen("Help-Term of use");
        public static AnalyticScreen SupportScreen { get; } = new AnalyticScreen("Help-Details");
        public static AnalyticScreen PrivacyPolicyScreen { get; } = new AnalyticScreen("Help-Privacy Policy");
        public static AnalyticScreen PairStreamerScreenScreen { get; } = new AnalyticScreen("Pair New Streamer Screen");
        public static AnalyticScreen IntroductionScreen { get; } = new AnalyticScreen("Introduction Screen");
        public static AnalyticScreen LanguageScreen { get; } = new AnalyticScreen("Language Screen");

        /// <summary>
        /// Formats the name with the invariant culture. For problem "No Sound" the name is
        /// "Help-Troubleshooting-No Sound", and a null problem formats as empty, giving
        /// "Help-Troubleshooting-". Returns the interface type and a new instance on each call.
        /// </summary>
        public static IAnalyticScreen FromTroubleshooting(string problem) {
            return new AnalyticScreen(string.Format(CultureInfo.InvariantCulture, "Help-Troubleshooting-{0}", problem));
        }

        public string ScreenName => _screenName;
    }
}
