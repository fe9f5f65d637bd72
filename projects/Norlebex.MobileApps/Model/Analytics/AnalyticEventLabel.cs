using System.Linq;
using Norlebex.MobileApps.Core.Analytics;

namespace Norlebex.MobileApps.Model.Analytics
{
    /// <summary>
    /// Standard analytic event labels
    /// </summary>
    public class AnalyticEventLabel
    {
        /// <summary>
        /// Holds the exact text sent as the event label; it is fixed at construction.
        /// </summary>
        private readonly string _label;

        /// <summary>
        /// The constructor is private. Labels come only from the fixed static instances or from the
        /// two From factory methods.
        /// </summary>
        private AnalyticEventLabel(string label)
        {
            // Refuses a null label text.
            _label = Core.Guard.ArgumentNotNull(label, "label");
        }

        #region Static Members

        /// <summary>
        /// Available analytic event label
        /// </summary>
        public static AnalyticEventLabel Available
        {
            get { return AvailableBackingField; }
        }

        private static readonly AnalyticEventLabel AvailableBackingField = new AnalyticEventLabel("Available");

        /// <summary>
        /// Absent analytic event label
        /// </summary>
        public static AnalyticEventLabel Absent
        {
            get { return AbsentBackingField; }
        }

        private static readonly AnalyticEventLabel AbsentBackingField = new AnalyticEventLabel("Absent");

        /// <summary>
        /// Increase analytic event label
        /// </summary>
        public static AnalyticEventLabel Increase
        {
            get { return IncreaseAdjustmentBackingField; }
        }

        private static readonly AnalyticEventLabel IncreaseAdjustmentBackingField = new AnalyticEventLabel("Increase");

        /// <summary>
        /// Decrease analytic event label
        /// </summary>
        public static AnalyticEventLabel Decrease
        {
            get { return DecreaseAdjustmentBackingField; }
        }

        private static readonly AnalyticEventLabel DecreaseAdjustmentBackingField = new AnalyticEventLabel("Decrease");

        /// <summary>
        /// Enabled analytic event label
        /// </summary>
        public static AnalyticEventLabel Enabled
        {
            get { return EnabledBackingField; }
        }

        /// <summary>
        /// Both fields are static readonly and are only read through properties. The order of their
        /// declarations does not change which text each property returns: Enabled returns "Enabled"
        /// and Disabled returns "Disabled".
        /// </summary>
        private static readonly AnalyticEventLabel DisabledBackingField = new AnalyticEventLabel("Disabled");

        /// <summary>
        /// Disabled analytic event label
        /// </summary>
        public static AnalyticEventLabel Disabled
        {
            get { return DisabledBackingField; }
        }

        private static readonly AnalyticEventLabel EnabledBackingField = new AnalyticEventLabel("Enabled");

        /// <summary>
        /// Status analytic event label
        /// </summary>
        public static AnalyticEventLabel Status
        {
            get { return StatusBackingField; }
        }

        private static readonly AnalyticEventLabel StatusBackingField = new AnalyticEventLabel("Status");

        /// <summary>
        /// None analytic event label
        /// </summary>
        public static AnalyticEventLabel None
        {
            get { return NoneBackingField; }
        }

        private static readonly AnalyticEventLabel NoneBackingField = new AnalyticEventLabel("None");

        /// <summary>
        /// ProgramType analytic event label from toggle program descriptor
        /// </summary>
        /// <param name="toggleProgramDescriptor">Toggle program descriptor</param>
        /// <returns>ProgramType analytic event label</returns>
        public static AnalyticEventLabel FromToggleProgram(ProgramManagement.Toggle.IToggleProgramDescriptor toggleProgramDescriptor)
        {
            // The label text is whatever the ProgramType's ToString returns. If ProgramType is an
            // enum, renaming one of its members also renames the recorded label. A null descriptor
            // throws before the guard is reached.
            return new AnalyticEventLabel(toggleProgramDescriptor.ProgramType.ToString());
        }

        /// <summary>
        /// StreamType analytic event label from streaming program descriptor
        /// </summary>
        /// <param name="streamingProgramDescriptor">Streaming program descriptor</param>
        /// <returns>StreamType analytic event label</returns>
        public static AnalyticEventLabel FromStreamingProgram(ProgramManagement.Streaming.IStreamingProgramDescriptor streamingProgramDescriptor)
        {
            // Works the same way as FromToggleProgram, but uses StreamType: the label follows the
            // ToString text of StreamType, and each call creates a new instance.
            return new AnalyticEventLabel(streamingProgramDescriptor.StreamType.ToString());
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            return _label;
        }

        #endregion
    }
}
