/*
 * Performs the same two translations as the version 1 extension class, but from the
 * RelayHiRemoteControl_2 protocol's enums, which are brought in under local aliases so the short
 * name EndUserProgramId in this file still means the toolkit's own enum. Each method is a
 * stateless switch, so the two can be called independently in any order. An unmatched program ID
 * becomes the Unknown member, while an unmatched side becomes null. Because both extension classes
 * define methods named ToEndUserProgramId and ToHiActionSide, the compiler picks the right one
 * from the receiver's enum type.
 */
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2
{
    using RelayHiRemoteControl2EndUserProgramId = global::Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId;
    using RelayHiRemoteControl2HiSide = global::Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.HiSide;

    /// <summary>
    /// Provides extension methods for converting Hi-specific enum value types to RelayHiRemoteControl-specific value types.
    /// </summary>
    public static class HiRemoteControl2Extensions
    {
        /// <summary>
        /// Converts a <see cref="RelayHiRemoteControl2EndUserProgramId"/> value to the WapLinkPlus toolkit's equivalent <see cref="EndUserProgramId"/> value.
        /// </summary>
        /// <param name="endUserProgramId">The program ID to convert.</param>
        /// <returns>The WapLinkPlus toolkit's equivalent <see cref="EndUserProgramId"/>.</returns>
        public static EndUserProgramId ToEndUserProgramId(this RelayHiRemoteControl2EndUserProgramId endUserProgramId)
        {
            // Matching is by member name, so the version 2 enum may number its members differently
            // from the toolkit enum without changing the result; Manual16 maps to Manual16
            // regardless of the underlying integers.
            switch (endUserProgramId)
            {
                case RelayHiRemoteControl2EndUserProgramId.Auto:
                    return EndUserProgramId.Auto;
                // Manual01 through Manual16 map one to one; any manual slot the version 2 enum has
                // beyond these falls to the default below.
                case RelayHiRemoteControl2EndUserProgramId.Manual01:
                    return EndUserProgramId.Manual01;
                case RelayHiRemoteControl2EndUserProgramId.Manual02:
                    return EndUserProgramId.Manual02;
                case RelayHiRemoteControl2EndUserProgramId.Manual03:
                    return EndUserProgramId.Manual03;
                case RelayHiRemoteControl2EndUserProgramId.Manual04:
                    return EndUserProgramId.Manual04;
                case RelayHiRemoteControl2EndUserProgramId.Manual05:
                    return EndUserProgramId.Manual05;
                case RelayHiRemoteControl2EndUserProgramId.Manual06:
                    return EndUserProgramId.Manual06;
                case RelayHiRemoteControl2EndUserProgramId.Manual07:
                    return EndUserProgramId.Manual07;
                case RelayHiRemoteControl2EndUserProgramId.Manual08:
                    return EndUserProgramId.Manual08;
                case RelayHiRemoteControl2EndUserProgramId.Manual09:
                    return EndUserProgramId.Manual09;
                case RelayHiRemoteControl2EndUserProgramId.Manual10:
                    return EndUserProgramId.Manual10;
                case RelayHiRemoteControl2EndUserProgramId.Manual11:
                    return EndUserProgramId.Manual11;
                case RelayHiRemoteControl2EndUserProgramId.Manual12:
                    return EndUserProgramId.Manual12;
                case RelayHiRemoteControl2EndUserProgramId.Manual13:
                    return EndUserProgramId.Manual13;
                case RelayHiRemoteControl2EndUserProgramId.Manual14:
                    return EndUserProgramId.Manual14;
                case RelayHiRemoteControl2EndUserProgramId.Manual15:
                    return EndUserProgramId.Manual15;
                case RelayHiRemoteControl2EndUserProgramId.Manual16:
                    return EndUserProgramId.Manual16;
                case RelayHiRemoteControl2EndUserProgramId.Mute:
                    return EndUserProgramId.Mute;
                case RelayHiRemoteControl2EndUserProgramId.Home:
                    return EndUserProgramId.Home;
                // Values with no case, such as an undefined integer cast to the version 2 enum,
                // yield Unknown rather than an exception, so callers must filter Unknown out
                // before acting on the result.
                default:
                    return EndUserProgramId.Unknown;
            }
        }

        /// <summary>
        /// Converts a <see cref="RelayHiRemoteControl2HiSide"/> value to the WapLinkPlus toolkit's equivalent <see cref="HiActionSide"/> value.
        /// </summary>
        /// <param name="hiSide">The Hi side to convert.</param>
        /// <returns>The WapLinkPlus toolkit's equivalent <see cref="HiActionSide"/>, or null if the <paramref name="hiSide"/> value was invalid.</returns>
        public static HiActionSide? ToHiActionSide(this RelayHiRemoteControl2HiSide hiSide)
        {
            // The version 2 side enum is handled the same way as version 1: three named members
            // map across, and everything else yields null.
            switch (hiSide)
            {
                case RelayHiRemoteControl2HiSide.Both:
                    return HiActionSide.Both;
                case RelayHiRemoteControl2HiSide.Left:
                    return HiActionSide.Left;
                case RelayHiRemoteControl2HiSide.Right:
                    return HiActionSide.Right;
                // Returning null rather than a default side stops an unrecognised value from being
                // read as Both, Left or Right; callers must check HasValue.
                default:
                    return null;
            }
        }
    }
}
