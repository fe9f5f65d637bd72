/*
 * Extension methods that translate the platform's RelayAisControl enumerations into this library's
 * Ais types, using one switch per enumeration. Each case maps a named value to its counterpart.
 * Four of the conversions send any unmatched value to an Unknown member instead of failing. The
 * phone call action conversion throws instead, so it is the only one a caller must guard.
 * AisDescriptor uses those first four conversions when it is built from a Source.
 */
using System;
using System.Globalization;
using Norlebex.Wap.Papi.Protocols.RelayAisControl;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types
{
    public static class AisControlExtensions
    {
        /// <summary>
        /// Hfp is the only source whose name changes, becoming HandsFreeProfile. For example,
        /// SourceType.Hfp gives AisType.HandsFreeProfile, and a value outside the four cases gives
        /// AisType.Unknown.
        /// </summary>
        public static AisType ToAisType(this SourceType sourceType)
        {
            switch (sourceType)
            {
                case SourceType.A2dp:
                    return AisType.A2dp;

                case SourceType.Euro:
                    return AisType.Euro;

                case SourceType.Hfp:
                    return AisType.HandsFreeProfile;

                case SourceType.Jack:
                    return AisType.Jack;

                default:
                    return AisType.Unknown;
            }
        }

        /// <summary>
        /// The four listed source states are mapped by name; any other value, including one cast
        /// from an integer, returns AisState.Unknown.
        /// </summary>
        public static AisState ToAisState(this SourceState sourceState)
        {
            switch (sourceState)
            {
                case SourceState.Absent:
                    return AisState.Absent;

                case SourceState.Active:
                    return AisState.Active;

                case SourceState.Available:
                    return AisState.Available;

                case SourceState.Ringing:
                    return AisState.Ringing;

                default:
                    return AisState.Unknown;
            }
        }

        /// <summary>
        /// Matches exact values only: IsVolumeAdjustable and None are mapped, and any other
        /// Capabilities value returns AisCapabilities.Unknown rather than being split into parts.
        /// </summary>
        public static AisCapabilities ToAisCapabilities(this Capabilities capabilities)
        {
            switch (capabilities)
            {
                case Capabilities.IsVolumeAdjustable:
                    return AisCapabilities.IsVolumeAdjustable;

                case Capabilities.None:
                    return AisCapabilities.None;

                default:
                    return AisCapabilities.Unknown;
            }
        }

        /// <summary>
        /// Mirrors thirteen named HFP states one-to-one and changes only the suffix casing, so
        /// Active3Wc becomes Active3WC and Ringing3Wc becomes Ringing3WC; any unlisted value
        /// returns AisHandsFreeProfileState.Unknown.
        /// </summary>
        public static AisHandsFreeProfileState ToAisHandsFreeProfileState(this HfpState hfpState)
        {
            switch (hfpState)
            {
                case HfpState.Active3Wc:
                    return AisHandsFreeProfileState.Active3WC;

                case HfpState.CallHold:
                    return AisHandsFreeProfileState.CallHold;

                case HfpState.DiallingActive:
                    return AisHandsFreeProfileState.DiallingActive;

                case HfpState.DiallingCancelled:
                    return AisHandsFreeProfileState.DiallingCancelled;

                case HfpState.DiallingNotPossible:
                    return AisHandsFreeProfileState.DiallingNotPossible;

                case HfpState.Disconnected:
                    return AisHandsFreeProfileState.Disconnected;

                case HfpState.HsAudioActive:
                    return AisHandsFreeProfileState.HsAudioActive;

                case HfpState.Ignore:
                    return AisHandsFreeProfileState.Ignore;

                case HfpState.NotApplicable:
                    return AisHandsFreeProfileState.NotApplicable;

                case HfpState.PhoneAudioActive:
                    return AisHandsFreeProfileState.PhoneAudioActive;

                case HfpState.Ringing3Wc:
                    return AisHandsFreeProfileState.Ringing3WC;

                case HfpState.RingingIn:
                    return AisHandsFreeProfileState.RingingIn;

                case HfpState.RingingOut:
                    return AisHandsFreeProfileState.RingingOut;

                default:
                    return AisHandsFreeProfileState.Unknown;
            }
        }

        /// <summary>
        /// Converts the eight supported call actions by name. Unlike the other conversions there is
        /// no Unknown target here, so any other input, PhoneCallAction.Unknown included, throws
        /// ArgumentException.
        /// </summary>
        public static PhoneCallActionType ToPhoneCallActionType(this PhoneCallAction phoneCallAction)
        {
            switch (phoneCallAction)
            {
                case PhoneCallAction.Accept:
                    return PhoneCallActionType.Accept;

                case PhoneCallAction.CallPredefinedNo:
                    return PhoneCallActionType.CallPredefinedNo;

                case PhoneCallAction.HangUp:
                    return PhoneCallActionType.HangUp;

                case PhoneCallAction.Hold:
                    return PhoneCallActionType.Hold;

                case PhoneCallAction.Redial:
                    return PhoneCallActionType.Redial;

                case PhoneCallAction.Reject:
                    return PhoneCallActionType.Reject;

                case PhoneCallAction.Transfer:
                    return PhoneCallActionType.Transfer;

                case PhoneCallAction.VoiceDial:
                    return PhoneCallActionType.VoiceDial;

                default:
                    // The message is formatted with the invariant culture so its text does not
                    // depend on the device's regional settings.
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unable to use action of '{0}'", PhoneCallAction.Unknown));
            }
        }
    }
}
