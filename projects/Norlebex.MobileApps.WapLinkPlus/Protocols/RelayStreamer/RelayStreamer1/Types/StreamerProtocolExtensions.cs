/*
 * Translates between the app's streamer setting and key types and the enums of the Wap protocol
 * layer, in both directions. Each ToWap conversion maps the supported values and throws for
 * anything else, while each FromWap conversion never throws and folds unrecognized protocol values
 * into an Unknown member. Button long-press settings take two steps on the way out: a
 * ConfigElement chosen from the button and the phase (dialing or during a call), and an int value
 * taken from the enum that element uses, so both calls need the same button.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;
using static Norlebex.Wap.Papi.Protocols.RelayStreamer;
using AlertMode = Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types.AlertMode;
using ConfigElement = Norlebex.Wap.Papi.Protocols.RelayStreamer.ConfigElement;
using KeyAction = Norlebex.Wap.Papi.Protocols.RelayStreamer.KeyAction;
using StreamerTypes = Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;
using WapRelayStreamer = Norlebex.Wap.Papi.Protocols.RelayStreamer;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1.Types
{
    internal static class StreamerProtocolExtensions
    {
        #region StreamerProtocolTypes conversion

        /// <summary>
        /// Outgoing alert mode conversion, with Guard.ArgumentIsDefined run before the switch. A
        /// member with no case, such as AlertMode.Unknown, ends at the default branch's
        /// ArgumentException if the guard lets it through.
        /// </summary>
        public static BeepOrVoiceEnum ToWap(this AlertMode alertMode)
        {
            Guard.ArgumentIsDefined(alertMode, "AlertMode");

            switch (alertMode)
            {
                case AlertMode.Beep:
                    return BeepOrVoiceEnum.Beep;
                case AlertMode.Voice:
                    return BeepOrVoiceEnum.Voice;
                default:
                    throw new ArgumentException("Unhandled AlertMode conversion", "alertMode");
            }
        }

        /// <summary>
        /// Incoming counterpart: any protocol value other than Beep or Voice, undeclared numeric
        /// values included, becomes AlertMode.Unknown, so reading a setting back does not throw.
        /// </summary>
        public static AlertMode FromWap(this BeepOrVoiceEnum beepOrVoice)
        {
            switch (beepOrVoice)
            {
                case BeepOrVoiceEnum.Beep:
                    return AlertMode.Beep;
                case BeepOrVoiceEnum.Voice:
                    return AlertMode.Voice;
                default:
                    return AlertMode.Unknown;
            }
        }

        /// <summary>
        /// Same guard-then-switch pattern as AlertMode, with members mapped by identical name;
        /// VoiceAlertLevel.Unknown has no case and so can only reach the default branch and throw.
        /// </summary>
        public static VoiceAlertModeEnum ToWap(this VoiceAlertLevel level)
        {
            Guard.ArgumentIsDefined(level, "level");

            switch (level)
            {
                case VoiceAlertLevel.None:
                    return VoiceAlertModeEnum.None;
                case VoiceAlertLevel.WarningsOnly:
                    return VoiceAlertModeEnum.WarningsOnly;
                case VoiceAlertLevel.Standard:
                    return VoiceAlertModeEnum.Standard;
                case VoiceAlertLevel.Detailed:
                    return VoiceAlertModeEnum.Detailed;
                default:
                    throw new ArgumentException("Unhandled VoiceAlertLevel conversion", "level");
            }
        }

        /// <summary>
        /// Reverse of the level mapping; a level added to ToWap without a case here reads back as
        /// VoiceAlertLevel.Unknown.
        /// </summary>
        public static VoiceAlertLevel FromWap(this VoiceAlertModeEnum mode)
        {
            switch (mode)
            {
                case VoiceAlertModeEnum.None:
                    return VoiceAlertLevel.None;
                case VoiceAlertModeEnum.WarningsOnly:
                    return VoiceAlertLevel.WarningsOnly;
                case VoiceAlertModeEnum.Standard:
                    return VoiceAlertLevel.Standard;
                case VoiceAlertModeEnum.Detailed:
                    return VoiceAlertLevel.Detailed;
                default:
                    return VoiceAlertLevel.Unknown;
            }
        }

        /// <summary>
        /// Ten languages map one to one by name. Unknown, or any value the guard passes without a
        /// case, ends in the default branch's ArgumentException.
        /// </summary>
        public static VoiceLangEnum ToWap(this VoiceAlertLanguage language)
        {
            Guard.ArgumentIsDefined(language, "language");

            switch (language)
            {
                case VoiceAlertLanguage.AmericanEnglish:
                    return VoiceLangEnum.AmericanEnglish;
                case VoiceAlertLanguage.French:
                    return VoiceLangEnum.French;
                case VoiceAlertLanguage.Italian:
                    return VoiceLangEnum.Italian;
                case VoiceAlertLanguage.German:
                    return VoiceLangEnum.German;
                case VoiceAlertLanguage.SpanishEuropean:
                    return VoiceLangEnum.SpanishEuropean;
                case VoiceAlertLanguage.BrazilianPortuguese:
                    return VoiceLangEnum.BrazilianPortuguese;
                case VoiceAlertLanguage.MandarinChinese:
                    return VoiceLangEnum.MandarinChinese;
                case VoiceAlertLanguage.Polish:
                    return VoiceLangEnum.Polish;
                case VoiceAlertLanguage.Dutch:
                    return VoiceLangEnum.Dutch;
                case VoiceAlertLanguage.Japanese:
                    return VoiceLangEnum.Japanese;
                default:
                    throw new ArgumentException("Unhandled VoiceAlertLanguage conversion", "language");
            }
        }

        /// <summary>
        /// Reverse of the language mapping; a protocol language not listed here becomes
        /// VoiceAlertLanguage.Unknown instead of throwing.
        /// </summary>
        public static VoiceAlertLanguage FromWap(this VoiceLangEnum language)
        {
            switch (language)
            {
                case VoiceLangEnum.AmericanEnglish:
                    return VoiceAlertLanguage.AmericanEnglish;
                case VoiceLangEnum.French:
                    return VoiceAlertLanguage.French;
                case VoiceLangEnum.Italian:
                    return VoiceAlertLanguage.Italian;
                case VoiceLangEnum.German:
                    return VoiceAlertLanguage.German;
                case VoiceLangEnum.SpanishEuropean:
                    return VoiceAlertLanguage.SpanishEuropean;
                case VoiceLangEnum.BrazilianPortuguese:
                    return VoiceAlertLanguage.BrazilianPortuguese;
                case VoiceLangEnum.MandarinChinese:
                    return VoiceAlertLanguage.MandarinChinese;
                case VoiceLangEnum.Polish:
                    return VoiceAlertLanguage.Polish;
                case VoiceLangEnum.Dutch:
                    return VoiceAlertLanguage.Dutch;
                case VoiceLangEnum.Japanese:
                    return VoiceAlertLanguage.Japanese;
                default:
                    return VoiceAlertLanguage.Unknown;
            }
        }

        #endregion

        #region DialingFunction conversion

        /// <summary>
        /// Picks the config element that stores a button's long-press action outside calls: Main
        /// gives MainButtonLong and Connect gives FunctionButtonLong, and any other StreamerButton
        /// throws ArgumentException. The value to write comes from ToWap(DialingFunction, button)
        /// with the same button.
        /// </summary>
        public static ConfigElement ToDialingConfigElement(this StreamerButton button)
        {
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

        #endregion

        #region DuringCallFunction conversion

        /// <summary>
        /// During-call counterpart, picking the ...DuringPhoneCall elements; it pairs with
        /// ToWap(DuringCallFunction, button).
        /// </summary>
        public static ConfigElement ToDuringCallConfigElement(this StreamerButton button)
        {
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

        #endregion

        /// <summary>
        /// Returns an int because the two buttons encode the same choices in different enums,
        /// MainButtonLongEnum and FunctionButtonLongEnum. For example, Main with Redial yields
        /// (int)MainButtonLongEnum.LastNoDial, to be stored under ConfigElement.MainButtonLong. The
        /// button is tested before the function, so an unsupported button raises
        /// InvalidOperationException whatever the function, while an unsupported function such as
        /// Unknown raises ArgumentException.
        /// </summary>
        public static int ToWap(this DialingFunction function, StreamerButton button)
        {
            if (button == StreamerButton.Main)
            {
                switch (function)
                {
                    case DialingFunction.None:
                        return (int) MainButtonLongEnum.None;
                    case DialingFunction.VoiceDial:
                        return (int) MainButtonLongEnum.VoiceDial;
                    // The protocol names Redial LastNoDial and SpeedDial PredefinedDialNumber;
                    // these are the two cases whose names differ, here and in the Connect branch.
                    case DialingFunction.Redial:
                        return (int) MainButtonLongEnum.LastNoDial;
                    case DialingFunction.SpeedDial:
                        return (int) MainButtonLongEnum.PredefinedDialNumber;
                    default:
                        throw new ArgumentException("Unhandled DialingFunction conversion", "function");
                }
            }
            else if (button == StreamerButton.Connect)
            {
                switch (function)
                {
                    case DialingFunction.None:
                        return (int) FunctionButtonLongEnum.None;
                    case DialingFunction.VoiceDial:
                        return (int) FunctionButtonLongEnum.VoiceDial;
                    case DialingFunction.Redial:
                        return (int) FunctionButtonLongEnum.LastNoDial;
                    case DialingFunction.SpeedDial:
                        return (int) FunctionButtonLongEnum.PredefinedDialNumber;
                    default:
                        throw new ArgumentException("Unhandled DialingFunction conversion", "function");
                }
            }
            else
            {
                throw new InvalidOperationException("Invalid StreamerButton value");
            }
        }

        /// <summary>
        /// Same two-level shape as the dialing overload, with Transfer and Hold mapped to
        /// TransferCall and HoldCall in the enum that belongs to the button. For example, Connect
        /// with Hold gives (int)FunctionButtonLongDuringPhoneCallEnum.HoldCall for
        /// ConfigElement.FunctionButtonLongDuringPhoneCall.
        /// </summary>
        public static int ToWap(this DuringCallFunction function, StreamerButton button)
        {
            if (button == StreamerButton.Main)
            {
                switch (function)
                {
                    case DuringCallFunction.None:
                        return (int)MainButtonLongDuringPhoneCallEnum.None;
                    case DuringCallFunction.Transfer:
                        return (int)MainButtonLongDuringPhoneCallEnum.TransferCall;
                    case DuringCallFunction.Hold:
                        return (int)MainButtonLongDuringPhoneCallEnum.HoldCall;
                    default:
                        throw new ArgumentException("Unhandled DuringCallFunction conversion", "function");
                }
            }
            else if (button == StreamerButton.Connect)
            {
                switch (function)
                {
                    case DuringCallFunction.None:
                        return (int)FunctionButtonLongDuringPhoneCallEnum.None;
                    case DuringCallFunction.Transfer:
                        return (int)FunctionButtonLongDuringPhoneCallEnum.TransferCall;
                    case DuringCallFunction.Hold:
                        return (int)FunctionButtonLongDuringPhoneCallEnum.HoldCall;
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
        /// When reading back, the caller casts the raw element value to the enum of the element it
        /// read, which selects this overload or the FunctionButtonLongEnum one. Values outside the
        /// four listed become DialingFunction.Unknown.
        /// </summary>
        public static DialingFunction FromWap(this MainButtonLongEnum configValue)
        {
            switch (configValue)
            {
                case MainButtonLongEnum.None:
                    return DialingFunction.None;
                case MainButtonLongEnum.VoiceDial:
                    return DialingFunction.VoiceDial;
                case MainButtonLongEnum.LastNoDial:
                    return DialingFunction.Redial;
                case MainButtonLongEnum.PredefinedDialNumber:
                    return DialingFunction.SpeedDial;
                default:
                    return DialingFunction.Unknown;
            }
        }

        /// <summary>
        /// Mirrors the Main overload case for case, so both buttons report the same DialingFunction
        /// for the same stored choice.
        /// </summary>
        public static DialingFunction FromWap(this FunctionButtonLongEnum configValue)
        {
            switch (configValue)
            {
                case FunctionButtonLongEnum.None:
                    return DialingFunction.None;
                case FunctionButtonLongEnum.VoiceDial:
                    return DialingFunction.VoiceDial;
                case FunctionButtonLongEnum.LastNoDial:
                    return DialingFunction.Redial;
                case FunctionButtonLongEnum.PredefinedDialNumber:
                    return DialingFunction.SpeedDial;
                default:
                    return DialingFunction.Unknown;
            }
        }

        /// <summary>
        /// During-call reverse for the main button; anything but None, TransferCall or HoldCall
        /// becomes DuringCallFunction.Unknown.
        /// </summary>
        public static DuringCallFunction FromWap(this MainButtonLongDuringPhoneCallEnum configValue)
        {
            switch (configValue)
            {
                case MainButtonLongDuringPhoneCallEnum.None:
                    return DuringCallFunction.None;
                case MainButtonLongDuringPhoneCallEnum.TransferCall:
                    return DuringCallFunction.Transfer;
                case MainButtonLongDuringPhoneCallEnum.HoldCall:
                    return DuringCallFunction.Hold;
                default:
                    return DuringCallFunction.Unknown;
            }
        }

        /// <summary>
        /// Function-button counterpart with the same three cases and the same Unknown fallback.
        /// </summary>
        public static DuringCallFunction FromWap(this FunctionButtonLongDuringPhoneCallEnum configValue)
        {
            switch (configValue)
            {
                case FunctionButtonLongDuringPhoneCallEnum.None:
                    return DuringCallFunction.None;
                case FunctionButtonLongDuringPhoneCallEnum.TransferCall:
                    return DuringCallFunction.Transfer;
                case FunctionButtonLongDuringPhoneCallEnum.HoldCall:
                    return DuringCallFunction.Hold;
                default:
                    return DuringCallFunction.Unknown;
            }
        }

        #region KeyAction

        /// <summary>
        /// Unlike the alert conversions there is no guard call here, so Unknown and undeclared
        /// values both reach the default branch and raise ArgumentException.
        /// </summary>
        public static KeyAction ToWap(this StreamerTypes.KeyAction action)
        {
            switch (action)
            {
                case StreamerTypes.KeyAction.VolumeUp: return KeyAction.VolumeUp;
                case StreamerTypes.KeyAction.VolumeDown: return KeyAction.VolumeDown;
                case StreamerTypes.KeyAction.KeysLocked: return KeyAction.KeysLocked;
                case StreamerTypes.KeyAction.KeysUnlocked: return KeyAction.KeysUnlocked;
                default:
                    throw new ArgumentException("Unhandled KeyAction conversion", "action");
            }
        }

        /// <summary>
        /// RelayStreamerMasterCallbacks calls this for incoming key indications; an unrecognized
        /// protocol key action becomes KeyAction.Unknown, so the indication is still raised as an
        /// event instead of throwing inside the callback.
        /// </summary>
        public static StreamerTypes.KeyAction FromWap(this KeyAction action)
        {
            switch (action)
            {
                case KeyAction.VolumeUp: return StreamerTypes.KeyAction.VolumeUp;
                case KeyAction.VolumeDown: return StreamerTypes.KeyAction.VolumeDown;
                case KeyAction.KeysLocked: return StreamerTypes.KeyAction.KeysLocked;
                case KeyAction.KeysUnlocked: return StreamerTypes.KeyAction.KeysUnlocked;
                default:
                    return StreamerTypes.KeyAction.Unknown;
            }
        }

        #endregion
    }
}
