/*
 * Defines the fixed set of action names used in logged analytics events, as shared instances
 * rather than free strings. The constructor is private, so callers can only pick one of the static
 * properties, and ToString gives the text that is reported.
 */
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.UserInterface.Analytics
{
    public class AnalyticEventAction
    {
        private readonly string _action;

        static public AnalyticEventAction Select { get; } = new AnalyticEventAction ("Select");
        static public AnalyticEventAction Instruction { get; } = new AnalyticEventAction ("Instruction");
        static public AnalyticEventAction Language { get; } = new AnalyticEventAction ("Language");
        static public AnalyticEventAction StartSearch { get; } = new AnalyticEventAction ("Start Search");
        static public AnalyticEventAction ConnectionSuccessful { get; } = new AnalyticEventAction ("Connection Successful");
        static public AnalyticEventAction ConnectionFailed { get; } = new AnalyticEventAction ("Connection Failed");
        static public AnalyticEventAction BasicScreenMode { get; } = new AnalyticEventAction ("Basic Screen Mode");
        static public AnalyticEventAction SideSelection { get; } = new AnalyticEventAction ("Side Selection");
        static public AnalyticEventAction VideoPlayed { get; } = new AnalyticEventAction ("Video Played");
        /// <summary>
        /// Private, so no action text exists beyond the list above. The argument goes through
        /// Guard.ArgumentNotNull and its result is what gets stored.
        /// </summary>
        private AnalyticEventAction (string action)
        {
            _action = Guard.ArgumentNotNull (action, "action");
        }

        public override string ToString ()
        {
            return _action;
        }
    }
}
