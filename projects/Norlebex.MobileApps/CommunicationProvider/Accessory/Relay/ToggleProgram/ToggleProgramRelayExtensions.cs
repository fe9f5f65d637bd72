/*
 * Converts program identifiers between the device protocol's EndUserProgramId and the app's
 * ProgramToggleId. The two methods match 19 values by name: Home, Mute, Auto and Manual01 to
 * Manual16. Because they match by name and not by number, the two enums' underlying values do not
 * have to agree. The directions treat unknown input differently. Reading from the device falls
 * back to ProgramToggleId.None, while writing to the device throws.
 */
using System;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.ToggleProgram
{
    public static class ToggleProgramRelayExtensions
    {
        /// <summary>
        /// Device-to-app direction: Home, Mute, Auto and Manual01 to Manual16 map one to one.
        /// </summary>
        public static ProgramToggleId ToProgramToggleId(this EndUserProgramId endUserProgramId)
        {
            // Each case names both enums, so a new program on either side needs a new case here
            // and in ToEndUserProgramId. Until then it falls through to the default. For example,
            // EndUserProgramId.Manual07 gives ProgramToggleId.Manual07.
            switch (endUserProgramId)
            {
                case EndUserProgramId.Home:
                    return ProgramToggleId.Home;
                case EndUserProgramId.Mute:
                    return ProgramToggleId.Mute;
                case EndUserProgramId.Auto:
                    return ProgramToggleId.Auto;
                case EndUserProgramId.Manual01:
                    return ProgramToggleId.Manual01;
                case EndUserProgramId.Manual02:
                    return ProgramToggleId.Manual02;
                case EndUserProgramId.Manual03:
                    return ProgramToggleId.Manual03;
                case EndUserProgramId.Manual04:
                    return ProgramToggleId.Manual04;
                case EndUserProgramId.Manual05:
                    return ProgramToggleId.Manual05;
                case EndUserProgramId.Manual06:
                    return ProgramToggleId.Manual06;
                case EndUserProgramId.Manual07:
                    return ProgramToggleId.Manual07;
                case EndUserProgramId.Manual08:
                    return ProgramToggleId.Manual08;
                case EndUserProgramId.Manual09:
                    return ProgramToggleId.Manual09;
                case EndUserProgramId.Manual10:
                    return ProgramToggleId.Manual10;
                case EndUserProgramId.Manual11:
                    return ProgramToggleId.Manual11;
                case EndUserProgramId.Manual12:
                    return ProgramToggleId.Manual12;
                case EndUserProgramId.Manual13:
                    return ProgramToggleId.Manual13;
                case EndUserProgramId.Manual14:
                    return ProgramToggleId.Manual14;
                case EndUserProgramId.Manual15:
                    return ProgramToggleId.Manual15;
                case EndUserProgramId.Manual16:
                    return ProgramToggleId.Manual16;
                // Any EndUserProgramId not listed above becomes None instead of failing. This lets
                // an unrecognised program reported by the device reach the app without an
                // exception. Passing that None back through ToEndUserProgramId throws, so a round
                // trip only holds for the 19 listed values.
                default:
                    return ProgramToggleId.None;
            }
        }

        /// <summary>
        /// App-to-device direction: this is the inverse of ToProgramToggleId for Home, Mute, Auto and
        /// Manual01 to Manual16.
        /// </summary>
        public static EndUserProgramId ToEndUserProgramId(this ProgramToggleId programToggleId)
        {
            // Sending Manual07 gives EndUserProgramId.Manual07. Converting that back with
            // ToProgramToggleId returns Manual07 again, so the two methods undo each other for
            // every value matched here.
            switch (programToggleId)
            {
                case ProgramToggleId.Home:
                    return EndUserProgramId.Home;
                case ProgramToggleId.Mute:
                    return EndUserProgramId.Mute;
                case ProgramToggleId.Auto:
                    return EndUserProgramId.Auto;
                case ProgramToggleId.Manual01:
                    return EndUserProgramId.Manual01;
                case ProgramToggleId.Manual02:
                    return EndUserProgramId.Manual02;
                case ProgramToggleId.Manual03:
                    return EndUserProgramId.Manual03;
                case ProgramToggleId.Manual04:
                    return EndUserProgramId.Manual04;
                case ProgramToggleId.Manual05:
                    return EndUserProgramId.Manual05;
                case ProgramToggleId.Manual06:
                    return EndUserProgramId.Manual06;
                case ProgramToggleId.Manual07:
                    return EndUserProgramId.Manual07;
                case ProgramToggleId.Manual08:
                    return EndUserProgramId.Manual08;
                case ProgramToggleId.Manual09:
                    return EndUserProgramId.Manual09;
                case ProgramToggleId.Manual10:
                    return EndUserProgramId.Manual10;
                case ProgramToggleId.Manual11:
                    return EndUserProgramId.Manual11;
                case ProgramToggleId.Manual12:
                    return EndUserProgramId.Manual12;
                case ProgramToggleId.Manual13:
                    return EndUserProgramId.Manual13;
                case ProgramToggleId.Manual14:
                    return EndUserProgramId.Manual14;
                case ProgramToggleId.Manual15:
                    return EndUserProgramId.Manual15;
                case ProgramToggleId.Manual16:
                    return EndUserProgramId.Manual16;
                // None and any other unmatched ProgramToggleId end up here, so callers that send a
                // toggle to the device must make sure it is one of the 19 values. Unlike the other
                // direction, there is no fallback value.
                default:
                    // The text is formatted with InvariantCulture, so it reads the same whatever
                    // the current culture is. The {0} placeholder takes the enum value's name, for
                    // example ProgramToggleId.None.
                    throw new ArgumentOutOfRangeException(string.Format
                        (System.Globalization.CultureInfo.InvariantCulture, 
                        "Can not convert '{0}' to a EndUserProgramId", programToggleId));
            }
        }
    }
}
