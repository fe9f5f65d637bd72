/*
 * Builds the label part of an analytics event. A few labels are fixed shared instances, like the
 * action and category types. The From methods instead create a new label on each call from the
 * ToString text of a fitting, program or streamer setting. Equals is not overridden, so labels
 * built by two calls for the same value are different objects; compare them through ToString.
 */
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.Model.Streamer.Configuration;

namespace Norlebex.MobileApps.ModelServices.Analytics
{
    public class AnalyticEventLabel
    {
        private readonly string _label;

        private AnalyticEventLabel(string label)
        {
            _label = Core.Guard.ArgumentNotNull(label, "label");
        }

        /// <summary>
        /// Each fixed label is created once and returned as the same object on every read.
        /// </summary>
        private static readonly AnalyticEventLabel IncreaseBackingField = new AnalyticEventLabel("Increase");
        public static AnalyticEventLabel Increase
        {
            get
            {
                return IncreaseBackingField;
            }
        }

        private static readonly AnalyticEventLabel DecreaseBackingField = new AnalyticEventLabel("Decrease");
        public static AnalyticEventLabel Decrease
        {
            get
            {
                return DecreaseBackingField;
            }
        }

        private static readonly AnalyticEventLabel DisableBackingField = new AnalyticEventLabel("Disable");
        public static AnalyticEventLabel Disable
        {
            get
            {
                return DisableBackingField;
            }
        }

        private static readonly AnalyticEventLabel EnableBackingField = new AnalyticEventLabel("Enable");
        public static AnalyticEventLabel Enable
        {
            get
            {
                return EnableBackingField;
            }
        }

        private static readonly AnalyticEventLabel NoneBackingField = new AnalyticEventLabel(string.Empty);
        public static AnalyticEventLabel None
        {
            get
            {
                return NoneBackingField;
            }
        }

        /// <summary>
        /// The label text is whatever ToString of the argument returns. For an enum that is the
        /// member name, so renaming a member changes the label reported.
        /// </summary>
        public static AnalyticEventLabel FromZoomPosition(ZoomPosition zoomPosition)
        {
            return new AnalyticEventLabel(zoomPosition.ToString());
        }

        /// <summary>
        /// Uses the descriptor's ProgramType rather than the descriptor itself, so toggle programs
        /// of one type share a label text. A null descriptor fails at the property access with a
        /// NullReferenceException.
        /// </summary>
        public static AnalyticEventLabel FromToggleProgram(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            return new AnalyticEventLabel(toggleProgramDescriptor.ProgramType.ToString());
        }

        /// <summary>
        /// Labels by StreamType, so streaming programs with the same stream type produce the same
        /// label text. As above, a null descriptor fails before the guard call is reached.
        /// </summary>
        public static AnalyticEventLabel FromStreamingProgram(IStreamingProgramDescriptor streamingProgramDescriptor)
        {
            return new AnalyticEventLabel(streamingProgramDescriptor.StreamType.ToString());
        }

        /// <summary>
        /// The remaining factories wrap a setting value's ToString in the same way, one method per
        /// setting type, so an event can carry the value that was chosen.
        /// </summary>
        public static AnalyticEventLabel FromAlertMode(AlertMode alertMode)
        {
            return new AnalyticEventLabel(alertMode.ToString());
        }

        public static AnalyticEventLabel FromVoiceAlertLevel(VoiceAlertLevel voiceAlertLevel)
        {
            return new AnalyticEventLabel(voiceAlertLevel.ToString());
        }

        public static AnalyticEventLabel FromVoiceAlertLanguage(VoiceAlertLanguage voiceAlertLanguage)
        {
            return new AnalyticEventLabel(voiceAlertLanguage.ToString());
        }

        public static AnalyticEventLabel FromDuringCallFunction(DuringCallFunction duringCallFunction)
        {
            return new AnalyticEventLabel(duringCallFunction.ToString());
        }

        public static AnalyticEventLabel FromDialingFunction(DialingFunction dialingFunction)
        {
            return new AnalyticEventLabel(dialingFunction.ToString());
        }

        /// <summary>
        /// Returns the label text. For factory-built labels this is the ToString of the value
        /// passed in.
        /// </summary>
        public override string ToString()
        {
            return _label;
        }
    }
}
