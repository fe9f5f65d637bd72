/*
 * Translates AIS source values between the protocol library's enums and this app's own enums. The
 * four inbound conversions, from protocol SourceType, SourceState, Capabilities and HfpState,
 * never throw: any value they do not list becomes the app enum's Unknown. A value the app does not
 * know is therefore read without failing. AisDescriptor relies on these four to fill its fields.
 * The one outbound conversion, from the app's PhoneCallAction to the protocol's
 * PhoneCallActionType, is stricter and throws for anything it cannot map, so an unmapped action
 * stops at the conversion.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Norlebex.MobileApps.Core;
using HfpState = Norlebex.Wap.Papi.Protocols.RelayAisControl.HfpState;
using SourceState = Norlebex.Wap.Papi.Protocols.RelayAisControl.SourceState;
using SourceType = Norlebex.Wap.Papi.Protocols.RelayAisControl.SourceType;
using PhoneCallActionType = Norlebex.Wap.Papi.Protocols.RelayAisControl.PhoneCallActionType;
using Capabilities = Norlebex.Wap.Papi.Protocols.RelayAisControl.Capabilities;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types
{
    public static class AisControlExtensions
    {
        /// <summary>
        /// Four source types map one to one, with Hfp renamed to HandsFreeProfile; any other
        /// SourceType value falls to AisType.Unknown.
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
        /// Absent, Active, Available and Ringing carry over by name; every other SourceState
        /// becomes AisState.Unknown.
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
        /// Only the exact values IsVolumeAdjustable and None are matched; because the switch
        /// compares for equality, any other numeric value, including one made by combining these
        /// two, yields AisCapabilities.Unknown.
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
        /// Thirteen HfpState values map by name, including Ignore and NotApplicable, which keep
        /// their own values rather than folding into Unknown; only values outside these thirteen
        /// give AisHandsFreeProfileState.Unknown.
        /// </summary>
        public static AisHandsFreeProfileState ToAisHandsFreeProfileState(this HfpState hfpState)
        {
            switch (hfpState)
            {
                case HfpState.Active3WC:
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
                case HfpState.Ringing3WC:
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
        /// Eight actions map by name to PhoneCallActionType; PhoneCallAction.Unknown and any other
        /// value reach the default branch and throw ArgumentException, unlike the inbound methods
        /// above, which fall back to Unknown.
        /// </summary>
        public static PhoneCallActionType ToPhoneCallActionType(this PhoneCallAction phoneCallAction)
        {
            switch (phoneCallAction)
            {
                case PhoneCallAction.Accept:
                    return PhoneCallActionType.Accept;
                case PhoneCallAction.Reject:
                    return PhoneCallActionType.Reject;
                case PhoneCallAction.HangUp:
                    return PhoneCallActionType.HangUp;
                case PhoneCallAction.Hold:
                    return PhoneCallActionType.Hold;
                case PhoneCallAction.Transfer:
                    return PhoneCallActionType.Transfer;
                case PhoneCallAction.VoiceDial:
                    return PhoneCallActionType.VoiceDial;
                case PhoneCallAction.Redial:
                    return PhoneCallActionType.Redial;
                case PhoneCallAction.CallPredefinedNo:
                    return PhoneCallActionType.CallPredefinedNo;
                default:
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unable to use action of '{0}'", PhoneCallAction.Unknown));
            }
        }
    }
}
