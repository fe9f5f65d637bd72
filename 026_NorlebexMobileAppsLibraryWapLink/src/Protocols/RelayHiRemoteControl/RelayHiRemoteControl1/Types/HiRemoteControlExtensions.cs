/*
 * Translates remote-control enum values from the WAP protocol layer into the library's own types.
 * Program identifiers become the library's EndUserProgramId, and sides become a nullable
 * HiActionSide. Both methods are stateless switches, so they can be called in any order. Values
 * that no case lists never throw: they fall back to EndUserProgramId.Unknown or to null, and
 * callers must handle those results.
 */
using System;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl;
namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1.Types
{
    /// <summary>
    /// Converts from WAP HI remote control type to System type
    /// </summary>
    public static class HiRemoteControlExtensions
    {
        /// <summary>
        /// Convert remote control programID 
        /// </summary>
        public static MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId ToEndUserProgramId(this Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId endUserProgramId)
        {
            // The switch matches on the enum member, not on its numeric value. Each source member
            // therefore maps to the library member of the same name even if the two enums number
            // their members differently. For example, the WAP Manual03 yields the library Manual03
            // whatever integer each enum gives it.
            switch (endUserProgramId)
            {
                // Auto is matched like any other listed member, so it never reaches the Unknown
                // fallback.
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Auto:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Auto;
                // Manual01 through Manual16 map one-to-one onto the library's numbered manual
                // programs. Any member not among these cases drops to the default branch.
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual01:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual01;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual02:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual02;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual03:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual03;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual04:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual04;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual05:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual05;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual06:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual06;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual07:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual07;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual08:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual08;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual09:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual09;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual10:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual10;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual11:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual11;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual12:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual12;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual13:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual13;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual14:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual14;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual15:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual15;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual16:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual16;
                // Mute and Home come after the manual programs. Their position has no effect on
                // the result, because each case is an exact match.
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Mute:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Mute;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Home:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Home;
                // Any other value, including an integer cast to the enum that names no member,
                // becomes Unknown instead of throwing. A caller that receives Unknown cannot tell
                // which source value produced it.
                default:
                    return MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Unknown;
            }
        }

        /// <summary>
        /// Extension method to translate Remote Control HISide Enum to HIActionSide Enum.
        /// </summary>
        public static HiActionSide? ToHiActionSide(this HiSide hiSide)
        {
            // The three sides map by name onto HiActionSide. RelayHiAbstractionMaster.ToHiSide
            // throws ArgumentException for an unmatched side, but this method reports one by
            // returning null.
            switch (hiSide)
            {
                case HiSide.Both:
                    return HiActionSide.Both;
                case HiSide.Left:
                    return HiActionSide.Left;
                case HiSide.Right:
                    return HiActionSide.Right;
                // Null marks an unrecognised side. Callers should check HasValue before reading
                // Value, because reading Value on null throws InvalidOperationException.
                default:
                    return null;
            }

        }
    }
}
