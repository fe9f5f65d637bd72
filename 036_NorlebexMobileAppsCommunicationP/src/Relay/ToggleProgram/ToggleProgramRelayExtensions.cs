/*
 * Translates program identifiers between the remote-control protocol's EndUserProgramId and the
 * model's ProgramToggleId, in both directions. Each direction is a switch over the same nineteen
 * named pairs, matched by enum member rather than by numeric value, so the two enums' underlying
 * numbers need not agree. The two directions treat unlisted values differently: incoming protocol
 * values degrade to None, while outgoing model values that have no pair cause an exception. A
 * maintainer adding a program must therefore add its case to both switches, or one direction will
 * silently yield None and the other will throw.
 */
using System;
using System.Globalization;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.ToggleProgram
{
    /// <summary>
    /// Extension methods to convert Toggle Program Id from relay remote control hi protocol.
    /// </summary>
    public static class ToggleProgramRelayExtensions
    {
        /// <summary>
        /// Converts a Wap Plus EndUserProgramId into a ToggleProgramId.
        /// </summary>
        /// <param name="endUserProgramId"></param>
        /// <returns>the converted ToggleProgramId</returns>
        public static ProgramToggleId ToProgramToggleId(this EndUserProgramId endUserProgramId)
        {
            // Every listed protocol program maps to the model member of the same meaning, and any
            // protocol value not listed falls through to default, so this conversion never throws.
            switch (endUserProgramId)
            {
                case EndUserProgramId.InductionLoop:
                    return ProgramToggleId.InductionLoop;
                // The member names differ in casing (TvPlus versus TVPlus), so this pair is
                // spelled out explicitly and the same pairing is repeated in ToEndUserProgramId.
                case EndUserProgramId.TvPlus:
                    return ProgramToggleId.TVPlus;
                case EndUserProgramId.Mute:
                    return ProgramToggleId.Mute;
                case EndUserProgramId.Streaming:
                    return ProgramToggleId.Streaming;
                case EndUserProgramId.Hires:
                    return ProgramToggleId.Hires;
                case EndUserProgramId.Room1:
                    return ProgramToggleId.Room1;
                case EndUserProgramId.Room2:
                    return ProgramToggleId.Room2;
                case EndUserProgramId.Room3:
                    return ProgramToggleId.Room3;
                case EndUserProgramId.UltraFocus:
                    return ProgramToggleId.UltraFocus;
                case EndUserProgramId.AllAround:
                    return ProgramToggleId.AllAround;
                case EndUserProgramId.WideFocus:
                    return ProgramToggleId.WideFocus;
                case EndUserProgramId.NarrowFocus:
                    return ProgramToggleId.NarrowFocus;
                case EndUserProgramId.MultiMic:
                    return ProgramToggleId.MultiMic;
                case EndUserProgramId.StrongWindNoiseReduction:
                    return ProgramToggleId.StrongWindNoiseReduction;
                case EndUserProgramId.FocusMe:
                    return ProgramToggleId.FocusMe;
                case EndUserProgramId.SurroundFocus:
                    return ProgramToggleId.SurroundFocus;
                case EndUserProgramId.Speech:
                    return ProgramToggleId.Speech;
                case EndUserProgramId.Music:
                    return ProgramToggleId.Music;
                case EndUserProgramId.Noise:
                    return ProgramToggleId.Noise;
                // For example, a protocol program id that this switch does not list comes back as
                // ProgramToggleId.None, so callers must test for None rather than rely on an
                // exception to detect unsupported programs.
                default:
                    return ProgramToggleId.None;
            }
        }

        /// <summary>
        /// Converts ToggleProgramId(from CommunicationProvider.Relay) to EndUserProgramId(from Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types).
        /// </summary>
        /// <param name="programToggleId"></param>
        /// <returns></returns>
        public static EndUserProgramId ToEndUserProgramId(this ProgramToggleId programToggleId)
        {
            // Acts as the inverse of ToProgramToggleId for the nineteen listed pairs; for example,
            // ProgramToggleId.Music becomes EndUserProgramId.Music, and converting that back
            // yields ProgramToggleId.Music again.
            switch (programToggleId)
            {
                case ProgramToggleId.InductionLoop:
                    return EndUserProgramId.InductionLoop;
                case ProgramToggleId.TVPlus:
                    return EndUserProgramId.TvPlus;
                case ProgramToggleId.Mute:
                    return EndUserProgramId.Mute;
                case ProgramToggleId.Streaming:
                    return EndUserProgramId.Streaming;
                case ProgramToggleId.Hires:
                    return EndUserProgramId.Hires;
                case ProgramToggleId.Room1:
                    return EndUserProgramId.Room1;
                case ProgramToggleId.Room2:
                    return EndUserProgramId.Room2;
                case ProgramToggleId.Room3:
                    return EndUserProgramId.Room3;
                case ProgramToggleId.UltraFocus:
                    return EndUserProgramId.UltraFocus;
                case ProgramToggleId.AllAround:
                    return EndUserProgramId.AllAround;
                case ProgramToggleId.WideFocus:
                    return EndUserProgramId.WideFocus;
                case ProgramToggleId.NarrowFocus:
                    return EndUserProgramId.NarrowFocus;
                case ProgramToggleId.MultiMic:
                    return EndUserProgramId.MultiMic;
                case ProgramToggleId.StrongWindNoiseReduction:
                    return EndUserProgramId.StrongWindNoiseReduction;
                case ProgramToggleId.FocusMe:
                    return EndUserProgramId.FocusMe;
                case ProgramToggleId.SurroundFocus:
                    return EndUserProgramId.SurroundFocus;
                case ProgramToggleId.Speech:
                    return EndUserProgramId.Speech;
                case ProgramToggleId.Music:
                    return EndUserProgramId.Music;
                case ProgramToggleId.Noise:
                    return EndUserProgramId.Noise;
                // The default branch also catches ProgramToggleId.None, so a None produced by
                // ToProgramToggleId for an unknown protocol id cannot be sent back and throws
                // instead, with the offending value formatted into the text using the invariant
                // culture.
                default:
                    throw new ArgumentOutOfRangeException(string.Format(CultureInfo.InvariantCulture,
                                "Can not convert '{0}' to a EndUserProgramId", programToggleId));

            }
        }
    }
}
