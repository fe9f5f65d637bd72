/*
 * Icon identifiers a program can carry, grouped in numeric bands: general states below 10,
 * programs from 10, directional listening from 30, situations from 40, inputs from 50 and custom
 * icons from 70. Every value is explicit, so a stored number keeps its meaning whatever the
 * declaration order.
 */
namespace Norlebex.MobileApps.FittingSerialization.Data.Enums
{
    public enum ProgramIconId
    {
        /// <summary>
        /// Zero is the default for an unset field, kept apart from None at 1.
        /// </summary>
        Undefined = 0,
        None  = 1,
        DeviceNotFitted = 2,
        Program_Auto = 10,
        Program_Mute = 11,
        Program_None = 12,
        Program_Manual1 = 13,
        Program_Manual2 = 14,
        Program_Manual3 = 15,
        Program_Manual4 = 16,
        Program_Manual5 = 17,
        DirectionalListening_Auto = 30,
        DirectionalListening_Left = 31,
        DirectionalListening_Right = 32,
        DirectionalListening_Front = 33,
        DirectionalListening_Back = 34,
        Situation_Reverberant = 40,
        Situation_Music = 41,
        Situation_Noise = 42,
        /// <summary>
        /// Listed out of numeric order; its value 46 comes after SpeechNoiseStrong at 45.
        /// </summary>
        Situation_Noise_HearingProtector = 46,
        Situation_SpeechCalm = 43,
        Situation_SpeechNoise = 44,
        Situation_SpeechNoiseStrong = 45,
        Input_Fm_Text = 50,
        Input_Fm_Waves = 51,
        Input_FmMic_Text = 52,
        Input_FmMic_Waves = 53,
        Input_TCoil = 54,
        Input_TCoilMic_Red = 55,
        Input_TCoilMic_Brown = 56,
        Input_PhoneAcoustic = 57,
        Input_PhoneDigital = 58,
        Input_PhoneDigitalMic = 59,
        Input_CommButton = 60,
        Input_Bluetooth = 61,
        Input_Jack = 62,
        Custom_PlayMusic = 70,
        Custom_Travel = 71,
        Custom_Outdoor = 72,
        Custom_Home = 73,
        Custom_Lecture = 74,
        Custom_Office = 75,
        Custom_Work = 76,
        Custom_Car = 77,
        Custom_TV = 78,
        Custom_Crowd = 79,
        Custom_Tools_Blue = 81,
        Custom_Tools_Red = 82,
        Custom_Tools_Green = 83,
        Custom_Tools_Yellow = 84
    }
}
