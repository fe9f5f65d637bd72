/*
 * Icon identifiers with explicit values grouped in tens: 0 to 2 for special states, the 10s for
 * programs, 30s for directional listening, 40s for situations, 50s and 60s for inputs, and 70s and
 * 80s for custom icons. The second block of names reuses many of these values.
 */
namespace Norlebex.MobileApps.Model.Fitting
{
	public enum ProgramIconId
	{
		Unknown = 0,
		None = 1,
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
		/// Set to 46 explicitly, so placing it before 43 to 45 changes no value.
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
		/// <summary>
		/// Takes 71 implicitly, and each following name counts up by one to Custom_Crowd at 79;
		/// inserting a name here would shift every later value.
		/// </summary>
		Custom_Travel,
		Custom_Outdoor,
		Custom_Home,
		Custom_Lecture,
		Custom_Office,
		Custom_Work,
		Custom_Car,
		Custom_TV,
		Custom_Crowd,
		/// <summary>
		/// Restarts at 81, leaving 80 unused, so Red, Green and Yellow become 82, 83 and 84.
		/// </summary>
		Custom_Tools_Blue = 81,
		Custom_Tools_Red,
		Custom_Tools_Green,
		Custom_Tools_Yellow,

		/// <summary>
		/// The names the program icon selector uses: where one of them means a member above it
		/// takes that value, the others take values from 200 on, which no fitting carries.
		/// </summary>
		Automatic = Program_Auto,
		Mute = Program_Mute,
		ManualOne = Program_Manual1,
		ManualTwo = Program_Manual2,
		ManualThree = Program_Manual3,
		ManualFour = Program_Manual4,
		ManualFive = Program_Manual5,
		/// <summary>
		/// These names share the 30 to 34 values, so Enum.ToString on such a value may print either
		/// name.
		/// </summary>
		AussenEins = DirectionalListening_Auto,
		AussenEinsLeft = DirectionalListening_Left,
		AussenEinsRight = DirectionalListening_Right,
		AussenEinsFront = DirectionalListening_Front,
		AussenEinsBack = DirectionalListening_Back,
		Reverberant = Situation_Reverberant,
		Music = Situation_Music,
		CalmSituation = Situation_SpeechCalm,
		TCoilLeftAndRight = Input_TCoil,
		PhoneAccoustic = Input_PhoneAcoustic,
		PhoneDigital = Input_PhoneDigital,
		BluetoothStreaming = Input_Bluetooth,
		AudioJack = Input_Jack,
		SpeechInCar = Custom_Car,
		TV = Custom_TV,
		TCoilRight = 200,
		/// <summary>
		/// From here the values count up from 200 without gaps, so HandsFree is 202 and Stereo is
		/// 223.
		/// </summary>
		TCoilLeft,
		HandsFree,
		Mixed,
		ConnectivityAccessory,
		Connectivity420,
		Connectivity424,
		Connectivity426,
		Connectivity428,
		Connectivity450,
		Connectivity470,
		Connectivity480,
		ConnectivityMix,
		ConnectivityMix491,
		ConnectivityMix494,
		ConnectivityMix495,
		FMMonaural,
		FMRight,
		FMLeft,
		FMLeftAndRight,
		SpeechInNoise,
		Speech,
		WindDetection,
		Stereo
	}
}
