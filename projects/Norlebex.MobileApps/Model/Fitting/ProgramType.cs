/*
 * Program types numbered implicitly from Unknown (0) to NoiseNoSpeech (45), with no aliases, so
 * inserting a member shifts every later value.
 */
namespace Norlebex.MobileApps.Model.Fitting
{
	public enum ProgramType
	{
		Unknown,
		Auto,
		Mute,
		SpeechInQuiet,
		SpeechTvIComFmMic,
		SpeechTvIComMic,
		SpeechInNoise,
		SpeechInVeryLoudNoise,
		Music,
		MusicIComMic,
		MusicFmMic,
		Phone,
		PhoneTCoilMic,
		PhoneClickNTalkMic,
		SchoolFmMic,
		CalmSituationFm,
		PhoneFmMic,
		TvFmMic,
		ComfortInNoise,
		ManualDirection,
		ReverberantRoomQuiet,
		Custom,
		TvTCoilMic,
		PublicBuildingsTCoilMic,
		Measurement,
		NoProgram,
		ComfortInVeryLoudNoise,
		PhoneICom,
		AutoStereoZoom,
		BinauralWindNoiseCanceller,
		ScenarioTest,
		SpeechInNoiseWithOmniNoiseFloor,
		/// <summary>
		/// MuteProgram is 32, which is distinct from Mute (2), so a check for one does not match
		/// the other.
		/// </summary>
		MuteProgram,
		Quiet,
		ReverberantSpeech,
		InCar,
		/// <summary>
		/// Car is 36, which is distinct from InCar (35).
		/// </summary>
		Car,
		Conv1On1,
		ConvInSmallGroup,
		ConvInLargeGroup,
		ConvInNoise,
		CrosMute,
		CrosOmni,
		CrosBf,
		CrosBinBf,
		NoiseNoSpeech
	}
}
