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
                case Types.AlertMode.Beep:
                    return AlertMode.Beep;

                case Types.AlertMode.Voice:
                    return AlertMode.Voice;

                case Types.AlertMode.Unknown:
                    return AlertMode.Unknown;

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
            // Validates against the app enum, so Unknown passes this check and is rejected only
            // by the switch below.
            alertMode.ArgumentIsDefined("AlertMode");

            // Only Beep and Voice map back to the protocol; Unknown reaches the default branch and
            // throws, so a value read from the device as Unknown cannot be written back
            // unchanged.
            switch (alertMode)
            {
                case AlertMode.Beep:
                    return Types.AlertMode.Beep;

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
            // Every declared protocol level, None included, has a case below, so after this check
            // the default branch is reached only if the protocol enum gains a value.
            level.ArgumentIsDefined("level");

            switch (level)
            {
                case Types.VoiceAlertLevel.None:
                    return VoiceAlertLevel.None;

                case Types.VoiceAlertLevel.WarningsOnly:
                    return VoiceAlertLevel.WarningsOnly;

                case Types.VoiceAlertLevel.Standard:
                    return VoiceAlertLevel.Standard;

                case Types.VoiceAlertLevel.Detailed:
                    return VoiceAlertLevel.Detailed;

                case Types.VoiceAlertLevel.Unknown:
                    return VoiceAlertLevel.Unknown;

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
            // None passes this check because it is a declared value; the rejection comes from the
            // switch.
            level.ArgumentIsDefined("level");

            // None is handled when reading from the device but has no case here, so passing
            // VoiceAlertLevel.None throws ArgumentException. Callers must not round-trip a level
            // that was read as None.
            switch (level)
            {
                case VoiceAlertLevel.WarningsOnly:
                    return Types.VoiceAlertLevel.WarningsOnly;

                case VoiceAlertLevel.Standard:
                    return Types.VoiceAlertLevel.Standard;

                case VoiceAlertLevel.Detailed:
                    return Types.VoiceAlertLevel.Detailed;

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
                case Types.VoiceAlertLanguage.Unknown:
                    return VoiceAlertLanguage.Unknown;

                case Types.VoiceAlertLanguage.AmericanEnglish:
                    return VoiceAlertLanguage.AmericanEnglish;

                case Types.VoiceAlertLanguage.Italian:
                    return VoiceAlertLanguage.Italian;

                case Types.VoiceAlertLanguage.French:
                    return VoiceAlertLanguage.French;

                case Types.VoiceAlertLanguage.Dutch:
                    return VoiceAlertLanguage.Dutch;

                case Types.VoiceAlertLanguage.BrazilianPortuguese:
                    return VoiceAlertLanguage.BrazilianPortuguese;

                case Types.VoiceAlertLanguage.MandarinChinese:
                    return VoiceAlertLanguage.MandarinChinese;

                case Types.VoiceAlertLanguage.SpanishEuropean:
                    return VoiceAlertLanguage.SpanishEuropean;

                case Types.VoiceAlertLanguage.Polish:
                    return VoiceAlertLanguage.Polish;

                case Types.VoiceAlertLanguage.Japanese:
                    return VoiceAlertLanguage.Japanese;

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
            // Unknown is accepted by ToModel but has no case here and falls to the default branch,
            // so a language that was never set cannot be sent back to the device.
            switch (language)
            {
                case VoiceAlertLanguage.AmericanEnglish:
                    return Types.VoiceAlertLanguage.AmericanEnglish;

                case VoiceAlertLanguage.Italian:
                    return Types.VoiceAlertLanguage.Italian;

                case VoiceAlertLanguage.French:
                    return Types.VoiceAlertLanguage.French;

                case VoiceAlertLanguage.Dutch:
                    return Types.VoiceAlertLanguage.Dutch;

                case VoiceAlertLanguage.BrazilianPortuguese:
                    return Types.VoiceAlertLanguage.BrazilianPortuguese;

                case VoiceAlertLanguage.MandarinChinese:
                    return Types.VoiceAlertLanguage.MandarinChinese;

                case VoiceAlertLanguage.SpanishEuropean:
                    return Types.VoiceAlertLanguage.SpanishEuropean;

                case VoiceAlertLanguage.Polish:
                    return Types.VoiceAlertLanguage.Polish;

                case VoiceAlertLanguage.Japanese:
                    return Types.VoiceAlertLanguage.Japanese;

                case VoiceAlertLanguage.German:
                    return Types.VoiceAlertLanguage.German;

                default:
                    throw new ArgumentException("Unhandled VoiceAlertLanguage conversion.", "language");
            }
        }

        /// <summary>
        /// Maps the app's button choice to the relay value. Only Main and Connect are
        /// accepted; any other value throws ArgumentException naming "button".
        /// </summary>
        public static Types.StreamerButton FromModel(this StreamerButton button)
        {
            switch (button)
            {
                case StreamerButton.LeftPress:
                    return Types.StreamerButton.Main;

                case StreamerButton.RightPress:
                    return Types.StreamerButton.Connect;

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
                case Types.StreamerButton.Main:
                    return StreamerButton.LeftPress;

                case Types.StreamerButton.Connect:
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
            // Unknown is produced by ToModel but has no case here, so it throws. Only the four
            // functions the device can be told to use are writable.
            switch (function)
            {
                case DialingFunction.VoiceDial:
                    return Types.DialingFunction.VoiceDial;

                case DialingFunction.None:
                    return Types.DialingFunction.None;

                case DialingFunction.Redial:
                    return Types.DialingFunction.Redial;

                case DialingFunction.SpeedDial:
                    return Types.DialingFunction.SpeedDial;

                default:
                    throw new ArgumentException("Unhandled DialingFunction conversion.", "function");
            }
        }

        /// <summary>
        /// Accepts every protocol value listed below, Unknown included, so a device that was never
        /// configured still reads without error.
        /// </summary>
        public static DialingFunction ToModel(this Types.DialingFunction function)
        {
            switch (function)
            {
                case Types.DialingFunction.Unknown:
                    return DialingFunction.Unknown;

                case Types.DialingFunction.VoiceDial:
                    return DialingFunction.VoiceDial;

                case Types.DialingFunction.None:
                    return DialingFunction.None;

                case Types.DialingFunction.Redial:
                    return DialingFunction.Redial;

                case Types.DialingFunction.SpeedDial:
                    return DialingFunction.SpeedDial;

                default:
                    throw new ArgumentException("Unhandled DialingFunction conversion.", "function");
            }
        }

        public static Types.DuringCallFunction FromModel(this DuringCallFunction function)
        {
            // As with dialing, Unknown is read-only: it throws here, so during a call the writable
            // choices are Transfer, None and Hold.
            switch (function)
            {
                case DuringCallFunction.TransferCall:
                    return Types.DuringCallFunction.Transfer;

                case DuringCallFunction.None:
                    return Types.DuringCallFunction.None;

                case DuringCallFunction.HoldCall:
                    return Types.DuringCallFunction.Hold;

                default:
                    throw new ArgumentException("Unhandled DuringCallFunction conversion.", "function");
            }
        }

        /// <summary>
        /// Reads the during-call button function; Unknown is accepted here even though FromModel
        /// rejects it.
        /// </summary>
        public static DuringCallFunction ToModel(this Types.DuringCallFunction function)
        {
            switch (function)
            {
                case Types.DuringCallFunction.Unknown:
                    return DuringCallFunction.Unknown;

                case Types.DuringCallFunction.Transfer:
                    return DuringCallFunction.TransferCall;

                case Types.DuringCallFunction.None:
                    return DuringCallFunction.None;

                case Types.DuringCallFunction.Hold:
                    return DuringCallFunction.HoldCall;

                default:
                    throw new ArgumentException("Unhandled DuringCallFunction conversion.", "function");
            }
        }
    }
}
