/*
 * Closed set of action names used in analytics events. The private constructor allows only the
 * static singletons below, and ToString returns the stored text that a logger records.
 */
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.UserInterface.Analytics
{
    public class AnalyticEventAction
    {
        private readonly string _action;

        /// <summary>
        /// Private, so callers cannot invent new actions; every value passes through
        /// Guard.ArgumentNotNull before it is stored.
        /// </summary>
        private AnalyticEventAction(string action) {
            _action = Guard.ArgumentNotNull(action, "action");
        }

        public static AnalyticEventAction Select { get; } = new AnalyticEventAction("Select");

        public static AnalyticEventAction Instruction { get; } = new AnalyticEventAction("Instruction");

        public static AnalyticEventAction Language { get; } = new AnalyticEventAction("Language");

        public static AnalyticEventAction StartSearch { get; } = new AnalyticEventAction("Start Search");

        public static AnalyticEventAction ConnectionSuccessful { get; } = new AnalyticEventAction("Connection Successful");

        public static AnalyticEventAction ConnectionFailed { get; } = new AnalyticEventAction("Connection Failed");

        public static AnalyticEventAction BasicScreenMode { get; } = new AnalyticEventAction("Basic Screen Mode");

        public override string ToString() {
            return _action;
        }
    }
}
