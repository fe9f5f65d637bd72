/*
 * Translates two enum types from the Norlebex.Wap.Papi RelayHiRemoteControl protocol namespace
 * into this toolkit's own EndUserProgramId and HiActionSide values, so code above the protocol
 * layer works with one set of types. Both methods are extension methods, and each is a single
 * switch with no shared state, so they can be called in any order. The program ID mapping falls
 * back to a sentinel member for anything it does not recognise, while the side mapping falls back
 * to null, so callers must handle the two failures differently.
 */
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1.Types
{
    /// <summary>
    /// Provides extension methods for converting Hi-specific enum value types to RelayHiRemoteControl-specific value types.
    /// </summary>
    public static class HiRemoteControlExtensions
    {
        /// <summary>
        /// Converts a <see cref="Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId"/> value to the WapLinkPlus toolkit's equivalent <see cref="EndUserProgramId"/> value.
        /// </summary>
        /// <param name="endUserProgramId">The program ID to convert.</param>
        /// <returns>The WapLinkPlus toolkit's equivalent <see cref="EndUserProgramId"/>.</returns>
        public static EndUserProgramId ToEndUserProgramId(this Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId endUserProgramId)
        {
            // The switch matches source members by name and returns the target member with the
            // same name, so the numeric values of the two enums never need to agree; for example,
            // the source Manual05 returns the target Manual05 whatever integer either one carries.
            switch (endUserProgramId)
            {
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Auto:
                    return EndUserProgramId.Auto;
                // The sixteen manual slots map one to one, Manual01 through Manual16; a manual
                // slot added to the source enum but not listed here would fall to the default and
                // come back as Unknown.
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual01:
                    return EndUserProgramId.Manual01;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual02:
                    return EndUserProgramId.Manual02;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual03:
                    return EndUserProgramId.Manual03;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual04:
                    return EndUserProgramId.Manual04;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual05:
                    return EndUserProgramId.Manual05;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual06:
                    return EndUserProgramId.Manual06;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual07:
                    return EndUserProgramId.Manual07;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual08:
                    return EndUserProgramId.Manual08;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual09:
                    return EndUserProgramId.Manual09;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual10:
                    return EndUserProgramId.Manual10;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual11:
                    return EndUserProgramId.Manual11;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual12:
                    return EndUserProgramId.Manual12;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual13:
                    return EndUserProgramId.Manual13;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual14:
                    return EndUserProgramId.Manual14;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual15:
                    return EndUserProgramId.Manual15;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual16:
                    return EndUserProgramId.Manual16;
                // Mute and Home are translated to their own distinct program IDs rather than
                // folded into a manual slot.
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Mute:
                    return EndUserProgramId.Mute;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Home:
                    return EndUserProgramId.Home;
                // Any value without a case, including an integer cast to the source enum that
                // names no member, yields Unknown instead of throwing, so callers must check for
                // Unknown before treating the result as a real program.
                default:
                    return EndUserProgramId.Unknown;
            }
        }

        /// <summary>
        /// Converts a <see cref="Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.HiSide"/> value to the WapLinkPlus toolkit's equivalent <see cref="HiActionSide"/> value.
        /// </summary>
        /// <param name="hiSide">The Hi side to convert.</param>
        /// <returns>The WapLinkPlus toolkit's equivalent <see cref="HiActionSide"/>, or null if the <paramref name="hiSide"/> value was invalid.</returns>
        public static HiActionSide? ToHiActionSide(this Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.HiSide hiSide)
        {
            // Unlike the program ID mapping, this conversion has no sentinel member to fall back
            // on and returns a nullable value instead.
            switch (hiSide)
            {
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.HiSide.Both:
                    return HiActionSide.Both;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.HiSide.Left:
                    return HiActionSide.Left;
                case Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.HiSide.Right:
                    return HiActionSide.Right;
                // An unlisted side value, such as an out-of-range integer cast to the source enum,
                // returns null; a caller that reads Value without checking HasValue gets an
                // InvalidOperationException.
                default:
                    return null;
            }
        }
    }
}
