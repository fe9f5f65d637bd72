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
    /// <summary>
    /// Converts between the device's audio-input-source enums and the app's own types.
    /// </summary>
    public static class AisControlExtensions
    {
        /// <summary>
        /// Maps the four known source types; any other value becomes AisType.Unknown rather than
        /// throwing.
        /// </summary>
        public static AisType ToAisType(this SourceType sourceType)
        {
            switch (sourceType)
            {
                case SourceType.Av2dp:
                    return AisType.A2dp;
                case SourceType.Aeuro:
                    return AisType.Euro;
                case SourceType.Ahf:
                    return AisType.HandsFreeProfile;
                case SourceType.Ajack:
                    return AisType.Jack;
                default:
                    return AisType.Unknown;
            }
        }

        /// <summary>
        /// Unrecognised device states become AisState.Unknown, so values added to the device enum
        /// later do not throw here.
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
        /// Maps single capability values only; any other value, including a combination of flags,
        /// becomes Unknown.
        /// </summary>
        public static AisCapabilities ToAisCapabilities(this Capabilities capabilities)
        {
            switch (capabilities)
            {
                case Capabilities.IsVolAdjustable:
                    return AisCapabilities.IsVolumeAdjustable;
                case Capabilities.No:
                    return AisCapabilities.None;
                default:
                    return AisCapabilities.Unknown;
            }
        }

        /// <summary>
        /// Each device hands-free state maps one to one. HfpIgnore and HfpNa have their own results
        /// and are distinct from Unknown, which only covers values not listed.
        /// </summary>
        public static AisHandsFreeProfileState ToAisHandsFreeProfileState(this HfpState hfpState)
        {
            switch (hfpState)
            {
                case HfpState.HfpActive3Wc:
                    return AisHandsFreeProfileState.Active3WC;
                case HfpState.HfpCallHold:
                    return AisHandsFreeProfileState.CallHold;
                case HfpState.HfpDiallingActive:
                    return AisHandsFreeProfileState.DiallingActive;
                case HfpState.HfpDiallingCancelled:
                    return AisHandsFreeProfileState.DiallingCancelled;
                case HfpState.HfpDiallingNotPossible:
                    return AisHandsFreeProfileState.DiallingNotPossible;
                case HfpState.HfpDisconnected:
                    return AisHandsFreeProfileState.Disconnected;
                case HfpState.HfpHsAudioActive:
                    return AisHandsFreeProfileState.HsAudioActive;
                case HfpState.HfpIgnore:
                    return AisHandsFreeProfileState.Ignore;
                case HfpState.HfpNa:
                    return AisHandsFreeProfileState.NotApplicable;
                case HfpState.HfpPhoneAudioActive:
                    return AisHandsFreeProfileState.PhoneAudioActive;
                case HfpState.HfpRinging3Wc:
                    return AisHandsFreeProfileState.Ringing3WC;
                case HfpState.HfpRingingIn:
                    return AisHandsFreeProfileState.RingingIn;
                case HfpState.HfpRingingOut:
                    return AisHandsFreeProfileState.RingingOut;
                default:
                    return AisHandsFreeProfileState.Unknown;
            }
        }

        /// <summary>
        /// This direction goes from app to device, so unsupported actions throw instead of
        /// returning a fallback.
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
                    // The names differ on each side: HangUp becomes Hangup, VoiceDial becomes
                    // DialVoice and CallPredefinedNo becomes ContactCenter.
                    return PhoneCallActionType.Hangup;
                case PhoneCallAction.Hold:
                    return PhoneCallActionType.Hold;
                case PhoneCallAction.Transfer:
                    return PhoneCallActionType.Transfer;
                case PhoneCallAction.VoiceDial:
                    return PhoneCallActionType.DialVoice;
                case PhoneCallAction.Redial:
                    return PhoneCallActionType.Redial;
                case PhoneCallAction.CallPredefinedNo:
                    return PhoneCallActionType.ContactCenter;
                default:
                    // The message always names PhoneCallAction.Unknown, whatever value was
                    // actually passed.
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unable to use action of '{0}'", PhoneCallAction.Unknown));
            }
        }
    }
}
