using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;
using Norlebex.Wap.Papi.Protocols.RelayStreamer;
using AlertMode = Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types.AlertMode;
using ConfigElement = Norlebex.Wap.Papi.Protocols.RelayStreamer.ConfigElement;
using KeyAction = Norlebex.Wap.Papi.Protocols.RelayStreamer.KeyAction;
using StreamerTypes = Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;
using WapRelayStreamer = Norlebex.Wap.Papi.Protocols.RelayStreamer.RelayStreamer;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1.Types
{
    /// <summary>
    /// Maps app-side streamer settings to protocol enums and back. ToWap methods throw on values
    /// they cannot map, because sending a guessed value to the device is worse than failing.
    /// FromWap methods never throw and return Unknown instead, so a newer or unexpected device
    /// value cannot break reading.
    /// </summary>
    internal static class StreamerProtocolExtensions
    {
        #region StreamerProtocolTypes conversion

        public static BeepOrVoiceEnum ToWap(this AlertMode alertMode)
        {
            // Rejects values outside the enum before the switch. A defined value with no case,
            // such as AlertMode.Unknown, still reaches the default and throws.
            Guard.ArgumentIsDefined(alertMode, "AlertMode");

            switch (alertMode)
            {
                case AlertMode.Beep:
                    return BeepOrVoiceEnum.beep;
                case AlertMode.Voice:
                    return BeepOrVoiceEnum.voice;
                default:
                    throw new ArgumentException("Unhandled AlertMode conversion", "alertMode");
            }
        }

        /// <summary>
        /// Any protocol value other than beep or voice reads back as AlertMode.Unknown.
        /// </summary>
        public static AlertMode FromWap(this BeepOrVoiceEnum beepOrVoice)
        {
            switch (beepOrVoice)
            {
                case BeepOrVoiceEnum.beep:
                    return AlertMode.Beep;
                case BeepOrVoiceEnum.voice:
                    return AlertMode.Voice;
                default:
                    return AlertMode.Unknown;
            }
        }

        public static VoiceAlertModeEnum ToWap(this VoiceAlertLevel level)
        {
            // VoiceAlertLevel.Unknown is defined but has no case, so it passes this guard and then
            // throws in the default branch.
            Guard.ArgumentIsDefined(level, "level");

            switch (level)
            {
                case VoiceAlertLevel.None:
                    return VoiceAlertModeEnum.no_warnings;
                case VoiceAlertLevel.WarningsOnly:
                    return VoiceAlertModeEnum.warnings_only;
                case VoiceAlertLevel.Standard:
                    return VoiceAlertModeEnum.standard;
                case VoiceAlertLevel.Detailed:
                    return VoiceAlertModeEnum.detailed;
                default:
                    throw new ArgumentException("Unhandled VoiceAlertLevel conversion", "level");
            }
        }

        public static VoiceAlertLevel FromWap(this VoiceAlertModeEnum mode)
        {
            switch (mode)
            {
                case VoiceAlertModeEnum.no_warnings:
                    return VoiceAlertLevel.None;
                case VoiceAlertModeEnum.warnings_only:
                    return VoiceAlertLevel.WarningsOnly;
                case VoiceAlertModeEnum.standard:
                    return VoiceAlertLevel.Standard;
                case VoiceAlertModeEnum.detailed:
                    return VoiceAlertLevel.Detailed;
                default:
                    return VoiceAlertLevel.Unknown;
            }
        }

        public static VoiceLangEnum ToWap(this VoiceAlertLanguage language)
        {
            // Only the ten listed languages can be written. Any other defined member, including
            // Unknown, throws below.
            Guard.ArgumentIsDefined(language, "language");

            switch (language)
            {
                case VoiceAlertLanguage.AmericanEnglish:
                    return VoiceLangEnum.american_english;
                case VoiceAlertLanguage.French:
                    return VoiceLangEnum.french;
                case VoiceAlertLanguage.Italian:
                    return VoiceLangEnum.italian;
                case VoiceAlertLanguage.German:
                    return VoiceLangEnum.german;
                case VoiceAlertLanguage.SpanishEuropean:
                    return VoiceLangEnum.spanish_european;
                case VoiceAlertLanguage.BrazilianPortuguese:
                    return VoiceLangEnum.brazilian_portuguese;
                case VoiceAlertLanguage.MandarinChinese:
                    return VoiceLangEnum.mandarin_chinese;
                case VoiceAlertLanguage.Polish:
                    return VoiceLangEnum.polish;
                case VoiceAlertLanguage.Dutch:
                    return VoiceLangEnum.dutch;
                case VoiceAlertLanguage.Japanese:
                    return VoiceLangEnum.japanese;
                default:
                    throw new ArgumentException("Unhandled VoiceAlertLanguage conversion", "language");
            }
        }

        /// <summary>
        /// Mirrors ToWap for the ten languages. Any other device language reads as Unknown, so
        /// reading then writing it back would throw.
        /// </summary>
        public static VoiceAlertLanguage FromWap(this VoiceLangEnum language)
        {
            switch (language)
            {
                case VoiceLangEnum.american_english:
                    return VoiceAlertLanguage.AmericanEnglish;
                case VoiceLangEnum.french:
                    return VoiceAlertLanguage.French;
                case VoiceLangEnum.italian:
                    return VoiceAlertLanguage.Italian;
                case VoiceLangEnum.german:
                    return VoiceAlertLanguage.German;
                case VoiceLangEnum.spanish_european:
                    return VoiceAlertLanguage.SpanishEuropean;
                case VoiceLangEnum.brazilian_portuguese:
                    return VoiceAlertLanguage.BrazilianPortuguese;
                case VoiceLangEnum.mandarin_chinese:
                    return VoiceAlertLanguage.MandarinChinese;
                case VoiceLangEnum.polish:
                    return VoiceAlertLanguage.Polish;
                case VoiceLangEnum.dutch:
                    return VoiceAlertLanguage.Dutch;
                case VoiceLangEnum.japanese:
                    return VoiceAlertLanguage.Japanese;
                default:
                    return VoiceAlertLanguage.Unknown;
            }
        }

        #endregion

        #region DialingFunction conversion

        /// <summary>
        /// Picks the config slot that holds a button's long-press function while dialing. Main and
        /// Connect each have their own element.
        /// </summary>
        public static ConfigElement ToDialingConfigElement(this StreamerButton button)
        {
            switch (button)
            {
                case StreamerButton.Main:
                    return ConfigElement.main_dialing_button;
                case StreamerButton.Connect:
                    return ConfigElement.connect_dialing_button;
                default:
                    throw new ArgumentException("Unhandled StreamerButton conversion", "button");
            }
        }

        #endregion

        #region DuringCallFunction conversion

        /// <summary>
        /// Same split as the dialing slots, but for the long-press function during a phone call.
        /// </summary>
        public static ConfigElement ToDuringCallConfigElement(this StreamerButton button)
        {
            switch (button)
            {
                case StreamerButton.Main:
                    return ConfigElement.main_during_call_button;
                case StreamerButton.Connect:
                    return ConfigElement.connect_during_call_button;
                default:
                    throw new ArgumentException("Unhandled StreamerButton conversion", "button");
            }
        }

        #endregion

        /// <summary>
        /// Returns an int because Main and Connect use different protocol enums. The button passed
        /// in must match the element from ToDialingConfigElement for the same write. For example,
        /// VoiceDial on Main gives (int)MainButtonLongEnum.voice_dial.
        /// </summary>
        public static int ToWap(this DialingFunction function, StreamerButton button)
        {
            // The cases are kept apart per button because the two enums are not shown to share
            // numeric values.
            if (button == StreamerButton.Main)
            {
                switch (function)
                {
                    case DialingFunction.None:
                        return (int) MainButtonLongEnum.none;
                    case DialingFunction.VoiceDial:
                        return (int) MainButtonLongEnum.voice_dial;
                    case DialingFunction.Redial:
                        return (int) MainButtonLongEnum.redial;
                    case DialingFunction.SpeedDial:
                        return (int) MainButtonLongEnum.speed_dial;
                    default:
                        throw new ArgumentException("Unhandled DialingFunction conversion", "function");
                }
            }
            else if (button == StreamerButton.Connect)
            {
                switch (function)
                {
                    case DialingFunction.None:
                        return (int) FunctionButtonLongEnum.none;
                    case DialingFunction.VoiceDial:
                        return (int) FunctionButtonLongEnum.voice_dial;
                    case DialingFunction.Redial:
                        return (int) FunctionButtonLongEnum.redial;
                    case DialingFunction.SpeedDial:
                        return (int) FunctionButtonLongEnum.speed_dial;
                    default:
                        throw new ArgumentException("Unhandled DialingFunction conversion", "function");
                }
            }
            else
            {
                // Unlike the conversion failures, an unsupported button throws
                // InvalidOperationException rather than ArgumentException.
                throw new InvalidOperationException("Invalid StreamerButton value");
            }
        }

        /// <summary>
        /// Like the dialing overload, but limited to None, Transfer and Hold. Any other function
        /// throws for either button.
        /// </summary>
        public static int ToWap(this DuringCallFunction function, StreamerButton button)
        {
            if (button == StreamerButton.Main)
            {
                switch (function)
                {
                    case DuringCallFunction.None:
                        return (int)MainButtonLongDuringPhoneCallEnum.none;
                    case DuringCallFunction.Transfer:
                        return (int)MainButtonLongDuringPhoneCallEnum.transfer;
                    case DuringCallFunction.Hold:
                        return (int)MainButtonLongDuringPhoneCallEnum.hold;
                    default:
                        throw new ArgumentException("Unhandled DuringCallFunction conversion", "function");
                }
            }
            else if (button == StreamerButton.Connect)
            {
                switch (function)
                {
                    case DuringCallFunction.None:
                        return (int)FunctionButtonLongDuringPhoneCallEnum.none;
                    case DuringCallFunction.Transfer:
                        return (int)FunctionButtonLongDuringPhoneCallEnum.transfer;
                    case DuringCallFunction.Hold:
                        return (int)FunctionButtonLongDuringPhoneCallEnum.hold;
                    default:
                        throw new ArgumentException("Unhandled DuringCallFunction conversion", "function");
                }
            }
            else
            {
                throw new InvalidOperationException("Invalid StreamerButton value");
            }
        }
        
        /// <summary>
        /// Read overloads are picked by the protocol enum type, so the caller must cast the raw
        /// config value to the type that matches the button it read.
        /// </summary>
        public static DialingFunction FromWap(this MainButtonLongEnum configValue)
        {
            switch (configValue)
            {
                case MainButtonLongEnum.none:
                    return DialingFunction.None;
                case MainButtonLongEnum.voice_dial:
                    return DialingFunction.VoiceDial;
                case MainButtonLongEnum.redial:
                    return DialingFunction.Redial;
                case MainButtonLongEnum.speed_dial:
                    return DialingFunction.SpeedDial;
                default:
                    return DialingFunction.Unknown;
            }
        }

        public static DialingFunction FromWap(this FunctionButtonLongEnum configValue)
        {
            switch (configValue)
            {
                case FunctionButtonLongEnum.none:
                    return DialingFunction.None;
                case FunctionButtonLongEnum.voice_dial:
                    return DialingFunction.VoiceDial;
                case FunctionButtonLongEnum.redial:
                    return DialingFunction.Redial;
                case FunctionButtonLongEnum.speed_dial:
                    return DialingFunction.SpeedDial;
                default:
                    return DialingFunction.Unknown;
            }
        }

        /// <summary>
        /// Transfer and Hold round-trip with ToWap. Any other value becomes
        /// DuringCallFunction.Unknown.
        /// </summary>
        public static DuringCallFunction FromWap(this MainButtonLongDuringPhoneCallEnum configValue)
        {
            switch (configValue)
            {
                case MainButtonLongDuringPhoneCallEnum.none:
                    return DuringCallFunction.None;
                case MainButtonLongDuringPhoneCallEnum.transfer:
                    return DuringCallFunction.Transfer;
                case MainButtonLongDuringPhoneCallEnum.hold:
                    return DuringCallFunction.Hold;
                default:
                    return DuringCallFunction.Unknown;
            }
        }

        public static DuringCallFunction FromWap(this FunctionButtonLongDuringPhoneCallEnum configValue)
        {
            switch (configValue)
            {
                case FunctionButtonLongDuringPhoneCallEnum.none:
                    return DuringCallFunction.None;
                case FunctionButtonLongDuringPhoneCallEnum.transfer:
                    return DuringCallFunction.Transfer;
                case FunctionButtonLongDuringPhoneCallEnum.hold:
                    return DuringCallFunction.Hold;
                default:
                    return DuringCallFunction.Unknown;
            }
        }

        #region KeyAction

        /// <summary>
        /// Only the four key actions map to the protocol. Unknown throws.
        /// </summary>
        public static KeyAction ToWap(this StreamerTypes.KeyAction action)
        {
            switch (action)
            {
                case StreamerTypes.KeyAction.VolumeUp: return KeyAction.volume_up;
                case StreamerTypes.KeyAction.VolumeDown: return KeyAction.volume_down;
                case StreamerTypes.KeyAction.KeysLocked: return KeyAction.keys_locked;
                case StreamerTypes.KeyAction.KeysUnlocked: return KeyAction.keys_unlocked;
                default:
                    throw new ArgumentException("Unhandled KeyAction conversion", "action");
            }
        }

        /// <summary>
        /// Used by KeysActionInd. Unmapped device actions become Unknown, so the event still fires.
        /// </summary>
        public static StreamerTypes.KeyAction FromWap(this KeyAction action)
        {
            switch (action)
            {
                case KeyAction.volume_up: return StreamerTypes.KeyAction.VolumeUp;
                case KeyAction.volume_down: return StreamerTypes.KeyAction.VolumeDown;
                case KeyAction.keys_locked: return StreamerTypes.KeyAction.KeysLocked;
                case KeyAction.keys_unlocked: return StreamerTypes.KeyAction.KeysUnlocked;
                default:
                    return StreamerTypes.KeyAction.Unknown;
            }
        }

        #endregion
    }
}
