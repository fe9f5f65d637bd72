/*
 * Converts enum values from the RelayHiRemoteControl_2 protocol into the same library types that
 * the first-version extensions produce. Callers therefore get one EndUserProgramId and one
 * HiActionSide whichever protocol version supplied the value. Each method is a stateless switch
 * over enum members. Values that no case lists do not throw: a program identifier falls back to
 * Unknown and a side falls back to null.
 */
using System;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2;
namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2.Types
{
    /// <summary>
    /// Converts from WAP HI remote control type to System type
    /// </summary>
    public static class HiRemoteControl2Extensions
    {
        /// <summary>
        /// Convert remote control programID 
        /// </summary>
        public static MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId ToEndUserProgramId(this Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId endUserProgramId)
        {
            // The parameter type is fully qualified with the RelayHiRemoteControl_2 namespace to
            // keep it apart from the library's EndUserProgramId of the same name, which the method
            // returns. Matching is by member, so the numeric values of the two enums need not
            // agree.
            switch (endUserProgramId)
            {
                // Auto converts to the library's Auto, the same result the first-version extension
                // gives for its own Auto.
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Auto:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Auto;
                // Manual01 to Manual16 are mapped in order, each to the library member with the
                // same number. For example, Manual12 here returns Manual12.
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Manual01:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual01;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Manual02:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual02;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Manual03:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual03;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Manual04:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual04;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Manual05:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual05;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Manual06:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual06;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Manual07:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual07;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Manual08:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual08;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Manual09:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual09;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Manual10:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual10;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Manual11:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual11;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Manual12:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual12;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Manual13:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual13;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Manual14:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual14;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Manual15:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual15;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Manual16:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual16;
                // Mute and Home close the list of explicit cases. As with the other cases, their
                // order in the switch has no effect on the result.
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Mute:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Mute;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId.Home:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Home;
                // Every other value, such as a number cast to the enum that names no member, is
                // reported as Unknown. An unlisted program id is never passed through unchanged.
                default:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Unknown;
            }
        }

        /// <summary>
        /// Extension method to translate Remote Control HISide Enum to HIActionSide Enum.
        /// </summary>
        public static HiActionSide? ToHiActionSide(this HiSide hiSide)
        {
            // The three listed sides map by name. The result is nullable so that an unrecognised
            // side can be reported without an exception.
            switch (hiSide)
            {
                case HiSide.Both:
                    return HiActionSide.Both;
                case HiSide.Left:
                    return HiActionSide.Left;
                case HiSide.Right:
                    return HiActionSide.Right;
                // Returning null for an unmatched side leaves the decision to the caller. Using
                // the result without a HasValue check risks an InvalidOperationException when
                // Value is read.
                default:
                    return null;
            }

        }
    }
}
