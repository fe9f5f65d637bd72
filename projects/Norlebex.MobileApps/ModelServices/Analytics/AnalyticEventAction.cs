/*
 * Defines a closed set of analytics event actions, each a single shared object wrapping a fixed
 * text. The constructor is private, so no code outside the class can make new actions. Every value
 * is created once, in declaration order, before any property returns it, and is exposed through a
 * read-only static property. IDefaultAnalyticsLogger.LogEvent takes one of these together with a
 * category and a label, and ToString yields the action's text.
 */
namespace Norlebex.MobileApps.ModelServices.Analytics
{
    /// <summary>
    /// Works like an enumeration with string values. Equals is not overridden and no other
    /// instances can exist, so two actions are equal exactly when they are the same static
    /// instance, and == compares them correctly.
    /// </summary>
    public class AnalyticEventAction
    {
        /// <summary>
        /// Text reported for the action. It is set once in the constructor and never changed, so
        /// the shared instances stay constant.
        /// </summary>
        private readonly string _action;

        /// <summary>
        /// Private, so the static fields below are the only instances. Adding an action means
        /// adding a field and a property here.
        /// </summary>
        private AnalyticEventAction(string action)
        {
            _action = Core.Guard.ArgumentNotNull(action, "action");
        }

        /// <summary>
        /// Each action pairs a private static readonly field, built during type initialization,
        /// with a getter that returns that same object every time.
        /// </summary>
        private static readonly AnalyticEventAction VolumeAbsoluteBackingField = new AnalyticEventAction("Volume Absolute");
        public static AnalyticEventAction VolumeAbsolute
        {
            get
            {
                return VolumeAbsoluteBackingField;
            }
        }

        private static readonly AnalyticEventAction VolumeRelativeBackingField = new AnalyticEventAction("Volume Relative");
        public static AnalyticEventAction VolumeRelative
        {
            get
            {
                return VolumeRelativeBackingField;
            }
        }

        private static readonly AnalyticEventAction ZoomControlBackingField = new AnalyticEventAction("Zoom Control");
        public static AnalyticEventAction ZoomControl
        {
            get
            {
                return ZoomControlBackingField;
            }
        }

        private static readonly AnalyticEventAction MuteBackingField = new AnalyticEventAction("Mute");
        public static AnalyticEventAction Mute
        {
            get
            {
                return MuteBackingField;
            }
        }

        /// <summary>
        /// The text is "CROS mute", with lower-case mute unlike the title-case texts around it, and
        /// ToString returns exactly this casing.
        /// </summary>
        private static readonly AnalyticEventAction CrosMuteBackingField = new AnalyticEventAction("CROS mute");
        public static AnalyticEventAction CrosMute
        {
            get
            {
                return CrosMuteBackingField;
            }
        }

        private static readonly AnalyticEventAction ToggleProgramChangeAbsoluteBackingField = new AnalyticEventAction("Toggle Program Change Absolute");
        public static AnalyticEventAction ToggleProgramChangeAbsolute
        {
            get
            {
                return ToggleProgramChangeAbsoluteBackingField;
            }
        }

        private static readonly AnalyticEventAction ToggleProgramChangeRelativeBackingField = new AnalyticEventAction("Toggle Program Change Relative");
        public static AnalyticEventAction ToggleProgramChangeRelative
        {
            get
            {
                return ToggleProgramChangeRelativeBackingField;
            }
        }

        private static readonly AnalyticEventAction StreamingProgramChangeActivateBackingField = new AnalyticEventAction("Streaming Program Change Activate");
        public static AnalyticEventAction StreamingProgramChangeActivate
        {
            get
            {
                return StreamingProgramChangeActivateBackingField;
            }
        }

        private static readonly AnalyticEventAction StreamingProgramChangeDeactivateBackingField = new AnalyticEventAction("Streaming Program Change Deactivate");
        public static AnalyticEventAction StreamingProgramChangeDeactivate
        {
            get
            {
                return StreamingProgramChangeDeactivateBackingField;
            }
        }

