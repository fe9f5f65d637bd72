using Data = Norlebex.MobileApps.FittingSerialization.Data;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    /// <summary>
    /// Maps the serialized program-type enum onto the app model's ProgramType, member by member
    /// with matching names.
    /// </summary>
    public static class ProgramTypeExtension
    {
        /// <summary>
        /// Values outside the listed cases, including any added to the serialized enum later, map
        /// to Undefined instead of throwing, so a newer stored fitting still loads.
        /// </summary>
        public static ProgramType GetDataTransferObject(this Data.Enums.ProgramType programType)
        {
            // Each case pairs members by name, not by numeric value, so the two enums may number
            // their members differently without breaking this mapping.
            switch(programType)
            {
                // Undefined is mapped explicitly even though the default gives the same result, so
                // the default only ever handles unlisted values.
                case Data.Enums.ProgramType.Undefined:
                    return ProgramType.Undefined;
                // Android-suffixed types keep their own model values rather than folding into a
                // shared one.
                case Data.Enums.ProgramType.HearOutAndroid:
                    return ProgramType.HearOutAndroid;
                case Data.Enums.ProgramType.HearingForOneInBackground:
                    return ProgramType.HearingForOneInBackground;
                case Data.Enums.ProgramType.HearingProgramParameterAdjuster:
                    return ProgramType.HearingProgramParameterAdjuster;
                // The Latest and Osp variants stay distinct in the model, so callers can tell them
                // apart from the base type.
                case Data.Enums.ProgramType.HearingProgramParameterAdjusterLatest:
                    return ProgramType.HearingProgramParameterAdjusterLatest;
                case Data.Enums.ProgramType.HearingProgramParameterAdjusterOsp:
                    return ProgramType.HearingProgramParameterAdjusterOsp;
                case Data.Enums.ProgramType.StereoZoomLeftRightControl:
                    return ProgramType.StereoZoomLeftRightControl;
                case Data.Enums.ProgramType.Zoom8LegacyProgram:
                    return ProgramType.Zoom8LegacyProgram;
                case Data.Enums.ProgramType.Zoom8LegacyProgramLatest:
                    return ProgramType.Zoom8LegacyProgramLatest;
                case Data.Enums.ProgramType.Zoom8LegacyProgramOsp:
                    return ProgramType.Zoom8LegacyProgramOsp;
                case Data.Enums.ProgramType.TinnitusNoiserAndroid:
                    return ProgramType.TinnitusNoiserAndroid;
                // The serialized member name is matched exactly as it is spelled on both sides;
                // renaming either one breaks compilation here.
                case Data.Enums.ProgramType.TinnitusSweepAandroid:
                    return ProgramType.TinnitusSweepAandroid;
                case Data.Enums.ProgramType.EnvironmentLabelsVoicesFavorNoiseAndroid:
                    return ProgramType.EnvironmentLabelsVoicesFavorNoiseAndroid;
                case Data.Enums.ProgramType.EnvironmentalLabelsVoicesFavorNoise:
                    return ProgramType.EnvironmentalLabelsVoicesFavorNoise;
                case Data.Enums.ProgramType.Zoom8Program:
                    return ProgramType.Zoom8Program;
                case Data.Enums.ProgramType.Zoom8ProgramOsp:
                    return ProgramType.Zoom8ProgramOsp;
                case Data.Enums.ProgramType.Zoom8NoiserProgram:
                    return ProgramType.Zoom8NoiserProgram;
                case Data.Enums.ProgramType.Zoom8NoiserProgramOsp:
                    return ProgramType.Zoom8NoiserProgramOsp;
                case Data.Enums.ProgramType.Zoom8NoiserProgramOwf:
                    return ProgramType.Zoom8NoiserProgramOwf;
                case Data.Enums.ProgramType.Zoom8SweepProgram:
                    return ProgramType.Zoom8SweepProgram;
                case Data.Enums.ProgramType.Zoom8SweepProgramOsp:
                    return ProgramType.Zoom8SweepProgramOsp;
                case Data.Enums.ProgramType.Zoom8EnvironmentProgram:
                    return ProgramType.Zoom8EnvironmentProgram;
                case Data.Enums.ProgramType.Zoom8EnvironmentProgramOsp:
                    return ProgramType.Zoom8EnvironmentProgramOsp;
                case Data.Enums.ProgramType.Zoom8VoicesFavorNoise:
                    return ProgramType.Zoom8VoicesFavorNoise;
                case Data.Enums.ProgramType.Zoom8VoicesFavorNoiseOsp:
                    return ProgramType.Zoom8VoicesFavorNoiseOsp;
                case Data.Enums.ProgramType.Zoom8ImHere:
                    return ProgramType.Zoom8ImHere;
                case Data.Enums.ProgramType.Zoom8ImHereOsp:
                    return ProgramType.Zoom8ImHereOsp;
                case Data.Enums.ProgramType.Zoom8Background:
                    return ProgramType.Zoom8Background;
                case Data.Enums.ProgramType.Zoom8BackgroundOsp:
                    return ProgramType.Zoom8BackgroundOsp;
                case Data.Enums.ProgramType.TinnitusSweeper:
                    return ProgramType.TinnitusSweeper;
                // Test and legacy program types are carried through unchanged like the rest.
                case Data.Enums.ProgramType.Ltcom1StereoZoom8MinInfo:
                    return ProgramType.Ltcom1StereoZoom8MinInfo;
                case Data.Enums.ProgramType.Ltcom2Automatic:
                    return ProgramType.Ltcom2Automatic;
                case Data.Enums.ProgramType.Ltcom2Front:
                    return ProgramType.Ltcom2Front;
                case Data.Enums.ProgramType.Ltcom2Parallel:
                    return ProgramType.Ltcom2Parallel;
                case Data.Enums.ProgramType.Ltcom3StereoZoom8RemoteTest:
                    return ProgramType.Ltcom3StereoZoom8RemoteTest;
                case Data.Enums.ProgramType.Wc2Button1Test:
                    return ProgramType.Wc2Button1Test;
                case Data.Enums.ProgramType.Wc2Button1Test2:
                    return ProgramType.Wc2Button1Test2;
                case Data.Enums.ProgramType.Wc2Button3Test:
                    return ProgramType.Wc2Button3Test;
                case Data.Enums.ProgramType.Wc2Button1:
                    return ProgramType.Wc2Button1;
                case Data.Enums.ProgramType.WindNoiseManagementAndroid:
                    return ProgramType.WindNoiseManagementAndroid;
                case Data.Enums.ProgramType.Wnm1WindNoiseTest:
                    return ProgramType.Wnm1WindNoiseTest;
                case Data.Enums.ProgramType.Ehf1Monaural:
                    return ProgramType.Ehf1Monaural;
                case Data.Enums.ProgramType.HearingImplantRemote:
                    return ProgramType.HearingImplantRemote;
                case Data.Enums.ProgramType.Ehf1Binaural:
                    return ProgramType.Ehf1Binaural;
                case Data.Enums.ProgramType.HearingImplantRemoteLatest:
                    return ProgramType.HearingImplantRemoteLatest;
                case Data.Enums.ProgramType.HearingImplantRemoteOsp:
                    return ProgramType.HearingImplantRemoteOsp;
                // The fallback keeps the conversion total: it never throws, whatever value it is
                // given.
                default:
                    return ProgramType.Undefined;
            }
        }
    }
}
