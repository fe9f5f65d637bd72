/*
 * Converts streamer settings between two sets of enums: the relay protocol types and the app's
 * configuration and product-catalog model types. The settings covered are alert mode, voice alert
 * level, voice alert language, streamer button, dialing function and during-call function. Each
 * setting has a pair of static switch methods, ToModel (protocol to model) and FromModel (model to
 * protocol). The pairs keep no state and need no call order. Any value without a case reaches a
 * default branch that throws ArgumentException naming the parameter, so an unmapped value is never
 * silently turned into another setting.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types;
using StreamingConfiguration = Norlebex.MobileApps.Model.Streamer.Configuration;
using StreamerModels = Norlebex.MobileApps.ProductCatalog.Streamer;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Streamer
{
    /// <summary>
    /// Pairs of mappers, one pair per setting; in each pair, a case added to one side's enum needs
    /// a case in both methods or that value throws.
    /// </summary>
    internal static class StreamerConfigurationRelayExtensions
    {
        #region AlertMode

        /// <summary>
        /// Maps a protocol alert mode to the configuration model. For example, VolAndVibra becomes
        /// VolumeAndVibra and the other two keep their names.
        /// </summary>
        public static StreamingConfiguration.AlertMode ToModel(this AlertMode alertMode)
        {
            // The Guard call runs before the switch; the switch's own default branch still throws
            // for any value it does not list.
            Guard.ArgumentIsDefined(alertMode, "AlertMode");

            switch (alertMode)
            {
                case AlertMode.Off:
                    {
                        return StreamingConfiguration.AlertMode.Off;
                    }

                case AlertMode.VolAndVibra:
                    {
                        return StreamingConfiguration.AlertMode.VolumeAndVibra;
                    }

                case AlertMode.Vibra:
                    {
                        return StreamingConfiguration.AlertMode.Vibra;
                    }

                // Reached by any protocol AlertMode value other than Off, VolAndVibra and Vibra,
                // including a number cast to the enum.
                default:
                    {
                        throw new ArgumentException(
                            "Unhandled AlertMode conversion.", "alertMode");
                    }
            }
        }

        /// <summary>
        /// Off, Vibra and VolumeAndVibra each have a protocol value, matching what ToModel
        /// produces from the protocol, so a round trip keeps the mode.
        /// </summary>
        public static AlertMode FromModel(this StreamingConfiguration.AlertMode alertMode)
        {
            // Checked before the switch, as in ToModel, so both directions treat their input the
            // same way before mapping.
            Guard.ArgumentIsDefined(alertMode, "AlertMode");

            switch (alertMode)
            {
                case StreamingConfiguration.AlertMode.Off:
                    {
                        return AlertMode.Off;
                    }

                case StreamingConfiguration.AlertMode.Vibra:
                    {
                        return AlertMode.Vibra;
                    }

                case StreamingConfiguration.AlertMode.VolumeAndVibra:
                    {
                        return AlertMode.VolAndVibra;
                    }

                // A model mode with no protocol counterpart listed above ends here with
                // ArgumentException rather than a default mode.
                default:
                    {
                        throw new ArgumentException(
                            "Unhandled AlertMode conversion.", "alertMode");
                    }
            }
        }

        #endregion

        #region VoiceAlertLevel

        /// <summary>
        /// Maps the protocol's numbered volumes to the model's numbered lines by position. For
        /// example, Volume3 becomes Line3, and Off stays Off.
        /// </summary>
        public static StreamingConfiguration.VoiceAlertLevel ToModel(this VoiceAlertLevel level)
        {
            // Here the parameter name passed to the guard is "level", matching the name used in
            // the exception below.
            Guard.ArgumentIsDefined(level, "level");

            switch (level)
            {
                case VoiceAlertLevel.Off:
                    {
                        return StreamingConfiguration.VoiceAlertLevel.Off;
                    }

                case VoiceAlertLevel.Volume1:
                    {
                        return StreamingConfiguration.VoiceAlertLevel.Line1;
                    }

                case VoiceAlertLevel.Volume2:
                    {
                        return StreamingConfiguration.VoiceAlertLevel.Line2;
                    }

                case VoiceAlertLevel.Volume3:
                    {
                        return StreamingConfiguration.VoiceAlertLevel.Line3;
                    }

                case VoiceAlertLevel.Volume4:
                    {
                        return StreamingConfiguration.VoiceAlertLevel.Line4;
                    }

                // Any level beyond Volume4 or otherwise unlisted throws, so the model never
                // receives a level it cannot name.
                default:
                    {
                        throw new ArgumentException(
                            "Unhandled VoiceAlertLevel conversion.", "level");
                    }
            }
        }

        /// <summary>
        /// Off and Line1 to Line4 convert, matching what ToModel returns, so a level read from the
        /// streamer can be written back through this method.
        /// </summary>
        public static VoiceAlertLevel FromModel(this StreamingConfiguration.VoiceAlertLevel level)
        {
            // Guards the model value before the switch, mirroring the ToModel direction.
            Guard.ArgumentIsDefined(level, "level");

            switch (level)
            {
                case StreamingConfiguration.VoiceAlertLevel.Off:
                    {
                        return VoiceAlertLevel.Off;
                    }

                case StreamingConfiguration.VoiceAlertLevel.Line1:
                    {
                        return VoiceAlertLevel.Volume1;
                    }

                case StreamingConfiguration.VoiceAlertLevel.Line2:
                    {
                        return VoiceAlertLevel.Volume2;
                    }

                case StreamingConfiguration.VoiceAlertLevel.Line3:
                    {
                        return VoiceAlertLevel.Volume3;
                    }

                case StreamingConfiguration.VoiceAlertLevel.Line4:
                    {
                        return VoiceAlertLevel.Volume4;
                    }

                // An unlisted model level throws instead of being clamped to Line4 or Off.
                default:
                    {
                        throw new ArgumentException(
                            "Unhandled VoiceAlertLevel conversion.", "level");
                    }
            }
        }

        #endregion

        #region VoiceAlertLanguage

        /// <summary>
        /// Maps each of the eleven protocol languages to the model language of the same name.
        /// Unlike the alert mode and level mappers, it calls no Guard first, so the switch default
        /// is the only check.
        /// </summary>
        public static StreamingConfiguration.VoiceAlertLanguage ToModel(
            this VoiceAlertLanguage language)
        {
            switch (language)
            {
                case VoiceAlertLanguage.English:
                    {
                        return StreamingConfiguration.VoiceAlertLanguage.English;
                    }

                case VoiceAlertLanguage.French:
                    {
                        return StreamingConfiguration.VoiceAlertLanguage.French;
                    }

                case VoiceAlertLanguage.German:
                    {
                        return StreamingConfiguration.VoiceAlertLanguage.German;
                    }

                case VoiceAlertLanguage.Italian:
                    {
                        return StreamingConfiguration.VoiceAlertLanguage.Italian;
                    }

                case VoiceAlertLanguage.Spanish:
                    {
                        return StreamingConfiguration.VoiceAlertLanguage.Spanish;
                    }

                case VoiceAlertLanguage.Catalan:
                    {
                        return StreamingConfiguration.VoiceAlertLanguage.Catalan;
                    }

                case VoiceAlertLanguage.Portuguese:
                    {
                        return StreamingConfiguration.VoiceAlertLanguage.Portuguese;
                    }

                case VoiceAlertLanguage.Swedish:
                    {
                        return StreamingConfiguration.VoiceAlertLanguage.Swedish;
                    }

                case VoiceAlertLanguage.Norwegian:
                    {
                        return StreamingConfiguration.VoiceAlertLanguage.Norwegian;
                    }

                case VoiceAlertLanguage.Danish:
                    {
                        return StreamingConfiguration.VoiceAlertLanguage.Danish;
                    }

                case VoiceAlertLanguage.Finnish:
                    {
                        return StreamingConfiguration.VoiceAlertLanguage.Finnish;
                    }

                // Every input outside the eleven listed languages, including a number cast to the
                // enum, lands here and throws.
                default:
                    {
                        throw new ArgumentException(
                           "Unhandled VoiceAlertLanguage conversion.", "language");
                    }
            }
        }

        /// <summary>
        /// Every language in the ToModel list, English included, maps back one to one.
        /// </summary>
        public static VoiceAlertLanguage FromModel(
            this StreamingConfiguration.VoiceAlertLanguage language)
        {
            // Reverse of the language ToModel mapping, with no Guard call either; the default
            // branch below handles unknown values.
            switch (language)
            {
                case StreamingConfiguration.VoiceAlertLanguage.English:
                    {
                        return VoiceAlertLanguage.English;
                    }

                case StreamingConfiguration.VoiceAlertLanguage.French:
                    {
                        return VoiceAlertLanguage.French;
                    }

                case StreamingConfiguration.VoiceAlertLanguage.German:
                    {
                        return VoiceAlertLanguage.German;
                    }

                case StreamingConfiguration.VoiceAlertLanguage.Italian:
                    {
                        return VoiceAlertLanguage.Italian;
                    }

                case StreamingConfiguration.VoiceAlertLanguage.Spanish:
                    {
                        return VoiceAlertLanguage.Spanish;
                    }

                case StreamingConfiguration.VoiceAlertLanguage.Catalan:
                    {
                        return VoiceAlertLanguage.Catalan;
                    }

                case StreamingConfiguration.VoiceAlertLanguage.Portuguese:
                    {
                        return VoiceAlertLanguage.Portuguese;
                    }

                case StreamingConfiguration.VoiceAlertLanguage.Swedish:
                    {
                        return VoiceAlertLanguage.Swedish;
                    }

                case StreamingConfiguration.VoiceAlertLanguage.Norwegian:
                    {
                        return VoiceAlertLanguage.Norwegian;
                    }

                case StreamingConfiguration.VoiceAlertLanguage.Danish:
                    {
                        return VoiceAlertLanguage.Danish;
                    }

                case StreamingConfiguration.VoiceAlertLanguage.Finnish:
                    {
                        return VoiceAlertLanguage.Finnish;
                    }

                // A model language with no protocol case throws ArgumentException naming
                // "language".
                default:
                    {
                        throw new ArgumentException(
                           "Unhandled VoiceAlertLanguage conversion.", "language");
                    }
            }
        }

        #endregion

        #region Button

        /// <summary>
        /// Maps the product catalog's button to the protocol button. SingleTap and DoubleTap keep
        /// their names, and any other value throws.
        /// </summary>
        public static StreamerButton FromModel(
            this StreamerModels.StreamerButton button)
        {
            switch (button)
            {
                case StreamerModels.StreamerButton.SingleTap:
                    {
                        return StreamerButton.SingleTap;
                    }

                case StreamerModels.StreamerButton.DoubleTap:
                    {
                        return StreamerButton.DoubleTap;
                    }

                default:
                    {
                        throw new ArgumentException(
                            "Unhandled StreamerButton conversion.", "button");
                    }
            }
        }

        /// <summary>
        /// Declared without "this", so it is not an extension method. Callers invoke it as
        /// StreamerConfigurationRelayExtensions.ToModel(button), not button.ToModel().
        /// </summary>
        public static StreamerModels.StreamerButton ToModel(
            StreamerButton button)
        {
            switch (button)
            {
                case StreamerButton.SingleTap:
                    {
                        return StreamerModels.StreamerButton.SingleTap;
                    }

                case StreamerButton.DoubleTap:
                    {
                        return StreamerModels.StreamerButton.DoubleTap;
                    }

                // Any protocol button besides SingleTap and DoubleTap throws rather than
                // defaulting to a tap type.
                default:
                    {
                        throw new ArgumentException(
                            "Unhandled StreamerButton conversion.", "button");
                    }
            }
        }

        #endregion

        #region DialingFunction

        /// <summary>
        /// Maps the model dialing function to the protocol one. The spellings differ: the model's
        /// AnswerCallOrActivateVoiceDialog becomes the protocol's AnswerCallOrActivateVoiceDial.
        /// </summary>
        public static DialingFunction FromModel(
            this StreamingConfiguration.DialingFunction function)
        {
            switch (function)
            {
                case StreamingConfiguration.DialingFunction.AnswerCallOrActivateVoiceDialog:
                    {
                        return DialingFunction.AnswerCallOrActivateVoiceDial;
                    }

                case StreamingConfiguration.DialingFunction.ActivateVoiceDial:
                    {
                        return DialingFunction.ActivateVoiceDial;
                    }

                case StreamingConfiguration.DialingFunction.RedialLastCall:
                    {
                        return DialingFunction.RedialLastCall;
                    }

                // The model calls the disabled state Off while the protocol calls it None.
                case StreamingConfiguration.DialingFunction.Off:
                    {
                        return DialingFunction.None;
                    }

                // The model's Undefined has no case in this method, so passing it reaches this
                // branch and throws. The ToModel direction, by contrast, maps Undefined through.
                default:
                    {
                        throw new ArgumentException(
                            "Unhandled DialingFunction conversion.", "function");
                    }
            }
        }

        /// <summary>
        /// Maps the protocol dialing function to the model. It covers five values, Undefined among
        /// them, one more than FromModel lists.
        /// </summary>
        public static StreamingConfiguration.DialingFunction ToModel(
            this DialingFunction function)
        {
            switch (function)
            {
                // A protocol Undefined is carried into the model as Undefined rather than
                // throwing.
                case DialingFunction.Undefined:
                    {
                        return StreamingConfiguration.DialingFunction.Undefined;
                    }

                // None in the protocol becomes Off in the model, the reverse of the FromModel
                // case.
                case DialingFunction.None:
                    {
                        return StreamingConfiguration.DialingFunction.Off;
                    }

                case DialingFunction.RedialLastCall:
                    {
                        return StreamingConfiguration.DialingFunction.RedialLastCall;
                    }

                case DialingFunction.ActivateVoiceDial:
                    {
                        return StreamingConfiguration.DialingFunction.ActivateVoiceDial;
                    }

                case DialingFunction.AnswerCallOrActivateVoiceDial:
                    {
                        return StreamingConfiguration.DialingFunction.
                            AnswerCallOrActivateVoiceDialog;
                    }

                default:
                    {
                        throw new ArgumentException(
                            "Unhandled DialingFunction conversion.", "function");
                    }
            }
        }

        #endregion

        #region DuringCallFunction

        /// <summary>
        /// Maps the model's during-call function to the protocol. Off becomes None, and the
        /// voice-dialog-or-second-call option changes spelling between the two enums.
        /// </summary>
        public static DuringCallFunction FromModel(
            this StreamingConfiguration.DuringCallFunction function)
        {
            switch (function)
            {
                case StreamingConfiguration.DuringCallFunction.Off:
                    {
                        return DuringCallFunction.None;
                    }

                case StreamingConfiguration.DuringCallFunction.HungUpCall:
                    {
                        return DuringCallFunction.HungUpCall;
                    }

                // The names differ in two places: "Dialog" versus "Dial", and "SecondCall" versus
                // "Secondcall".
                case StreamingConfiguration.DuringCallFunction.ActivateVoiceDialogOrAnswerSecondCall:
                    {
                        return DuringCallFunction.ActivateVoiceDialOrAnswerSecondcall;
                    }

                // The model's Undefined is not listed, so it throws here, while ToModel below
                // accepts the protocol's Undefined.
                default:
                    {
                        throw new ArgumentException(
                            "Unhandled DuringCallFunction conversion.", "function");
                    }
            }
        }

        /// <summary>
        /// Maps the protocol's during-call function to the model. It handles Undefined, None,
        /// HungUpCall and the voice-dial option.
        /// </summary>
        public static StreamingConfiguration.DuringCallFunction ToModel(
            this DuringCallFunction function)
        {
            switch (function)
            {
                // Undefined passes through unchanged, so a model built from the protocol can hold
                // Undefined. Sending that value back through FromModel would then reach its
                // default branch and throw.
                case DuringCallFunction.Undefined:
                    {
                        return StreamingConfiguration.DuringCallFunction.Undefined;
                    }

                case DuringCallFunction.None:
                    {
                        return StreamingConfiguration.DuringCallFunction.Off;
                    }

                case DuringCallFunction.HungUpCall:
                    {
                        return StreamingConfiguration.DuringCallFunction.HungUpCall;
                    }

                case DuringCallFunction.ActivateVoiceDialOrAnswerSecondcall:
                    {
                        return StreamingConfiguration.DuringCallFunction.
                            ActivateVoiceDialogOrAnswerSecondCall;
                    }

                // Any protocol value outside the four cases above throws ArgumentException naming
                // "function".
                default:
                    {
                        throw new ArgumentException(
                            "Unhandled DuringCallFunction conversion.", "function");
                    }
            }
        }

        #endregion
    }
}
