/*
 * Converts values in both directions between the library's streamer types and the WAP Relay
 * Streamer types. The ToWap methods validate their input and throw on any value they cannot map,
 * Unknown included. The FromWap methods never throw and return Unknown for any unrecognised WAP
 * value. For every mapped value the two directions round-trip: FromWap(ToWap(x)) returns x. The
 * long-press button functions convert to a plain int, because the Main and Connect buttons each
 * use their own WAP enum. Separate helpers pick the config element that stores each button's
 * setting.
 */
using System;

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types;
using Norlebex.Wap.Papi.Protocols.RelayStreamer;

using KeyAction = Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types.KeyAction;


namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1.Types
{
    /// <summary>
    /// Extension methods, so callers write value.ToWap() or wapValue.FromWap().
    /// </summary>
    internal static class StreamerProtocolExtensions
    {
        /// <summary>
        /// Throws on AlertMode.Unknown and on any other unmapped value; it never sends an unknown
        /// mode to the device.
        /// </summary>
        public static BeepOrVoiceEnum ToWap(this AlertMode alertMode)
        {
            // Rejects numeric values that are not declared members of the enum before the switch
            // runs.
            Guard.ArgumentIsDefined(alertMode, "AlertMode");

            switch (alertMode)
            {
                case AlertMode.Beep: return BeepOrVoiceEnum.BEEP;
                case AlertMode.Voice: return BeepOrVoiceEnum.VOICE;
                // Reached by declared members that have no WAP counterpart, such as
                // AlertMode.Unknown.
                default: throw new ArgumentException("Unhandled AlertMode conversion", "alertMode");
            }
        }


        /// <summary>
        /// Tolerant inverse of the method above: any WAP value other than BEEP or VOICE becomes
        /// AlertMode.Unknown instead of throwing.
        /// </summary>
        public static AlertMode FromWap(this BeepOrVoiceEnum beepOrVoice)
        {
            switch (beepOrVoice)
            {
                case BeepOrVoiceEnum.BEEP: return AlertMode.Beep;
                case BeepOrVoiceEnum.VOICE: return AlertMode.Voice;
                default: return AlertMode.Unknown;
            }
        }


        /// <summary>
        /// Maps four levels one to one; None becomes VoiceOff. VoiceAlertLevel.Unknown passes the
        /// guard but ends in the default branch and throws.
        /// </summary>
        public static VoiceAlertModeEnum ToWap(this VoiceAlertLevel level)
        {
            Guard.ArgumentIsDefined(level, "level");

            switch (level)
            {
                case VoiceAlertLevel.None: return VoiceAlertModeEnum.VoiceOff;
                case VoiceAlertLevel.WarningsOnly: return VoiceAlertModeEnum.AlertsWarningsOnly;
                case VoiceAlertLevel.Standard: return VoiceAlertModeEnum.AlertsStandard;
                case VoiceAlertLevel.Detailed: return VoiceAlertModeEnum.AlertsDetailed;
                default: throw new ArgumentException("Unhandled VoiceAlertLevel conversion", "level");
            }
        }


        /// <summary>
        /// Never throws, so an unrecognised device mode becomes VoiceAlertLevel.Unknown.
        /// </summary>
        public static VoiceAlertLevel FromWap(this VoiceAlertModeEnum mode)
        {
            switch (mode)
            {
                case VoiceAlertModeEnum.VoiceOff: return VoiceAlertLevel.None;
                case VoiceAlertModeEnum.AlertsWarningsOnly: return VoiceAlertLevel.WarningsOnly;
                case VoiceAlertModeEnum.AlertsStandard: return VoiceAlertLevel.Standard;
                case VoiceAlertModeEnum.AlertsDetailed: return VoiceAlertLevel.Detailed;
                default: return VoiceAlertLevel.Unknown;
            }
        }


        /// <summary>
        /// Ten languages map by identical names; any other value, Unknown included, throws after
        /// the guard.
        /// </summary>
        public static VoiceLangEnum ToWap(this VoiceAlertLanguage language)
        {
            Guard.ArgumentIsDefined(language, "language");

            switch (language)
            {
                case VoiceAlertLanguage.AmericanEnglish: return VoiceLangEnum.AmericanEnglish;
                case VoiceAlertLanguage.French: return VoiceLangEnum.French;
                case VoiceAlertLanguage.Italian: return VoiceLangEnum.Italian;
                case VoiceAlertLanguage.German: return VoiceLangEnum.German;
                case VoiceAlertLanguage.SpanishEuropean: return VoiceLangEnum.SpanishEuropean;
                case VoiceAlertLanguage.BrazilianPortuguese: return VoiceLangEnum.BrazilianPortuguese;
                case VoiceAlertLanguage.MandarinChinese: return VoiceLangEnum.MandarinChinese;
                case VoiceAlertLanguage.Polish: return VoiceLangEnum.Polish;
                case VoiceAlertLanguage.Dutch: return VoiceLangEnum.Dutch;
                case VoiceAlertLanguage.Japanese: return VoiceLangEnum.Japanese;
                default: throw new ArgumentException("Unhandled VoiceAlertLanguage conversion", "language");

            }
        }


        /// <summary>
        /// Same ten pairs as ToWap read backwards; any other WAP language becomes
        /// VoiceAlertLanguage.Unknown.
        /// </summary>
        public static VoiceAlertLanguage FromWap(this VoiceLangEnum language)
        {
            switch (language)
            {
                case VoiceLangEnum.AmericanEnglish: return VoiceAlertLanguage.AmericanEnglish;
                case VoiceLangEnum.French: return VoiceAlertLanguage.French;
                case VoiceLangEnum.Italian: return VoiceAlertLanguage.Italian;
                case VoiceLangEnum.German: return VoiceAlertLanguage.German;
                case VoiceLangEnum.SpanishEuropean: return VoiceAlertLanguage.SpanishEuropean;
                case VoiceLangEnum.BrazilianPortuguese: return VoiceAlertLanguage.BrazilianPortuguese;
                case VoiceLangEnum.MandarinChinese: return VoiceAlertLanguage.MandarinChinese;
                case VoiceLangEnum.Polish: return VoiceAlertLanguage.Polish;
                case VoiceLangEnum.Dutch: return VoiceAlertLanguage.Dutch;
                case VoiceLangEnum.Japanese: return VoiceAlertLanguage.Japanese;
                default: return VoiceAlertLanguage.Unknown;
            }
        }


        /// <summary>
        /// Selects the config element that holds a button's function while dialing. For example,
        /// Connect selects STREAMER_CALL_SHORT_CMD_CON. Any other button throws, with no guard
        /// first.
        /// </summary>
        public static ConfigElement ToDialingConfigElement(this StreamerButton button)
        {
            switch (button)
            {
                case StreamerButton.Main: return ConfigElement.STREAMER_CALL_SHORT_CMD_MAIN;
                case StreamerButton.Connect: return ConfigElement.STREAMER_CALL_SHORT_CMD_CON;
                default: throw new ArgumentException("Unhandled StreamerButton conversion", "button");
            }
        }


        /// <summary>
        /// Counterpart for the during-call setting; pair it with ToWap(DuringCallFunction, button)
        /// to write a value that matches the element.
        /// </summary>
        public static ConfigElement ToDuringCallConfigElement(this StreamerButton button)
        {
            switch (button)
            {
                case StreamerButton.Main: return ConfigElement.STREAMER_DUR_DIAL_SHORT_CMD_MAIN;
                case StreamerButton.Connect: return ConfigElement.STREAMER_DUR_DIAL_SHORT_CMD_CON;
                default: throw new ArgumentException("Unhandled StreamerButton conversion", "button");
            }
        }


        /// <summary>
        /// Returns an int because the target enum depends on the button. For example, Redial on
        /// Connect gives (int)FunctionButtonLongEnum.REDIAL, while Redial on Main gives
        /// (int)MainButtonLongEnum.REDIAL.
        /// </summary>
        public static int ToWap(this DialingFunction function, StreamerButton button)
        {
            // The button is checked first, so an invalid button throws InvalidOperationException
            // even when the function is valid.
            switch (button)
            {
                case StreamerButton.Main:
                    switch (function)
                    {
                        case DialingFunction.None: return (int)Norlebex.Wap.Papi.Protocols.RelayStreamer.MainButtonLongEnum.NONE;
                        case DialingFunction.VoiceDial: return (int)Norlebex.Wap.Papi.Protocols.RelayStreamer.MainButtonLongEnum.VOICEDIAL;
                        case DialingFunction.Redial: return (int)Norlebex.Wap.Papi.Protocols.RelayStreamer.MainButtonLongEnum.REDIAL;
                        case DialingFunction.SpeedDial: return (int)Norlebex.Wap.Papi.Protocols.RelayStreamer.MainButtonLongEnum.SPEEDDIAL;
                        // DialingFunction.Unknown lands here, and so does any undeclared value,
                        // since this method has no guard.
                        default: throw new ArgumentException("Unhandled DialingFunction conversion", "function");
                    }

                case StreamerButton.Connect:
                    switch (function)
                    {
                        case DialingFunction.None: return (int)Norlebex.Wap.Papi.Protocols.RelayStreamer.FunctionButtonLongEnum.NONE;
                        case DialingFunction.VoiceDial: return (int)Norlebex.Wap.Papi.Protocols.RelayStreamer.FunctionButtonLongEnum.VOICEDIAL;
                        case DialingFunction.Redial: return (int)Norlebex.Wap.Papi.Protocols.RelayStreamer.FunctionButtonLongEnum.REDIAL;
                        case DialingFunction.SpeedDial: return (int)Norlebex.Wap.Papi.Protocols.RelayStreamer.FunctionButtonLongEnum.SPEEDDIAL;
                        default: throw new ArgumentException("Unhandled DialingFunction conversion", "function");
                    }

                // An unsupported button gives InvalidOperationException, not ArgumentException,
                // unlike an unsupported function.
                default: throw new InvalidOperationException("Invalid StreamerButton value");
            }
        }


        /// <summary>
        /// Same two-level choice as the dialing overload, over three functions. For example, Hold
        /// on Main gives (int)MainButtonLongDuringPhoneCallEnum.HOLD.
        /// </summary>
        public static int ToWap(this DuringCallFunction function, StreamerButton button)
        {
            switch (button)
            {
                case StreamerButton.Main:
                    switch (function)
                    {
                        case DuringCallFunction.None: return (int)Norlebex.Wap.Papi.Protocols.RelayStreamer.MainButtonLongDuringPhoneCallEnum.NONE;
                        case DuringCallFunction.Transfer: return (int)Norlebex.Wap.Papi.Protocols.RelayStreamer.MainButtonLongDuringPhoneCallEnum.TRANSFER;
                        case DuringCallFunction.Hold: return (int)Norlebex.Wap.Papi.Protocols.RelayStreamer.MainButtonLongDuringPhoneCallEnum.HOLD;
                        // DuringCallFunction.Unknown also throws here.
                        default: throw new ArgumentException("Unhandled DuringCallFunction conversion", "function");
                    }

                case StreamerButton.Connect:
                    switch (function)
                    {
                        case DuringCallFunction.None: return (int)Norlebex.Wap.Papi.Protocols.RelayStreamer.FunctionButtonLongDuringPhoneCallEnum.NONE;
                        case DuringCallFunction.Transfer: return (int)Norlebex.Wap.Papi.Protocols.RelayStreamer.FunctionButtonLongDuringPhoneCallEnum.TRANSFER;
                        case DuringCallFunction.Hold: return (int)Norlebex.Wap.Papi.Protocols.RelayStreamer.FunctionButtonLongDuringPhoneCallEnum.HOLD;
                        default: throw new ArgumentException("Unhandled DuringCallFunction conversion", "function");
                    }

                default: throw new InvalidOperationException("Invalid StreamerButton value");
            }
        }


        /// <summary>
        /// To read a value back, the int must first be cast to the enum of the same button, then
        /// passed to the matching overload. Here that is MainButtonLongEnum for Main.
        /// </summary>
        public static DialingFunction FromWap(this MainButtonLongEnum configValue)
        {
            switch (configValue)
            {
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.MainButtonLongEnum.NONE: return DialingFunction.None;
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.MainButtonLongEnum.VOICEDIAL: return DialingFunction.VoiceDial;
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.MainButtonLongEnum.REDIAL: return DialingFunction.Redial;
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.MainButtonLongEnum.SPEEDDIAL: return DialingFunction.SpeedDial;
                // An unrecognised value gives Unknown rather than an exception.
                default: return DialingFunction.Unknown;
            }
        }


        /// <summary>
        /// Inverse for the Connect button's dialing values; it mirrors the Main overload case for
        /// case.
        /// </summary>
        public static DialingFunction FromWap(this FunctionButtonLongEnum configValue)
        {
            switch (configValue)
            {
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.FunctionButtonLongEnum.NONE: return DialingFunction.None;
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.FunctionButtonLongEnum.VOICEDIAL: return DialingFunction.VoiceDial;
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.FunctionButtonLongEnum.REDIAL: return DialingFunction.Redial;
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.FunctionButtonLongEnum.SPEEDDIAL: return DialingFunction.SpeedDial;
                default: return DialingFunction.Unknown;
            }
        }


        /// <summary>
        /// Reads back the Main button's during-call setting; any value besides NONE, TRANSFER and
        /// HOLD becomes Unknown.
        /// </summary>
        public static DuringCallFunction FromWap(this MainButtonLongDuringPhoneCallEnum configValue)
        {
            switch (configValue)
            {
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.MainButtonLongDuringPhoneCallEnum.NONE: return DuringCallFunction.None;
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.MainButtonLongDuringPhoneCallEnum.TRANSFER: return DuringCallFunction.Transfer;
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.MainButtonLongDuringPhoneCallEnum.HOLD: return DuringCallFunction.Hold;
                default: return DuringCallFunction.Unknown;
            }
        }


        /// <summary>
        /// Same mapping for the Connect button's during-call enum.
        /// </summary>
        public static DuringCallFunction FromWap(this FunctionButtonLongDuringPhoneCallEnum configValue)
        {
            switch (configValue)
            {
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.FunctionButtonLongDuringPhoneCallEnum.NONE: return DuringCallFunction.None;
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.FunctionButtonLongDuringPhoneCallEnum.TRANSFER: return DuringCallFunction.Transfer;
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.FunctionButtonLongDuringPhoneCallEnum.HOLD: return DuringCallFunction.Hold;
                default: return DuringCallFunction.Unknown;
            }
        }


        /// <summary>
        /// No guard runs here, so KeyAction.Unknown and undeclared values both reach the default
        /// branch and throw ArgumentException.
        /// </summary>
        public static Norlebex.Wap.Papi.Protocols.RelayStreamer.KeyAction ToWap(this KeyAction action)
        {
            switch (action)
            {
                case KeyAction.VolumeUp: return Norlebex.Wap.Papi.Protocols.RelayStreamer.KeyAction.ACTION_VOLUMEUP;
                case KeyAction.VolumeDown: return Norlebex.Wap.Papi.Protocols.RelayStreamer.KeyAction.ACTION_VOLDOWN;
                case KeyAction.KeysLocked: return Norlebex.Wap.Papi.Protocols.RelayStreamer.KeyAction.ACTION_KEYLOCK;
                case KeyAction.KeysUnlocked: return Norlebex.Wap.Papi.Protocols.RelayStreamer.KeyAction.ACTION_KEYUNLOCK;
                default: throw new ArgumentException("Unhandled KeyAction conversion", "action");
            }
        }


        /// <summary>
        /// RelayStreamerMasterCallbacks uses this for incoming key indications; an unmapped code
        /// becomes KeyAction.Unknown, so the handler never throws.
        /// </summary>
        public static KeyAction FromWap(this Norlebex.Wap.Papi.Protocols.RelayStreamer.KeyAction action)
        {
            switch (action)
            {
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.KeyAction.ACTION_VOLUMEUP: return KeyAction.VolumeUp;
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.KeyAction.ACTION_VOLDOWN: return KeyAction.VolumeDown;
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.KeyAction.ACTION_KEYLOCK: return KeyAction.KeysLocked;
                case Norlebex.Wap.Papi.Protocols.RelayStreamer.KeyAction.ACTION_KEYUNLOCK: return KeyAction.KeysUnlocked;
                default: return KeyAction.Unknown;
            }
        }
    }
}
