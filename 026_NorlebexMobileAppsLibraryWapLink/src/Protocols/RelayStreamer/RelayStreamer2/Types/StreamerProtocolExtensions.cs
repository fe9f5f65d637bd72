/*
 * Translates between the library's Relay Streamer enums and the WAP RelayStreamer_2 protocol enums
 * in both directions. Each ToWap method and config-element helper maps its listed values one to
 * one and throws for anything else, so Unknown never converts outward; no FromWap method throws,
 * and each folds unmatched protocol values into the local Unknown member. A button setting needs
 * two calls on the same button: ToDialingConfigElement or ToDuringCallConfigElement picks the
 * config element, and the matching ToWap overload gives the int for that element's value enum. The
 * callbacks class uses the KeyAction and BatteryState FromWap methods for incoming indications.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types;
using Norlebex.Wap.Papi.Protocols.RelayStreamer_2;
using System;
using BatteryState = Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types.BatteryState;
using KeyAction = Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types.KeyAction;


namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2.Types
{
    /// <summary>
    /// Extensions for Relay Streamer data types.
    /// </summary>
    internal static class StreamerProtocolExtensions
    {
        /// <summary>
        /// Converts to WAP <see cref="BeepOrVoiceEnum"/>.
        /// </summary>
        /// <param name="alertMode">Alert mode</param>
        /// <returns>WAP beep or voice enumerator value</returns>
        public static BeepOrVoiceEnum ToWap(this AlertMode alertMode)
        {
            // The guard runs before the switch, but the default branch below still throws
            // ArgumentException for any value the switch does not list, including
            // AlertMode.Unknown, so only Beep and Voice convert.
            Guard.ArgumentIsDefined(alertMode, "AlertMode");

            switch (alertMode)
            {
                case AlertMode.Beep:
                    return BeepOrVoiceEnum.BEEP;
                case AlertMode.Voice:
                    return BeepOrVoiceEnum.VOICE;
                default:
                    throw new ArgumentException("Unhandled AlertMode conversion", "alertMode");
            }
        }

        /// <summary>
        /// Converts to <see cref="AlertMode"/>.
        /// </summary>
        /// <param name="beepOrVoice">Beep or voice</param>
        /// <returns>AlertMode value</returns>
        public static AlertMode FromWap(this BeepOrVoiceEnum beepOrVoice)
        {
            // Inverse of the method above for the two known protocol values; any other protocol
            // value becomes AlertMode.Unknown instead of throwing, so this conversion cannot fail,
            // though passing that Unknown back into ToWap would throw.
            switch (beepOrVoice)
            {
                case BeepOrVoiceEnum.BEEP:
                    return AlertMode.Beep;
                case BeepOrVoiceEnum.VOICE:
                    return AlertMode.Voice;
                default:
                    return AlertMode.Unknown;
            }
        }

        /// <summary>
        /// Converts to WAP <see cref="VoiceAlertModeEnum"/>.
        /// </summary>
        /// <param name="level">Level</param>
        /// <returns>VoiceAlertModeEnum value</returns>
        public static VoiceAlertModeEnum ToWap(this VoiceAlertLevel level)
        {
            // Four levels map one to one, for example VoiceAlertLevel.WarningsOnly becomes
            // VoiceAlertModeEnum.WARNING_ONLY; VoiceAlertLevel.Unknown, or any value not listed,
            // reaches the default branch and throws ArgumentException naming the level parameter.
            Guard.ArgumentIsDefined(level, "level");

            switch (level)
            {
                case VoiceAlertLevel.None:
                    return VoiceAlertModeEnum.NONE;
                case VoiceAlertLevel.WarningsOnly:
                    return VoiceAlertModeEnum.WARNING_ONLY;
                case VoiceAlertLevel.Standard:
                    return VoiceAlertModeEnum.STANDARD;
                case VoiceAlertLevel.Detailed:
                    return VoiceAlertModeEnum.DETAILED;
                default:
                    throw new ArgumentException("Unhandled VoiceAlertLevel conversion", "level");
            }
        }

        /// <summary>
        /// Converts to <see cref="VoiceAlertLevel"/> value.
        /// </summary>
        /// <param name="mode">Mode</param>
        /// <returns>VoiceAlertLevel value</returns>
        public static VoiceAlertLevel FromWap(this VoiceAlertModeEnum mode)
        {
            // Mirrors the level mapping above; a protocol mode with no case yields
            // VoiceAlertLevel.Unknown, so callers get a value to handle rather than an exception
            // to catch.
            switch (mode)
            {
                case VoiceAlertModeEnum.NONE:
                    return VoiceAlertLevel.None;
                case VoiceAlertModeEnum.WARNING_ONLY:
                    return VoiceAlertLevel.WarningsOnly;
                case VoiceAlertModeEnum.STANDARD:
                    return VoiceAlertLevel.Standard;
                case VoiceAlertModeEnum.DETAILED:
                    return VoiceAlertLevel.Detailed;
                default:
                    return VoiceAlertLevel.Unknown;
            }
        }

        /// <summary>
        /// Converts to WAP <see cref="VoiceLangEnum"/>.
        /// </summary>
        /// <param name="language">Language</param>
        /// <returns>VoiceLangEnum value</returns>
        public static VoiceLangEnum ToWap(this VoiceAlertLanguage language)
        {
            // Ten languages are listed, and each maps to the protocol member for the same
            // language. Adding a language means adding a case both here and in the FromWap below:
            // otherwise the new value throws ArgumentException here and reads back as Unknown
            // there.
            Guard.ArgumentIsDefined(language, "language");
            
            switch (language)
            {
                case VoiceAlertLanguage.AmericanEnglish:
                    return VoiceLangEnum.AMERICAN_ENGLISH;
                case VoiceAlertLanguage.French:
                    return VoiceLangEnum.FRENCH;
                case VoiceAlertLanguage.Italian:
                    return VoiceLangEnum.ITALIAN;
                case VoiceAlertLanguage.German:
                    return VoiceLangEnum.GERMAN;
                case VoiceAlertLanguage.SpanishEuropean:
                    return VoiceLangEnum.SPANISH_EUROPEAN;
                case VoiceAlertLanguage.BrazilianPortuguese:
                    return VoiceLangEnum.BRAZILIAN_PORTUGUESE;
                case VoiceAlertLanguage.MandarinChinese:
                    return VoiceLangEnum.MANDARIN_CHINESE;
                case VoiceAlertLanguage.Polish:
                    return VoiceLangEnum.POLISH;
                case VoiceAlertLanguage.Dutch:
                    return VoiceLangEnum.DUTCH;
                case VoiceAlertLanguage.Japanese:
                    return VoiceLangEnum.JAPANESE;
                default:
                    throw new ArgumentException("Unhandled VoiceAlertLanguage conversion", "language");
            }
        }

        /// <summary>
        /// Converts to <see cref="VoiceAlertLanguage"/> value.
        /// </summary>
        /// <param name="language">Language</param>
        /// <returns>VoiceAlertLanguage value</returns>
        public static VoiceAlertLanguage FromWap(this VoiceLangEnum language)
        {
            // A protocol language with no case here, such as a VoiceLangEnum member that has no
            // VoiceAlertLanguage counterpart, comes back as VoiceAlertLanguage.Unknown.
            switch (language)
            {
                case VoiceLangEnum.AMERICAN_ENGLISH:
                    return VoiceAlertLanguage.AmericanEnglish;
                case VoiceLangEnum.FRENCH:
                    return VoiceAlertLanguage.French;
                case VoiceLangEnum.ITALIAN:
                    return VoiceAlertLanguage.Italian;
                case VoiceLangEnum.GERMAN:
                    return VoiceAlertLanguage.German;
                case VoiceLangEnum.SPANISH_EUROPEAN:
                    return VoiceAlertLanguage.SpanishEuropean;
                case VoiceLangEnum.BRAZILIAN_PORTUGUESE:
                    return VoiceAlertLanguage.BrazilianPortuguese;
                case VoiceLangEnum.MANDARIN_CHINESE:
                    return VoiceAlertLanguage.MandarinChinese;
                case VoiceLangEnum.POLISH:
                    return VoiceAlertLanguage.Polish;
                case VoiceLangEnum.DUTCH:
                    return VoiceAlertLanguage.Dutch;
                case VoiceLangEnum.JAPANESE:
                    return VoiceAlertLanguage.Japanese;
                default:
                    return VoiceAlertLanguage.Unknown;
            }
        }

        /// <summary>
        /// Converts to WAP <see cref="ConfigElement"/> for Dialing.
        /// </summary>
        /// <param name="button">Button</param>
        /// <returns>ConfigElement value</returns>
        public static ConfigElement ToDialingConfigElement(this StreamerButton button)
        {
            // Chooses which config element a dialing setting is written to: the Main button uses
            // MainButtonLong and the Connect button uses FunctionButtonLong. Unlike the enum ToWap
            // methods there is no guard call, and any other button throws ArgumentException from
            // the default branch.
            switch (button)
            {
                case StreamerButton.Main:
                    return ConfigElement.MainButtonLong;
                case StreamerButton.Connect:
                    return ConfigElement.FunctionButtonLong;
                default:
                    throw new ArgumentException("Unhandled StreamerButton conversion", "button");
            }
        }

        /// <summary>
        /// Converts to WAP <see cref="ConfigElement"/> for During Call.
        /// </summary>
        /// <param name="button">Button</param>
        /// <returns>ConfigElement value</returns>
        public static ConfigElement ToDuringCallConfigElement(this StreamerButton button)
        {
            // Same button split as ToDialingConfigElement, but for the during-call elements. The
            // element returned here pairs with the int from ToWap(DuringCallFunction, button) for
            // the same button, because each element has its own value enum.
            switch (button)
            {
                case StreamerButton.Main:
                    return ConfigElement.MainButtonLongDuringPhoneCall;
                case StreamerButton.Connect:
                    return ConfigElement.FunctionButtonLongDuringPhoneCall;
                default:
                    throw new ArgumentException("Unhandled StreamerButton conversion", "button");
            }
        }

        /// <summary>
        /// Converts to WAP value for Dialing.
        /// </summary>
        /// <param name="function">Dialing function</param>
        /// <param name="button">Button</param>
        /// <returns>Config value</returns>
        public static int ToWap(this DialingFunction function, StreamerButton button)
        {
            // The outer switch selects the value enum by button, because the Main and Connect
            // elements use separate enums; the inner switch then maps the function. Example:
            // Redial with StreamerButton.Connect returns (int)FunctionButtonLongEnum.REDIAL, the
            // value for FunctionButtonLong. The result is an int so both enums fit one return
            // type, and reading it back means casting to the enum of the same button before
            // calling FromWap.
            switch (button)
            {
                case StreamerButton.Main:
                    switch (function)
                    {
                        case DialingFunction.None:
                            return (int)MainButtonLongEnum.NONE;
                        case DialingFunction.VoiceDial:
                            return (int)MainButtonLongEnum.VOICE_DIAL;
                        case DialingFunction.Redial:
                            return (int)MainButtonLongEnum.REDIAL;
                        case DialingFunction.SpeedDial:
                            return (int)MainButtonLongEnum.SPEED_DIAL;
                        default:
                            throw new ArgumentException("Unhandled DialingFunction conversion", "function");
                    }
                // Connect button values come from FunctionButtonLongEnum, the value enum of the
                // FunctionButtonLong element that ToDialingConfigElement returns for this button.
                case StreamerButton.Connect:
                    switch (function)
                    {
                        case DialingFunction.None:
                            return (int)FunctionButtonLongEnum.NONE;
                        case DialingFunction.VoiceDial:
                            return (int)FunctionButtonLongEnum.VOICE_DIAL;
                        case DialingFunction.Redial:
                            return (int)FunctionButtonLongEnum.REDIAL;
                        case DialingFunction.SpeedDial:
                            return (int)FunctionButtonLongEnum.SPEED_DIAL;
                        default:
                            throw new ArgumentException("Unhandled DialingFunction conversion", "function");
                    }
            }

            // Reached only when the button matches neither Main nor Connect. A known button with
            // an unlisted function throws ArgumentException from the inner default instead, so the
            // exception type shows which argument failed.
            throw new InvalidOperationException("Invalid StreamerButton value");
        }

        /// <summary>
        /// Converts to WAP value for During Call.
        /// </summary>
        /// <param name="function">During call function</param>
        /// <param name="button">Button</param>
        /// <returns>Config value</returns>
        public static int ToWap(this DuringCallFunction function, StreamerButton button)
        {
            // Same two-level choice as the dialing overload, with three during-call functions. For
            // example, Hold with StreamerButton.Main returns
            // (int)MainButtonLongDuringPhoneCallEnum.HOLD, while DuringCallFunction.Unknown throws
            // ArgumentException for either button.
            switch (button)
            {
                case StreamerButton.Main:
                    switch (function)
                    {
                        case DuringCallFunction.None:
                            return (int)MainButtonLongDuringPhoneCallEnum.NONE;
                        case DuringCallFunction.Transfer:
                            return (int)MainButtonLongDuringPhoneCallEnum.TRANSFER;
                        case DuringCallFunction.Hold:
                            return (int)MainButtonLongDuringPhoneCallEnum.HOLD;
                        default:
                            throw new ArgumentException("Unhandled DuringCallFunction conversion", "function");
                    }
                // Connect button values use FunctionButtonLongDuringPhoneCallEnum, the enum
                // matching FunctionButtonLongDuringPhoneCall from ToDuringCallConfigElement.
                case StreamerButton.Connect:
                    switch (function)
                    {
                        case DuringCallFunction.None:
                            return (int)FunctionButtonLongDuringPhoneCallEnum.NONE;
                        case DuringCallFunction.Transfer:
                            return (int)FunctionButtonLongDuringPhoneCallEnum.TRANSFER;
                        case DuringCallFunction.Hold:
                            return (int)FunctionButtonLongDuringPhoneCallEnum.HOLD;
                        default:
                            throw new ArgumentException("Unhandled DuringCallFunction conversion", "function");
                    }
            }

            // As in the dialing overload, only a button outside Main and Connect gets here.
            throw new InvalidOperationException("Invalid StreamerButton value");
        }

        /// <summary>
        /// Converts to <see cref="DialingFunction"/> value.
        /// </summary>
        /// <param name="configValue">Config value</param>
        /// <returns>DialingFunction value</returns>
        public static DialingFunction FromWap(this MainButtonLongEnum configValue)
        {
            // Reads a Main button dialing value. The Connect button's value is a
            // FunctionButtonLongEnum and goes through the next overload; both overloads produce
            // the same DialingFunction set, so callers see one type whichever button was read.
            switch (configValue)
            {
                case MainButtonLongEnum.NONE:
                    return DialingFunction.None;
                case MainButtonLongEnum.VOICE_DIAL:
                    return DialingFunction.VoiceDial;
                case MainButtonLongEnum.REDIAL:
                    return DialingFunction.Redial;
                case MainButtonLongEnum.SPEED_DIAL:
                    return DialingFunction.SpeedDial;
                default:
                    return DialingFunction.Unknown;
            }
        }

        /// <summary>
        /// Converts to <see cref="DialingFunction"/> value.
        /// </summary>
        /// <param name="configValue">Config value</param>
        /// <returns>DialingFunction value</returns>
        public static DialingFunction FromWap(this FunctionButtonLongEnum configValue)
        {
            // Same four mappings as the Main overload; values with no case become
            // DialingFunction.Unknown rather than throwing.
            switch (configValue)
            {
                case FunctionButtonLongEnum.NONE:
                    return DialingFunction.None;
                case FunctionButtonLongEnum.VOICE_DIAL:
                    return DialingFunction.VoiceDial;
                case FunctionButtonLongEnum.REDIAL:
                    return DialingFunction.Redial;
                case FunctionButtonLongEnum.SPEED_DIAL:
                    return DialingFunction.SpeedDial;
                default:
                    return DialingFunction.Unknown;
            }
        }

        /// <summary>
        /// Converts to <see cref="DuringCallFunction"/> value.
        /// </summary>
        /// <param name="configValue">Config value</param>
        /// <returns>DuringCallFunction value</returns>
        public static DuringCallFunction FromWap(this MainButtonLongDuringPhoneCallEnum configValue)
        {
            // Turns a Main button during-call value back into DuringCallFunction: NONE, TRANSFER
            // and HOLD map across, and anything else becomes Unknown.
            switch (configValue)
            {
                case MainButtonLongDuringPhoneCallEnum.NONE:
                    return DuringCallFunction.None;
                case MainButtonLongDuringPhoneCallEnum.TRANSFER:
                    return DuringCallFunction.Transfer;
                case MainButtonLongDuringPhoneCallEnum.HOLD:
                    return DuringCallFunction.Hold;
                default:
                    return DuringCallFunction.Unknown;
            }
        }

        /// <summary>
        /// Converts to <see cref="DuringCallFunction"/> value.
        /// </summary>
        /// <param name="configValue">Config value</param>
        /// <returns>DuringCallFunction value</returns>
        public static DuringCallFunction FromWap(this FunctionButtonLongDuringPhoneCallEnum configValue)
        {
            // Connect button counterpart of the overload above, with the same three mappings and
            // the same Unknown fallback.
            switch (configValue)
            {
                case FunctionButtonLongDuringPhoneCallEnum.NONE:
                    return DuringCallFunction.None;
                case FunctionButtonLongDuringPhoneCallEnum.TRANSFER:
                    return DuringCallFunction.Transfer;
                case FunctionButtonLongDuringPhoneCallEnum.HOLD:
                    return DuringCallFunction.Hold;
                default:
                    return DuringCallFunction.Unknown;
            }
        }

        /// <summary>
        /// Converts to WAP <see cref="KeyAction"></see>.
        /// </summary>
        /// <param name="action">KeyAction enum value</param>
        /// <returns>WAP Streamer_2 KeyAction enum value</returns>
        public static Wap.Papi.Protocols.RelayStreamer_2.KeyAction ToWap(this KeyAction action)
        {
            // Outgoing key action conversion with no guard call. The four named actions map to
            // their protocol members, and KeyAction.Unknown or any value not listed throws
            // ArgumentException.
            switch (action)
            {
                case KeyAction.VolumeUp:
                    return Wap.Papi.Protocols.RelayStreamer_2.KeyAction.VOLUME_UP;
                case KeyAction.VolumeDown:
                    return Wap.Papi.Protocols.RelayStreamer_2.KeyAction.VOLUME_DOWN;
                case KeyAction.KeysLocked:
                    return Wap.Papi.Protocols.RelayStreamer_2.KeyAction.KEYS_LOCKED;
                case KeyAction.KeysUnlocked:
                    return Wap.Papi.Protocols.RelayStreamer_2.KeyAction.KEYS_UNLOCKED;
                default:
                    throw new ArgumentException("Unhandled KeyAction conversion", "action");
            }
        }

        /// <summary>
        /// Convert the WAP <see cref="Wap.Papi.Protocols.RelayStreamer_2.KeyAction"></see>.
        /// to the <see cref="KeyAction"/>.
        /// </summary>
        /// <param name="action">WAP Streamer_2 KeyAction enum value</param>
        /// <returns>KeyAction enum value</returns>
        public static KeyAction FromWap(this Wap.Papi.Protocols.RelayStreamer_2.KeyAction action)
        {
            // RelayStreamerMaster2Callbacks.KeysActionInd uses this to turn the incoming
            // indication into KeyActionOccurred event data. An unrecognised protocol action is
            // reported as KeyAction.Unknown, so the callback does not throw during conversion.
            switch (action)
            {
                case Wap.Papi.Protocols.RelayStreamer_2.KeyAction.VOLUME_UP:
                    return KeyAction.VolumeUp;
                case Wap.Papi.Protocols.RelayStreamer_2.KeyAction.VOLUME_DOWN:
                    return KeyAction.VolumeDown;
                case Wap.Papi.Protocols.RelayStreamer_2.KeyAction.KEYS_LOCKED:
                    return KeyAction.KeysLocked;
                case Wap.Papi.Protocols.RelayStreamer_2.KeyAction.KEYS_UNLOCKED:
                    return KeyAction.KeysUnlocked;
                default:
                    return KeyAction.Unknown;
            }
        }

        /// <summary>
        /// Converts <see cref="Wap.Papi.Protocols.RelayStreamer_2.BatteryState"></see>.
        /// to the <see cref="BatteryState"/>.
        /// </summary>
        /// <param name="batteryState">WAP Streamer_2 BatteryState enum value</param>
        /// <returns>BatteryState enum value</returns>
        public static BatteryState FromWap(this Wap.Papi.Protocols.RelayStreamer_2.BatteryState batteryState)
        {
            // Battery state only has an inbound conversion: BatteryChangedInd combines its result
            // with the raw battery level into a BatteryStatus. For example, MEDIUM becomes
            // BatteryState.Medium, and any protocol state without a case becomes
            // BatteryState.Unknown.
            switch (batteryState)
            {
                case Wap.Papi.Protocols.RelayStreamer_2.BatteryState.VERY_LOW:
                    return BatteryState.VeryLow;
                case Wap.Papi.Protocols.RelayStreamer_2.BatteryState.LOW:
                    return BatteryState.Low;
                case Wap.Papi.Protocols.RelayStreamer_2.BatteryState.MEDIUM:
                    return BatteryState.Medium;
                case Wap.Papi.Protocols.RelayStreamer_2.BatteryState.FULL:
                    return BatteryState.Full;
                default:
                    return BatteryState.Unknown;
            }
        }

    }
}
