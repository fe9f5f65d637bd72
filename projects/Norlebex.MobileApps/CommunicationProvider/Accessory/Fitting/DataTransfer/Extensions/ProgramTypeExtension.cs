/*
 * Translates the serialized program type from a stored fitting into the model's ProgramType
 * through one stateless extension method, so code that reads a fitting blob can call
 * GetDataTransferObject on the serialized value. Each named serialized member maps to the model
 * member of the same name, except Undefined, which becomes Unknown. The Data alias keeps the two
 * same-named enums apart in the case labels. Because the method holds no state, it can be called
 * from anywhere and in any order.
 */
using Data = Norlebex.MobileApps.FittingSerialization.Data;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    /// <summary>
    /// Static, so GetDataTransferObject works as an extension on any serialized ProgramType value.
    /// It sits beside the Side and ZoomPosition mappers, which use the same method name, and the
    /// receiver's type picks which one runs.
    /// </summary>
    public static class ProgramTypeExtension
    {
        /// <summary>
        /// Values outside the listed cases, including any added to the serialized enum later, map
        /// to Unknown instead of throwing, so a newer stored fitting still loads.
        /// </summary>
        public static ProgramType GetDataTransferObject(this Data.Enums.ProgramType programType)
        {
            // A plain switch with one return per case, so each new model member needs its own case
            // here. A serialized member with no case still compiles and falls through to default.
            switch(programType)
            {
                // Undefined has no model member of that name and becomes Unknown, the same value
                // the default branch returns. A caller that sees Unknown therefore cannot tell an
                // unset type from an unrecognised one.
                case Data.Enums.ProgramType.Undefined:
                    return ProgramType.Unknown;
                case Data.Enums.ProgramType.Auto:
                    return ProgramType.Auto;
                case Data.Enums.ProgramType.Mute:
                    return ProgramType.Mute;
                case Data.Enums.ProgramType.SpeechInQuiet:
                    return ProgramType.SpeechInQuiet;
                case Data.Enums.ProgramType.SpeechTvIComFmMic:
                    return ProgramType.SpeechTvIComFmMic;
                case Data.Enums.ProgramType.SpeechTvIComMic:
                    return ProgramType.SpeechTvIComMic;
                case Data.Enums.ProgramType.SpeechInNoise:
                    return ProgramType.SpeechInNoise;
                case Data.Enums.ProgramType.SpeechInVeryLoudNoise:
                    return ProgramType.SpeechInVeryLoudNoise;
                case Data.Enums.ProgramType.Music:
                    return ProgramType.Music;
                case Data.Enums.ProgramType.MusicIComMic:
                    return ProgramType.MusicIComMic;
                case Data.Enums.ProgramType.MusicFmMic:
                    return ProgramType.MusicFmMic;
                case Data.Enums.ProgramType.Phone:
                    return ProgramType.Phone;
                case Data.Enums.ProgramType.PhoneTCoilMic:
                    return ProgramType.PhoneTCoilMic;
                case Data.Enums.ProgramType.PhoneClickNTalkMic:
                    return ProgramType.PhoneClickNTalkMic;
                case Data.Enums.ProgramType.SchoolFmMic:
                    return ProgramType.SchoolFmMic;
                case Data.Enums.ProgramType.CalmSituationFm:
                    return ProgramType.CalmSituationFm;
                case Data.Enums.ProgramType.PhoneFmMic:
                    return ProgramType.PhoneFmMic;
                case Data.Enums.ProgramType.TvFmMic:
                    return ProgramType.TvFmMic;
                case Data.Enums.ProgramType.ComfortInNoise:
                    return ProgramType.ComfortInNoise;
                case Data.Enums.ProgramType.ManualDirection:
                    return ProgramType.ManualDirection;
                case Data.Enums.ProgramType.ReverberantRoomQuiet:
                    return ProgramType.ReverberantRoomQuiet;
                case Data.Enums.ProgramType.Custom:
                    return ProgramType.Custom;
                case Data.Enums.ProgramType.TvTCoilMic:
                    return ProgramType.TvTCoilMic;
                case Data.Enums.ProgramType.PublicBuildingsTCoilMic:
                    return ProgramType.PublicBuildingsTCoilMic;
                case Data.Enums.ProgramType.Measurement:
                    return ProgramType.Measurement;
                // NoProgram keeps its own model value; it is not treated like Undefined and never
                // turns into Unknown.
                case Data.Enums.ProgramType.NoProgram:
                    return ProgramType.NoProgram;
                case Data.Enums.ProgramType.ComfortInVeryLoudNoise:
                    return ProgramType.ComfortInVeryLoudNoise;
                case Data.Enums.ProgramType.PhoneICom:
                    return ProgramType.PhoneICom;
                case Data.Enums.ProgramType.AutoStereoZoom:
                    return ProgramType.AutoStereoZoom;
                case Data.Enums.ProgramType.BinauralWindNoiseCanceller:
                    return ProgramType.BinauralWindNoiseCanceller;
                case Data.Enums.ProgramType.ScenarioTest:
                    return ProgramType.ScenarioTest;
                case Data.Enums.ProgramType.SpeechInNoiseWithOmniNoiseFloor:
                    return ProgramType.SpeechInNoiseWithOmniNoiseFloor;
                // MuteProgram and Mute are separate serialized members and stay separate in the
                // model; the switch does not fold them into one value.
                case Data.Enums.ProgramType.MuteProgram:
                    return ProgramType.MuteProgram;
                case Data.Enums.ProgramType.Quiet:
                    return ProgramType.Quiet;
                case Data.Enums.ProgramType.ReverberantSpeech:
                    return ProgramType.ReverberantSpeech;
                case Data.Enums.ProgramType.InCar:
                    return ProgramType.InCar;
                case Data.Enums.ProgramType.Car:
                    return ProgramType.Car;
                case Data.Enums.ProgramType.Conv1On1:
                    return ProgramType.Conv1On1;
                case Data.Enums.ProgramType.ConvInSmallGroup:
                    return ProgramType.ConvInSmallGroup;
                case Data.Enums.ProgramType.ConvInLargeGroup:
                    return ProgramType.ConvInLargeGroup;
                case Data.Enums.ProgramType.ConvInNoise:
                    return ProgramType.ConvInNoise;
                case Data.Enums.ProgramType.CrosMute:
                    return ProgramType.CrosMute;
                case Data.Enums.ProgramType.CrosOmni:
                    return ProgramType.CrosOmni;
                case Data.Enums.ProgramType.CrosBf:
                    return ProgramType.CrosBf;
                case Data.Enums.ProgramType.CrosBinBf:
                    return ProgramType.CrosBinBf;
                case Data.Enums.ProgramType.NoiseNoSpeech:
                    return ProgramType.NoiseNoSpeech;
                // Also reached when a number cast to the serialized enum matches no case label,
                // which then returns Unknown rather than throwing.
                default:
                    return ProgramType.Unknown;
            }
        }
    }
}
