using Norlebex.MobileApps.Core.Analytics;

namespace Norlebex.MobileApps.Model.Analytics
{
    /// <summary>
    /// Standard analytic event actions
    /// </summary>
    public class AnalyticEventAction
    {
        /// <summary>
        /// Holds the exact text sent as the event action; it is fixed at construction and never
        /// changes afterwards.
        /// </summary>
        private readonly string _action;

        /// <summary>
        /// The constructor is private, so the static members below are the only actions that exist.
        /// Comparing two of them by reference works, because each property always returns the same
        /// instance.
        /// </summary>
        private AnalyticEventAction(string action)
        {
            // Refuses a null action text, so ToString never returns null.
            _action = Core.Guard.ArgumentNotNull(action, "action");
        }

        #region Static Members

        /// <summary>
        /// Battery analytic event action
        /// </summary>
        public static AnalyticEventAction Battery
        {
            get { return BatteryBackingField; }
        }

        /// <summary>
        /// The text includes spaces and capitals, as in "Program Duration". Changing it changes the
        /// action name recorded for every event logged after that, which splits the history of that
        /// action into two names.
        /// </summary>
        private static readonly AnalyticEventAction BatteryBackingField = new AnalyticEventAction("Battery");

        /// <summary>
        /// Program duration analytic event action
        /// </summary>
        public static AnalyticEventAction ProgramDuration
        {
            get { return ProgramDurationBackingField; }
        }

        private static readonly AnalyticEventAction ProgramDurationBackingField = new AnalyticEventAction("Program Duration");

        /// <summary>
        /// Streaming analytic event action
        /// </summary>
        public static AnalyticEventAction Streaming
        {
            get { return StreamingBackingField; }
        }

        private static readonly AnalyticEventAction StreamingBackingField = new AnalyticEventAction("Streaming");

        /// <summary>
        /// Streaming program available analytic event action
        /// </summary>
        public static AnalyticEventAction StreamingProgramAvailable
        {
            get { return StreamingProgramAvailableBackingField; }
        }

        private static readonly AnalyticEventAction StreamingProgramAvailableBackingField = new AnalyticEventAction("Streaming Program Available");

        /// <summary>
        /// Streaming program absent analytic event action
        /// </summary>
        public static AnalyticEventAction StreamingProgramAbsent
        {
            get { return StreamingProgramAbsentBackingField; }
        }

        private static readonly AnalyticEventAction StreamingProgramAbsentBackingField = new AnalyticEventAction("Streaming Program Absent");

        /// <summary>
        /// Streaming program resume analytic event action
        /// </summary>
        public static AnalyticEventAction StreamingProgramResume
        {
            get { return StreamingProgramResumeBackingField; }
        }

        private static readonly AnalyticEventAction StreamingProgramResumeBackingField = new AnalyticEventAction("Streaming Program Resume");

        /// <summary>
        /// Streaming program pause analytic event action
        /// </summary>
        public static AnalyticEventAction StreamingProgramPause
        {
            get { return StreamingProgramPauseBackingField; }
        }

        private static readonly AnalyticEventAction StreamingProgramPauseBackingField = new AnalyticEventAction("Streaming Program Pause");

        /// <summary>
        /// Change to toggle program absolute analytic event action
        /// </summary>
        public static AnalyticEventAction ToggleProgramChangeAbsolute
        {
            get { return ToggleProgramChangeAbsoluteBackingField; }
        }

        private static readonly AnalyticEventAction ToggleProgramChangeAbsoluteBackingField = new AnalyticEventAction("Toggle Program Change Absolute");

        /// <summary>
        /// Change to toggle program relative analytic event action
        /// </summary>
        public static AnalyticEventAction ToggleProgramChangeRelative
        {
            get { return ToggleProgramChangeRelativeBackingField; }
        }

        private static readonly AnalyticEventAction ToggleProgramChangeRelativeBackingField = new AnalyticEventAction("Toggle Program Change Relative");

        /// <summary>
        /// Volume adjustment analytic event action
        /// </summary>
        public static AnalyticEventAction VolumeRelative
        {
            // The property is named VolumeRelative, but the backing field is
            // VolumeAdjustmentBackingField. Both refer to the "Volume Relative" action.
            get { return VolumeAdjustmentBackingField; }
        }

        private static readonly AnalyticEventAction VolumeAdjustmentBackingField = new AnalyticEventAction("Volume Relative");

        #endregion

        #region Overrides

        /// <summary>
        /// Returns the action text itself, so this override is what gives the logger the value to
        /// record.
        /// </summary>
        public override string ToString()
        {
            return _action;
        }

        #endregion
    }
}
