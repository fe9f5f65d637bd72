using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog.Streamer;
using Types = Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Streamer
{
    /// <summary>
    ///     Helpers to convert Streamer relay configuration related enums
    /// </summary>
    internal static class StreamerConfigurationRelayExtensions
    {
        /// <summary>
        ///     Converts a <see cref="Types.AlertMode" /> from a protocol enum to a business enum.
        /// </summary>
        /// <param name="alertMode">Protocol enum type representing Alert mode configuration.</param>
        /// <exception cref="ArgumentException">Caused when <paramref name="alertMode" /> is invalid.</exception>
        /// <returns>Converted business enum type. </returns>
        public static AlertMode ToModel(this Types.AlertMode alertMode)
        {
            // The defined-value check runs before the switch, so an integer cast to the enum that
            // the type does not declare fails here; the default branch then only catches declared
            // values that have no mapping.
            alertMode.ArgumentIsDefined("AlertMode");

            switch (alertMode)
            {
                case Types.AlertMode.Bip:
                    return AlertMode.Bip;

                case Types.AlertMode.Voice:
                    return AlertMode.Voice;

                case Types.AlertMode.Bip_Voice:
                    return AlertMode.BipVoice;

                // Reached when the protocol declares a mode with no app equivalent; new protocol
                // modes need a case here.
                default:
                    throw new ArgumentException("Unhandled AlertMode conversion.", "alertMode");
            }
        }

        /// <summary>
        ///     Converts a <see cref="AlertMode" /> from a business enum to a relay protocol enum.
        /// </summary>
        /// <param name="alertMode">Business enum type representing Alert mode configuration.</param>
        /// <exception cref="ArgumentException">Caused when <paramref name="alertMode" /> is invalid.</exception>
        /// <returns>Converted protocol enum type. </returns>
        public static Types.AlertMode FromModel(this AlertMode alertMode)
        {
            // Validates against the app enum, so BipVoice passes this check and is rejected only
            // by the switch below.
            alertMode.ArgumentIsDefined("AlertMode");

            // Only Bip and Voice map back to the protocol; BipVoice reaches the default branch and
            // throws, so a value read from the device as Bip_Voice cannot be written back
            // unchanged.
            switch (alertMode)
            {
                case AlertMode.Bip:
                    return Types.AlertMode.Bip;

                case AlertMode.Voice:
                    return Types.AlertMode.Voice;

                default:
                    throw new ArgumentException("Unhandled AlertMode conversion.", "alertMode");
            }
        }

        /// <summary>
        ///     Converts a <see cref="Types.VoiceAlertLevel"/> from a protocol enum to a business enum.
        /// </summary>
        /// <param name="level">Protocol enum type representing Voice alert level values.</param>
        /// <exception cref="ArgumentException">Caused when <paramref name="level" /> is invalid.</exception>
        /// <returns>Converted business enum type.</returns>
        public static VoiceAlertLevel ToModel(this Types.VoiceAlertLevel level)
        {
            // Every declared protocol level, Off included, has a case below, so after this check
            // the default branch is reached only if the protocol enum gains a value.
            level.ArgumentIsDefined("level");

            switch (level)
            {
                case Types.VoiceAlertLevel.Off:
                    return VoiceAlertLevel.Off;

                case Types.VoiceAlertLevel.Low:
                    return VoiceAlertLevel.Low;

                case Types.VoiceAlertLevel.Medium:
                    return VoiceAlertLevel.Medium;

                case Types.VoiceAlertLevel.High:
                    return VoiceAlertLevel.High;

                case Types.VoiceAlertLevel.AsHearingInstrument:
                    return VoiceAlertLevel.AsHearingInstrument;

                default:
                    throw new ArgumentException("Unhandled VoiceAlertLevel conversion.", "level");
            }
        }

        /// <summary>
        ///     Converts a <see cref="VoiceAlertLevel"/> from a business enum to a relay protocol enum.
        /// </summary>
        /// <param name="level">Business enum type representing Voice alert level values.</param>
        /// <exception cref="ArgumentException">Caused when <paramref name="level" /> is invalid.</exception>
        /// <returns>Converted protocol enum type.</returns>
        public static Types.VoiceAlertLevel FromModel(this VoiceAlertLevel level)
        {
            // Off passes this check because it is a declared value; the rejection comes from the
            // switch.
            level.ArgumentIsDefined("level");

            // Off is handled when reading from the device but has no case here, so passing
            // VoiceAlertLevel.Off throws ArgumentException. Callers must not round-trip a level
            // that was read as Off.
            switch (level)
            {
                case VoiceAlertLevel.Low:
                    return Types.VoiceAlertLevel.Low;

                case VoiceAlertLevel.Medium:
                    return Types.VoiceAlertLevel.Medium;

                case VoiceAlertLevel.High:
                    return Types.VoiceAlertLevel.High;

                case VoiceAlertLevel.AsHearingInstrument:
                    return Types.VoiceAlertLevel.AsHearingInstrument;

                default:
                    throw new ArgumentException("Unhandled VoiceAlertLevel conversion.", "level");
            }
        }

        /// <summary>
        ///     Converts a <see cref="Types.VoiceAlertLanguage"/> from a protocol enum to a business enum.
        /// </summary>
        /// <param name="language">Protocol enum type representing Voice alert language values.</param>
        /// <exception cref="ArgumentException">Caused when <paramref name="language" /> is invalid.</exception>
        /// <returns>Converted business enum type.</returns>
        public static VoiceAlertLanguage ToModel(this Types.VoiceAlertLanguage language)
        {
            // There is no ArgumentIsDefined check in this converter; an undefined cast value is
            // still rejected, but only by the default branch, with this method's message instead
            // of the one from the validation helper.
            switch (language)
            {
                case Types.VoiceAlertLanguage.NotSet:
                    return VoiceAlertLanguage.NotSet;

                case Types.VoiceAlertLanguage.English_US:
                    return VoiceAlertLanguage.EnglishUs;

                case Types.VoiceAlertLanguage.English_UK:
                    return VoiceAlertLanguage.EnglishUk;

                case Types.VoiceAlertLanguage.French:
                    return VoiceAlertLanguage.French;

                case Types.VoiceAlertLanguage.Dutch:
                    return VoiceAlertLanguage.Dutch;

                case Types.VoiceAlertLanguage.Brazil:
                    return VoiceAlertLanguage.Brazil;

                case Types.VoiceAlertLanguage.English_WK:
                    return VoiceAlertLanguage.EnglishWk;

                case Types.VoiceAlertLanguage.Spanish:
                    return VoiceAlertLanguage.Spanish;

                case Types.VoiceAlertLanguage.Finnish:
                    return VoiceAlertLanguage.Finnish;

                case Types.VoiceAlertLanguage.English_CA:
                    return VoiceAlertLanguage.EnglishCa;

                case Types.VoiceAlertLanguage.German:
                    return VoiceAlertLanguage.German;

                default:
                    throw new ArgumentException("Unhandled VoiceAlertLanguage conversion.", "language");
            }
        }

        /// <summary>
        ///     Converts a <see cref="VoiceAlertLanguage"/> from a business enum to a relay protocol enum.
        /// </summary>
        /// <param name="language">Business enum type representing Voice alert language values.</param>
        /// <exception cref="ArgumentException">Caused when <paramref name="language" /> is invalid.</exception>
        /// <returns>Converted protocol enum type.</returns>
        public static Types.VoiceAlertLanguage FromModel(this VoiceAlertLanguage language)
        {
            // NotSet is accepted by ToModel but has no case here and falls to the default branch,
            // so a language that was never set cannot be sent back to the device.
            switch (language)
            {
                case VoiceAlertLanguage.EnglishUs:
                    return Types.VoiceAlertLanguage.English_US;

                case VoiceAlertLanguage.EnglishUk:
                    return Types.VoiceAlertLanguage.English_UK;

                case VoiceAlertLanguage.French:
                    return Types.VoiceAlertLanguage.French;

                case VoiceAlertLanguage.Dutch:
                    return Types.VoiceAlertLanguage.Dutch;

                case VoiceAlertLanguage.Brazil:
                    return Types.VoiceAlertLanguage.Brazil;

                case VoiceAlertLanguage.EnglishWk:
                    return Types.VoiceAlertLanguage.English_WK;

                case VoiceAlertLanguage.Spanish:
                    return Types.VoiceAlertLanguage.Spanish;

                case VoiceAlertLanguage.Finnish:
                    return Types.VoiceAlertLanguage.Finnish;

                case VoiceAlertLanguage.EnglishCa:
                    return Types.VoiceAlertLanguage.English_CA;

                case VoiceAlertLanguage.German:
                    return Types.VoiceAlertLanguage.German;

                default:
                    throw new ArgumentException("Unhandled VoiceAlertLanguage conversion.", "language");
            }
        }

        /// <summary>
        /// Maps the app's button choice to the relay value. Only LeftPress and RightPress are
        /// accepted; any other value throws ArgumentException naming "button".
        /// </summary>
        public static Types.StreamerButton FromModel(this StreamerButton button)
        {
            switch (button)
            {
                case StreamerButton.LeftPress:
                    return Types.StreamerButton.LeftPress;

                case StreamerButton.RightPress:
                    return Types.StreamerButton.RightPress;

                default:
                    throw new ArgumentException("Unhandled StreamerButton conversion.", "button");
            }
        }

        /// <summary>
        /// Unlike the other converters this is not declared with "this", so it is only callable as
        /// StreamerConfigurationRelayExtensions.ToModel(value), not as value.ToModel(). Adding
        /// "this" would change how existing calls bind.
        /// </summary>
        public static StreamerButton ToModel(Types.StreamerButton button)
        {
            switch (button)
            {
                case Types.StreamerButton.LeftPress:
                    return StreamerButton.LeftPress;

                case Types.StreamerButton.RightPress:
                    return StreamerButton.RightPress;

                default:
                    throw new ArgumentException("Unhandled StreamerButton conversion.", "button");
            }
        }

        /// <summary>
        /// Maps what the chosen button does while dialing to the relay value. Any value outside the
        /// four listed cases throws ArgumentException.
        /// </summary>
        public static Types.DialingFunction FromModel(this DialingFunction function)
        {
            // NotSet is produced by ToModel but has no case here, so it throws. Only the four
            // functions the device can be told to use are writable.
            switch (function)
            {
                case DialingFunction.MuteOn:
                    return Types.DialingFunction.MuteOn;

                case DialingFunction.Disabled:
                    return Types.DialingFunction.Disabled;

                case DialingFunction.AnswerCall:
                    return Types.DialingFunction.AnswerCall;

                case DialingFunction.EndCall:
                    return Types.DialingFunction.EndCall;

                default:
                    throw new ArgumentException("Unhandled DialingFunction conversion.", "function");
            }
        }

        /// <summary>
        /// Accepts every protocol value listed below, NotSet included, so a device that was never
        /// configured still reads without error.
        /// </summary>
        public static DialingFunction ToModel(this Types.DialingFunction function)
        {
            switch (function)
            {
                case Types.DialingFunction.NotSet:
                    return DialingFunction.NotSet;

                case Types.DialingFunction.MuteOn:
                    return DialingFunction.MuteOn;

                case Types.DialingFunction.Disabled:
                    return DialingFunction.Disabled;

                case Types.DialingFunction.AnswerCall:
                    return DialingFunction.AnswerCall;

                case Types.DialingFunction.EndCall:
                    return DialingFunction.EndCall;

                default:
                    throw new ArgumentException("Unhandled DialingFunction conversion.", "function");
            }
        }

        public static Types.DuringCallFunction FromModel(this DuringCallFunction function)
        {
            // As with dialing, NotSet is read-only: it throws here. AnswerCall exists only for
            // dialing, so during a call the writable choices are MuteOn, Disabled and EndCall.
            switch (function)
            {
                case DuringCallFunction.MuteOn:
                    return Types.DuringCallFunction.MuteOn;

                case DuringCallFunction.Disabled:
                    return Types.DuringCallFunction.Disabled;

                case DuringCallFunction.EndCall:
                    return Types.DuringCallFunction.EndCall;

                default:
                    throw new ArgumentException("Unhandled DuringCallFunction conversion.", "function");
            }
        }

        /// <summary>
        /// Reads the during-call button function; NotSet is accepted here even though FromModel
        /// rejects it.
        /// </summary>
        public static DuringCallFunction ToModel(this Types.DuringCallFunction function)
        {
            switch (function)
            {
                case Types.DuringCallFunction.NotSet:
                    return DuringCallFunction.NotSet;

                case Types.DuringCallFunction.MuteOn:
                    return DuringCallFunction.MuteOn;

                case Types.DuringCallFunction.Disabled:
                    return DuringCallFunction.Disabled;

                case Types.DuringCallFunction.EndCall:
                    return DuringCallFunction.EndCall;

                default:
                    throw new ArgumentException("Unhandled DuringCallFunction conversion.", "function");
            }
        }
    }
}