        private static readonly AnalyticEventAction StreamingProgramChangePauseBackingField = new AnalyticEventAction("Streaming Program Change Pause");
        public static AnalyticEventAction StreamingProgramChangePause
        {
            get
            {
                return StreamingProgramChangePauseBackingField;
            }
        }

        private static readonly AnalyticEventAction StreamingProgramChangeResumeBackingField = new AnalyticEventAction("Streaming Program Change Resume");
        public static AnalyticEventAction StreamingProgramChangeResume
        {
            get
            {
                return StreamingProgramChangeResumeBackingField;
            }
        }

        /// <summary>
        /// The text contains the word Change, which the property name leaves out, so searching logs
        /// by the property name will not find it.
        /// </summary>
        private static readonly AnalyticEventAction StreamingProgramVolumeRelativeBackingField = new AnalyticEventAction("Streaming Program Volume Change Relative");
        public static AnalyticEventAction StreamingProgramVolumeRelative
        {
            get
            {
                return StreamingProgramVolumeRelativeBackingField;
            }
        }

        /// <summary>
        /// DemoMode reports the text "Demo Mode Setting".
        /// </summary>
        private static readonly AnalyticEventAction DemoModeBackingField = new AnalyticEventAction("Demo Mode Setting");
        public static AnalyticEventAction DemoMode
        {
            get
            {
                return DemoModeBackingField;
            }
        }

        private static readonly AnalyticEventAction StartupProgramBackingField = new AnalyticEventAction("Startup Program");
        public static AnalyticEventAction StartupProgram
        {
            get
            {
                return StartupProgramBackingField;
            }
        }

        private static readonly AnalyticEventAction EnableCallerIdBackingField = new AnalyticEventAction("Enable Caller Id");
        public static AnalyticEventAction EnableCallerId
        {
            get
            {
                return EnableCallerIdBackingField;
            }
        }

        private static readonly AnalyticEventAction AlertModeBackingField = new AnalyticEventAction("Alert Mode");
        public static AnalyticEventAction AlertMode
        {
            get
            {
                return AlertModeBackingField;
            }
        }

        private static readonly AnalyticEventAction VoiceAlertLevelBackingField = new AnalyticEventAction("Voice Alert Level");
        /// <summary>
        /// The property is spelled VoiceAlertlevel while its field and text use Level, and callers
        /// must use this spelling.
        /// </summary>
        public static AnalyticEventAction VoiceAlertlevel
        {
            get
            {
                return VoiceAlertLevelBackingField;
            }
        }

        private static readonly AnalyticEventAction VoiceAlertLanguageBackingField = new AnalyticEventAction("Voice Alert Language");
        public static AnalyticEventAction VoiceAlertLanguage
        {
            get
            {
                return VoiceAlertLanguageBackingField;
            }
        }

        private static readonly AnalyticEventAction DuringCallFunctionBackingField = new AnalyticEventAction("During Call Function");
        public static AnalyticEventAction DuringCallFunction
        {
            get
            {
                return DuringCallFunctionBackingField;
            }
        }

        private static readonly AnalyticEventAction DialingFunctionBackingField = new AnalyticEventAction("Dialing Function");
        public static AnalyticEventAction DialingFunction
        {
            get
            {
                return DialingFunctionBackingField;
            }
        }

        /// <summary>
        /// LongSpeedDial reports the text "Speed Dial", without the word Long.
        /// </summary>
        private static readonly AnalyticEventAction LongSpeedDialBackingField = new AnalyticEventAction("Speed Dial");
        public static AnalyticEventAction LongSpeedDial
        {
            get
            {
                return LongSpeedDialBackingField;
            }
        }

        private static readonly AnalyticEventAction LockButtonsBackingField = new AnalyticEventAction("Lock Buttons");
        public static AnalyticEventAction LockButtons
        {
            get
            {
                return LockButtonsBackingField;
            }
        }


        /// <summary>
        /// Returns the stored text unchanged. This is the only way the text leaves the object, so
        /// it is what consumers see for the action.
        /// </summary>
        public override string ToString()
        {
            return _action;
        }
    }
}
