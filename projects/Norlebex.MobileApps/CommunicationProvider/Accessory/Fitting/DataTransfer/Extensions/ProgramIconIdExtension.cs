/*
 * Converts an icon identifier read from fitting serialization into the model's icon identifier of
 * the same name, with one switch case per member. The switch matches by name, so the numeric
 * values of the two enums do not need to line up. Input with no matching case never throws and
 * yields Unknown.
 */
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    public static class ProgramIconIdExtension
    {
        /// <summary>
        /// Called as an extension on a serialized value, as in
        /// serializedId.GetDataTransferObject(). A C# enum variable can hold any integer, so the
        /// default branch below can still be reached when every named member has a case.
        /// </summary>
        public static ProgramIconId GetDataTransferObject(this FittingSerialization.Data.Enums.ProgramIconId programIconId)
        {
            switch (programIconId)
            {
                // Undefined maps to Unknown explicitly, and the default branch gives the same result
                // for any value with no case.
                case FittingSerialization.Data.Enums.ProgramIconId.Undefined:
                    return ProgramIconId.Unknown;
                // None and Program_None are separate members on both sides, and each maps to its
                // own namesake.
                case FittingSerialization.Data.Enums.ProgramIconId.None:
                    return ProgramIconId.None;
                // DeviceNotFitted passes through under the same name. It is not folded into
                // Unknown or None.
                case FittingSerialization.Data.Enums.ProgramIconId.DeviceNotFitted:
                    return ProgramIconId.DeviceNotFitted;
                // The Program_ group covers Auto, Mute, None and five numbered manual entries,
                // each passed through unchanged: Program_Manual3 in, Program_Manual3 out.
                case FittingSerialization.Data.Enums.ProgramIconId.Program_Auto:
                    return ProgramIconId.Program_Auto;
                case FittingSerialization.Data.Enums.ProgramIconId.Program_Mute:
                    return ProgramIconId.Program_Mute;
                case FittingSerialization.Data.Enums.ProgramIconId.Program_None:
                    return ProgramIconId.Program_None;
                case FittingSerialization.Data.Enums.ProgramIconId.Program_Manual1:
                    return ProgramIconId.Program_Manual1;
                case FittingSerialization.Data.Enums.ProgramIconId.Program_Manual2:
                    return ProgramIconId.Program_Manual2;
                case FittingSerialization.Data.Enums.ProgramIconId.Program_Manual3:
                    return ProgramIconId.Program_Manual3;
                case FittingSerialization.Data.Enums.ProgramIconId.Program_Manual4:
                    return ProgramIconId.Program_Manual4;
                case FittingSerialization.Data.Enums.ProgramIconId.Program_Manual5:
                    return ProgramIconId.Program_Manual5;
                // Five directional entries, Auto and four directions, map one to one.
                case FittingSerialization.Data.Enums.ProgramIconId.DirectionalListening_Auto:
                    return ProgramIconId.DirectionalListening_Auto;
                case FittingSerialization.Data.Enums.ProgramIconId.DirectionalListening_Left:
                    return ProgramIconId.DirectionalListening_Left;
                case FittingSerialization.Data.Enums.ProgramIconId.DirectionalListening_Right:
                    return ProgramIconId.DirectionalListening_Right;
                case FittingSerialization.Data.Enums.ProgramIconId.DirectionalListening_Front:
                    return ProgramIconId.DirectionalListening_Front;
                case FittingSerialization.Data.Enums.ProgramIconId.DirectionalListening_Back:
                    return ProgramIconId.DirectionalListening_Back;
                // The situation entries are distinct members, not grades of one value. SpeechCalm,
                // SpeechNoise and SpeechNoiseStrong each keep their own target, and so do Noise
                // and Noise_HearingProtector.
                case FittingSerialization.Data.Enums.ProgramIconId.Situation_Reverberant:
                    return ProgramIconId.Situation_Reverberant;
                case FittingSerialization.Data.Enums.ProgramIconId.Situation_Music:
                    return ProgramIconId.Situation_Music;
                case FittingSerialization.Data.Enums.ProgramIconId.Situation_Noise:
                    return ProgramIconId.Situation_Noise;
                case FittingSerialization.Data.Enums.ProgramIconId.Situation_Noise_HearingProtector:
                    return ProgramIconId.Situation_Noise_HearingProtector;
                case FittingSerialization.Data.Enums.ProgramIconId.Situation_SpeechCalm:
                    return ProgramIconId.Situation_SpeechCalm;
                case FittingSerialization.Data.Enums.ProgramIconId.Situation_SpeechNoise:
                    return ProgramIconId.Situation_SpeechNoise;
                case FittingSerialization.Data.Enums.ProgramIconId.Situation_SpeechNoiseStrong:
                    return ProgramIconId.Situation_SpeechNoiseStrong;
                // Several input entries come in pairs that differ only in suffix, such as
                // Input_Fm_Text and Input_Fm_Waves, and each suffix is kept. Two swapped return
                // lines here would show the other icon with no error.
                case FittingSerialization.Data.Enums.ProgramIconId.Input_Fm_Text:
                    return ProgramIconId.Input_Fm_Text;
                case FittingSerialization.Data.Enums.ProgramIconId.Input_Fm_Waves:
                    return ProgramIconId.Input_Fm_Waves;
                case FittingSerialization.Data.Enums.ProgramIconId.Input_FmMic_Text:
                    return ProgramIconId.Input_FmMic_Text;
                case FittingSerialization.Data.Enums.ProgramIconId.Input_FmMic_Waves:
                    return ProgramIconId.Input_FmMic_Waves;
                case FittingSerialization.Data.Enums.ProgramIconId.Input_TCoil:
                    return ProgramIconId.Input_TCoil;
                case FittingSerialization.Data.Enums.ProgramIconId.Input_TCoilMic_Red:
                    return ProgramIconId.Input_TCoilMic_Red;
                case FittingSerialization.Data.Enums.ProgramIconId.Input_TCoilMic_Brown:
                    return ProgramIconId.Input_TCoilMic_Brown;
                case FittingSerialization.Data.Enums.ProgramIconId.Input_PhoneAcoustic:
                    return ProgramIconId.Input_PhoneAcoustic;
                case FittingSerialization.Data.Enums.ProgramIconId.Input_PhoneDigital:
                    return ProgramIconId.Input_PhoneDigital;
                case FittingSerialization.Data.Enums.ProgramIconId.Input_PhoneDigitalMic:
                    return ProgramIconId.Input_PhoneDigitalMic;
                case FittingSerialization.Data.Enums.ProgramIconId.Input_CommButton:
                    return ProgramIconId.Input_CommButton;
                case FittingSerialization.Data.Enums.ProgramIconId.Input_Bluetooth:
                    return ProgramIconId.Input_Bluetooth;
                case FittingSerialization.Data.Enums.ProgramIconId.Input_Jack:
                    return ProgramIconId.Input_Jack;
                // Custom entries map to their namesakes. The compiler rejects a duplicate case
                // label, but it does not check that each return matches its label.
                case FittingSerialization.Data.Enums.ProgramIconId.Custom_PlayMusic:
                    return ProgramIconId.Custom_PlayMusic;
                case FittingSerialization.Data.Enums.ProgramIconId.Custom_Travel:
                    return ProgramIconId.Custom_Travel;
                case FittingSerialization.Data.Enums.ProgramIconId.Custom_Outdoor:
                    return ProgramIconId.Custom_Outdoor;
                case FittingSerialization.Data.Enums.ProgramIconId.Custom_Home:
                    return ProgramIconId.Custom_Home;
                case FittingSerialization.Data.Enums.ProgramIconId.Custom_Lecture:
                    return ProgramIconId.Custom_Lecture;
                case FittingSerialization.Data.Enums.ProgramIconId.Custom_Office:
                    return ProgramIconId.Custom_Office;
                case FittingSerialization.Data.Enums.ProgramIconId.Custom_Work:
                    return ProgramIconId.Custom_Work;
                case FittingSerialization.Data.Enums.ProgramIconId.Custom_Car:
                    return ProgramIconId.Custom_Car;
                case FittingSerialization.Data.Enums.ProgramIconId.Custom_TV:
                    return ProgramIconId.Custom_TV;
                case FittingSerialization.Data.Enums.ProgramIconId.Custom_Crowd:
                    return ProgramIconId.Custom_Crowd;
                // The four Tools colours are separate members. A slip among these lines would swap
                // colours silently, because each label and each return is still a valid member.
                case FittingSerialization.Data.Enums.ProgramIconId.Custom_Tools_Blue:
                    return ProgramIconId.Custom_Tools_Blue;
                case FittingSerialization.Data.Enums.ProgramIconId.Custom_Tools_Red:
                    return ProgramIconId.Custom_Tools_Red;
                case FittingSerialization.Data.Enums.ProgramIconId.Custom_Tools_Green:
                    return ProgramIconId.Custom_Tools_Green;
                case FittingSerialization.Data.Enums.ProgramIconId.Custom_Tools_Yellow:
                    return ProgramIconId.Custom_Tools_Yellow;
                // Any serialized value with no matching case, including a value added to the
                // serialized enum later or an undefined number read from storage, quietly becomes
                // Unknown instead of throwing. Adding an icon to both enums therefore needs a new
                // case here, or that icon will show as Unknown.
                default:
                    return ProgramIconId.Unknown;
            }
        }
    }
}
