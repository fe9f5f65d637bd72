using System;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.ToggleProgram
{
    /// <summary>
    /// Converts program identifiers between the device protocol and the app model; the two
    /// directions treat unknown values differently.
    /// </summary>
    public static class ToggleProgramRelayExtensions
    {
        /// <summary>
        /// Device-to-app direction: V, Vc and P1 to P17 map one to one.
        /// </summary>
        public static ProgramToggleId ToProgramToggleId(this EndUserProgramId endUserProgramId)
        {
            switch (endUserProgramId)
            {
                case EndUserProgramId.ProgramV:
                    return ProgramToggleId.V;
                case EndUserProgramId.ProgramVc:
                    return ProgramToggleId.Vc;
                case EndUserProgramId.ProgramP1:
                    return ProgramToggleId.P1;
                case EndUserProgramId.ProgramP2:
                    return ProgramToggleId.P2;
                case EndUserProgramId.ProgramP3:
                    return ProgramToggleId.P3;
                case EndUserProgramId.ProgramP4:
                    return ProgramToggleId.P4;
                case EndUserProgramId.ProgramP5:
                    return ProgramToggleId.P5;
                case EndUserProgramId.ProgramP6:
                    return ProgramToggleId.P6;
                case EndUserProgramId.ProgramP7:
                    return ProgramToggleId.P7;
                case EndUserProgramId.ProgramP8:
                    return ProgramToggleId.P8;
                case EndUserProgramId.ProgramP9:
                    return ProgramToggleId.P9;
                case EndUserProgramId.ProgramP10:
                    return ProgramToggleId.P10;
                case EndUserProgramId.ProgramP11:
                    return ProgramToggleId.P11;
                case EndUserProgramId.ProgramP12:
                    return ProgramToggleId.P12;
                case EndUserProgramId.ProgramP13:
                    return ProgramToggleId.P13;
                case EndUserProgramId.ProgramP14:
                    return ProgramToggleId.P14;
                case EndUserProgramId.ProgramP15:
                    return ProgramToggleId.P15;
                case EndUserProgramId.ProgramP16:
                    return ProgramToggleId.P16;
                case EndUserProgramId.ProgramP17:
                    return ProgramToggleId.P17;
                // Any other device value, including values added to the protocol later, becomes
                // None instead of failing, so a reading never throws here.
                default:
                    return ProgramToggleId.None;
            }
        }

        /// <summary>
        /// App-to-device direction: this is the inverse of ToProgramToggleId for V, Vc and P1 to
        /// P17.
        /// </summary>
        public static EndUserProgramId ToEndUserProgramId(this ProgramToggleId programToggleId)
        {
            switch (programToggleId)
            {
                case ProgramToggleId.V:
                    return EndUserProgramId.ProgramV;
                case ProgramToggleId.Vc:
                    return EndUserProgramId.ProgramVc;
                case ProgramToggleId.P1:
                    return EndUserProgramId.ProgramP1;
                case ProgramToggleId.P2:
                    return EndUserProgramId.ProgramP2;
                case ProgramToggleId.P3:
                    return EndUserProgramId.ProgramP3;
                case ProgramToggleId.P4:
                    return EndUserProgramId.ProgramP4;
                case ProgramToggleId.P5:
                    return EndUserProgramId.ProgramP5;
                case ProgramToggleId.P6:
                    return EndUserProgramId.ProgramP6;
                case ProgramToggleId.P7:
                    return EndUserProgramId.ProgramP7;
                case ProgramToggleId.P8:
                    return EndUserProgramId.ProgramP8;
                case ProgramToggleId.P9:
                    return EndUserProgramId.ProgramP9;
                case ProgramToggleId.P10:
                    return EndUserProgramId.ProgramP10;
                case ProgramToggleId.P11:
                    return EndUserProgramId.ProgramP11;
                case ProgramToggleId.P12:
                    return EndUserProgramId.ProgramP12;
                case ProgramToggleId.P13:
                    return EndUserProgramId.ProgramP13;
                case ProgramToggleId.P14:
                    return EndUserProgramId.ProgramP14;
                case ProgramToggleId.P15:
                    return EndUserProgramId.ProgramP15;
                case ProgramToggleId.P16:
                    return EndUserProgramId.ProgramP16;
                case ProgramToggleId.P17:
                    return EndUserProgramId.ProgramP17;
                // None and any unmapped value throw, so a None produced by ToProgramToggleId
                // cannot be converted back. A new program needs a case in both methods.
                default:
                    // Invariant culture keeps the message text independent of the device locale.
                    throw new ArgumentOutOfRangeException(string.Format
                        (System.Globalization.CultureInfo.InvariantCulture, 
                        "Can not convert '{0}' to a EndUserProgramId", programToggleId));
            }
        }
    }
}
