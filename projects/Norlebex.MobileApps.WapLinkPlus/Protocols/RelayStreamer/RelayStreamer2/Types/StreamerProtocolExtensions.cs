/*
 * Translates between the app's own enums and the RelayStreamer_2 protocol enums. The enums cover
 * alert mode, voice level and language, button long-press functions, key actions and battery
 * state. Conversions toward the protocol throw when a value has no mapping. Conversions from the
 * protocol fall back to the app enum's Unknown member, so a device value outside the known cases
 * still yields a result. The button methods work in pairs: ToDialingConfigElement or
 * ToDuringCallConfigElement picks the config element a button's long press is stored under, and
 * ToWap with the same button picks the matching protocol enum and returns its value as an int.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;
using static Norlebex.Wap.Papi.Protocols.RelayStreamer_2;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2.Types
{
    // added wap protocol specific methods to default system types (via extension methods)
    // so that internal code has not to know about wap protocol specific types
    internal static class StreamerProtocolExtensions
    {
        /// <summary>
        /// Only Beep and Voice have a protocol counterpart. Any other value, including
        /// AlertMode.Unknown, ends in an exception, either from the guard or from the throw after
        /// the switch.
        /// </summary>
        public static BeepOrVoiceEnum ToWap(this AlertMode alertMode)
        {
            Guard.ArgumentIsDefined(alertMode, "AlertMode");

            switch (alertMode)
            {
                case AlertMode.Beep: return BeepOrVoiceEnum.Beep;
                case AlertMode.Voice: return BeepOrVoiceEnum.Voice;
            }

            throw new ArgumentException("Unhandled AlertMode conversion", "alertMode");
        }

        /// <summary>
        /// Any value other than Beep or Voice becomes AlertMode.Unknown instead of throwing. A
        /// round trip through ToWap and back returns the original for both mapped modes.
        /// </summary>
        public static AlertMode FromWap(this BeepOrVoiceEnum beepOrVoice)
        {
            switch (beepOrVoice)
            {
                case BeepOrVoiceEnum.Beep: return AlertMode.Beep;
                case BeepOrVoiceEnum.Voice: return AlertMode.Voice;
            }

            return AlertMode.Unknown;
        }

        /// <summary>
        /// All four levels map to the protocol member of the same name. None is a real setting sent
        /// to the device; Unknown is not, and it ends in an exception like any unmapped value.
        /// </summary>
        public static VoiceAlertModeEnum ToWap(this VoiceAlertLevel level)
        {
            Guard.ArgumentIsDefined(level, "level");

            switch (level)
            {
                case VoiceAlertLevel.None: return VoiceAlertModeEnum.None;
                case VoiceAlertLevel.WarningsOnly: return VoiceAlertModeEnum.WarningsOnly;
                case VoiceAlertLevel.Standard: return VoiceAlertModeEnum.Standard;
                case VoiceAlertLevel.Detailed: return VoiceAlertModeEnum.Detailed;
            }

            throw new ArgumentException("Unhandled VoiceAlertLevel conversion", "level");
        }

        /// <summary>
        /// Reverse of the level mapping above. A protocol value outside the four handled members
        /// yields VoiceAlertLevel.Unknown, so reading a newer or unexpected device setting never
        /// throws here.
        /// </summary>
        public static VoiceAlertLevel FromWap(this VoiceAlertModeEnum mode)
        {
            switch (mode)
            {
                case VoiceAlertModeEnum.None: return VoiceAlertLevel.None;
                case VoiceAlertModeEnum.WarningsOnly: return VoiceAlertLevel.WarningsOnly;
                case VoiceAlertModeEnum.Standard: return VoiceAlertLevel.Standard;
                case VoiceAlertModeEnum.Detailed: return VoiceAlertLevel.Detailed;
            }

            return VoiceAlertLevel.Unknown;
        }

        /// <summary>
        /// Ten languages map one to one by name. Adding a language to VoiceAlertLanguage needs a
        /// case here, or sending it throws, and a matching case in the reverse method below.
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
            }

            throw new ArgumentException("Unhandled VoiceAlertLanguage conversion", "language");
        }

        /// <summary>
        /// Any protocol language outside the ten handled ones reads back as
        /// VoiceAlertLanguage.Unknown rather than failing.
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
            }

            return VoiceAlertLanguage.Unknown;
        }

        /// <summary>
        /// Selects where a button's long-press dialing function is stored: Main uses
        /// MainButtonLong, Connect uses FunctionButtonLong. There is no guard, so any other button
        /// value goes straight to the throw.
        /// </summary>
        public static ConfigElement ToDialingConfigElement(this StreamerButton button)
        {
            switch (button)
            {
                case StreamerButton.Main: return ConfigElement.MainButtonLong;
                case StreamerButton.Connect: return ConfigElement.FunctionButtonLong;
            }

            throw new ArgumentException("Unhandled StreamerButton conversion", "button");
        }

        /// <summary>
        /// During-call counterpart of the method above. Use it with ToWap(DuringCallFunction,
        /// button) for the same button, so the value written matches the element it is stored
        /// under.
        /// </summary>
        public static ConfigElement ToDuringCallConfigElement(this StreamerButton button)
        {
            switch (button)
            {
                case StreamerButton.Main: return ConfigElement.MainButtonLongDuringPhoneCall;
                case StreamerButton.Connect: return ConfigElement.FunctionButtonLongDuringPhoneCall;
            }

            throw new ArgumentException("Unhandled StreamerButton conversion", "button");
        }

        /// <summary>
        /// Returns an int because the target enum depends on the button. For example, Redial with
        /// Connect takes the Connect branch and returns (int)FunctionButtonLongEnum.LastNoDial. The
        /// button is checked first, so a bad button gives InvalidOperationException even when the
        /// function is also unmapped.
        /// </summary>
        public static int ToWap(this DialingFunction function, StreamerButton button)
        {
            switch (button)
            {
                case StreamerButton.Main:
                    switch (function)
                    {
                        case DialingFunction.None: return (int) MainButtonLongEnum.None;
                        case DialingFunction.VoiceDial: return (int) MainButtonLongEnum.VoiceDial;
                        // Redial is stored as LastNoDial and SpeedDial as PredefinedDialNumber.
                        // The FromWap overloads below undo exactly these pairs.
                        case DialingFunction.Redial: return (int) MainButtonLongEnum.LastNoDial;
                        case DialingFunction.SpeedDial: return (int) MainButtonLongEnum.PredefinedDialNumber;
                    }
                    // Reached for DialingFunction.Unknown or any value not listed, since this
                    // method has no guard.
                    throw new ArgumentException("Unhandled DialingFunction conversion", "function");

                case StreamerButton.Connect:
                    switch (function)
                    {
                        case DialingFunction.None: return (int) FunctionButtonLongEnum.None;
                        case DialingFunction.VoiceDial: return (int) FunctionButtonLongEnum.VoiceDial;
                        case DialingFunction.Redial: return (int) FunctionButtonLongEnum.LastNoDial;
                        case DialingFunction.SpeedDial: return (int) FunctionButtonLongEnum.PredefinedDialNumber;
                    }
                    throw new ArgumentException("Unhandled DialingFunction conversion", "function");

                default:
                    // A different exception type than the unmapped-function cases, so callers can
                    // tell a bad button from a bad function.
                    throw new InvalidOperationException("Invalid StreamerButton value");
            }
        }

        /// <summary>
        /// Same two-level structure as the dialing version, with three during-call functions per
        /// button. Transfer is stored as TransferCall and Hold as HoldCall.
        /// </summary>
        public static int ToWap(this DuringCallFunction function, StreamerButton button)
        {
            switch (button)
            {
                case StreamerButton.Main:
                    switch (function)
                    {
                        case DuringCallFunction.None: return (int) MainButtonLongDuringPhoneCallEnum.None;
                        case DuringCallFunction.Transfer: return (int) MainButtonLongDuringPhoneCallEnum.TransferCall;
                        case DuringCallFunction.Hold: return (int) MainButtonLongDuringPhoneCallEnum.HoldCall;
                    }
                    throw new ArgumentException("Unhandled DuringCallFunction conversion", "function");

                case StreamerButton.Connect:
                    switch (function)
                    {
                        case DuringCallFunction.None: return (int) FunctionButtonLongDuringPhoneCallEnum.None;
                        case DuringCallFunction.Transfer: return (int) FunctionButtonLongDuringPhoneCallEnum.TransferCall;
                        case DuringCallFunction.Hold: return (int) FunctionButtonLongDuringPhoneCallEnum.HoldCall;
                    }
                    throw new ArgumentException("Unhandled DuringCallFunction conversion", "function");

                default:
                    // Any button other than Main or Connect lands here whatever the function is.
                    throw new InvalidOperationException("Invalid StreamerButton value");
            }
        }

        /// <summary>
        /// Reads the Main button's stored value. The protocol's VoiceDial is shown in
        /// the app as VoiceDial.
        /// </summary>
        public static DialingFunction FromWap(this MainButtonLongEnum configValue)
        {
            switch(configValue)
            {
                case MainButtonLongEnum.None: return DialingFunction.None;
                case MainButtonLongEnum.VoiceDial: return DialingFunction.VoiceDial;
                // Reverse of the Redial and SpeedDial renaming used when writing, so a stored
                // LastNoDial reads back as Redial.
                case MainButtonLongEnum.LastNoDial: return DialingFunction.Redial;
                case MainButtonLongEnum.PredefinedDialNumber: return DialingFunction.SpeedDial;
            }

            // An unrecognised stored value gives Unknown rather than an exception, so reading a
            // device config always produces a value.
            return DialingFunction.Unknown;
        }

        /// <summary>
        /// Reads the Connect button's stored dialing value. The caller chooses the overload by
        /// casting the raw value to the enum matching the config element it read; casting to the
        /// Main button's enum would run the wrong mapping.
        /// </summary>
        public static DialingFunction FromWap(this FunctionButtonLongEnum configValue)
        {
            switch (configValue)
            {
                case FunctionButtonLongEnum.None: return DialingFunction.None;
                case FunctionButtonLongEnum.VoiceDial: return DialingFunction.VoiceDial;
                case FunctionButtonLongEnum.LastNoDial: return DialingFunction.Redial;
                case FunctionButtonLongEnum.PredefinedDialNumber: return DialingFunction.SpeedDial;
            }

            return DialingFunction.Unknown;
        }

        /// <summary>
        /// Reads the Main button's during-call value: TransferCall becomes Transfer, HoldCall
        /// becomes Hold, and anything else becomes Unknown.
        /// </summary>
        public static DuringCallFunction FromWap(this MainButtonLongDuringPhoneCallEnum configValue)
        {
            switch (configValue)
            {
                case MainButtonLongDuringPhoneCallEnum.None: return DuringCallFunction.None;
                case MainButtonLongDuringPhoneCallEnum.TransferCall: return DuringCallFunction.Transfer;
                case MainButtonLongDuringPhoneCallEnum.HoldCall: return DuringCallFunction.Hold;
            }

            return DuringCallFunction.Unknown;
        }

        /// <summary>
        /// Connect-button counterpart of the method above, with the same fallback to Unknown.
        /// </summary>
        public static DuringCallFunction FromWap(this FunctionButtonLongDuringPhoneCallEnum configValue)
        {
            switch (configValue)
            {
                case FunctionButtonLongDuringPhoneCallEnum.None: return DuringCallFunction.None;
                case FunctionButtonLongDuringPhoneCallEnum.TransferCall: return DuringCallFunction.Transfer;
                case FunctionButtonLongDuringPhoneCallEnum.HoldCall: return DuringCallFunction.Hold;
            }

            return DuringCallFunction.Unknown;
        }

        /// <summary>
        /// KeysUnlocked maps to the protocol's KeysUnlocked. This method has no guard, so Unknown
        /// and undefined values both reach the throw.
        /// </summary>
        public static Wap.Papi.Protocols.RelayStreamer_2.KeyAction ToWap(this RelayStreamer.Types.KeyAction action)
        {
            // The two KeyAction enums share member names, so each case maps a name to the same
            // name on the other side.
            switch (action)
            {
                case RelayStreamer.Types.KeyAction.VolumeUp: return Wap.Papi.Protocols.RelayStreamer_2.KeyAction.VolumeUp;
                case RelayStreamer.Types.KeyAction.VolumeDown: return Wap.Papi.Protocols.RelayStreamer_2.KeyAction.VolumeDown;
                case RelayStreamer.Types.KeyAction.KeysLocked: return Wap.Papi.Protocols.RelayStreamer_2.KeyAction.KeysLocked;
                case RelayStreamer.Types.KeyAction.KeysUnlocked: return Wap.Papi.Protocols.RelayStreamer_2.KeyAction.KeysUnlocked;
            }

            throw new ArgumentException("Unhandled KeyAction conversion", "action");
        }

        /// <summary>
        /// Protocol key actions outside the four handled ones come back as the app's Unknown
        /// member.
        /// </summary>
        public static RelayStreamer.Types.KeyAction FromWap(this Wap.Papi.Protocols.RelayStreamer_2.KeyAction action)
        {
            switch (action)
            {
                case Wap.Papi.Protocols.RelayStreamer_2.KeyAction.VolumeUp: return RelayStreamer.Types.KeyAction.VolumeUp;
                case Wap.Papi.Protocols.RelayStreamer_2.KeyAction.VolumeDown: return RelayStreamer.Types.KeyAction.VolumeDown;
                case Wap.Papi.Protocols.RelayStreamer_2.KeyAction.KeysLocked: return RelayStreamer.Types.KeyAction.KeysLocked;
                case Wap.Papi.Protocols.RelayStreamer_2.KeyAction.KeysUnlocked: return RelayStreamer.Types.KeyAction.KeysUnlocked;
            }

            return RelayStreamer.Types.KeyAction.Unknown;
        }

        /// <summary>
        /// Only the protocol-to-app direction exists for battery state in this class. The default
        /// branch turns every unlisted protocol value into Unknown, which has the same effect as
        /// the fall-through returns in the other FromWap methods.
        /// </summary>
        public static RelayStreamer.Types.BatteryState FromWap(this Wap.Papi.Protocols.RelayStreamer_2.BatteryState batteryState)
        {
            switch (batteryState)
            {
                case Wap.Papi.Protocols.RelayStreamer_2.BatteryState.VeryLow: return RelayStreamer.Types.BatteryState.VeryLow;
                case Wap.Papi.Protocols.RelayStreamer_2.BatteryState.Low: return RelayStreamer.Types.BatteryState.Low;
                case Wap.Papi.Protocols.RelayStreamer_2.BatteryState.Medium: return RelayStreamer.Types.BatteryState.Medium;
                case Wap.Papi.Protocols.RelayStreamer_2.BatteryState.Full: return RelayStreamer.Types.BatteryState.Full;
                default: return RelayStreamer.Types.BatteryState.Unknown;
            }
        }
    }
}
