/*
 * Translates the ProgramType and ProgramId enums to and from fixed integers in a protobuf-net
 * stream, as part of a TypeModel subclass. Each enum has a Write and a Read, and the two hold
 * mirror-image tables: ProgramType uses 0 to 45 and ProgramId uses 0 to 17. Write emits a field
 * header (field 1, varint) followed by the number. Read consumes only the number, so the caller
 * must have read the field header already. Any member or number outside the tables goes to
 * ThrowEnumException.
 */
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;

namespace Norlebex.MobileApps.FittingSerialization
{
	public sealed partial class RcAppBlobSerializer : ProtoBuf.Meta.TypeModel
	{
		/// <summary>
		/// Looks up the wire number by matching named members, not by casting, so the enum's own
		/// underlying values never reach the stream. For example, ProgramType.Music is written as
		/// header 1/Variant followed by 8.
		/// </summary>
		static void Write(ProgramType instance, ProtoWriter protoWriter)
		{
			// The header is written before the value is checked, so an unmapped member fails after
			// the header is already in the stream.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
			switch (instance)
			{
			// Where default sits in a C# switch has no effect on matching; it only catches members
			// with no case below, such as a member added to the enum without a number here.
			default:
				ProtoWriter.ThrowEnumException(protoWriter, instance);
				break;
			case ProgramType.Undefined:
				// Undefined takes 0, the number a varint field holds when it is zero-valued.
				ProtoWriter.WriteInt32(0, protoWriter);
				break;
			case ProgramType.Auto:
				ProtoWriter.WriteInt32(1, protoWriter);
				break;
			// Mute (2) and MuteProgram (32) are separate members with separate numbers, so a round
			// trip keeps them distinct.
			case ProgramType.Mute:
				ProtoWriter.WriteInt32(2, protoWriter);
				break;
			case ProgramType.SpeechInQuiet:
				ProtoWriter.WriteInt32(3, protoWriter);
				break;
			case ProgramType.SpeechTvIComFmMic:
				ProtoWriter.WriteInt32(4, protoWriter);
				break;
			case ProgramType.SpeechTvIComMic:
				ProtoWriter.WriteInt32(5, protoWriter);
				break;
			case ProgramType.SpeechInNoise:
				ProtoWriter.WriteInt32(6, protoWriter);
				break;
			case ProgramType.SpeechInVeryLoudNoise:
				ProtoWriter.WriteInt32(7, protoWriter);
				break;
			case ProgramType.Music:
				ProtoWriter.WriteInt32(8, protoWriter);
				break;
			case ProgramType.MusicIComMic:
				ProtoWriter.WriteInt32(9, protoWriter);
				break;
			case ProgramType.MusicFmMic:
				ProtoWriter.WriteInt32(10, protoWriter);
				break;
			case ProgramType.Phone:
				ProtoWriter.WriteInt32(11, protoWriter);
				break;
			case ProgramType.PhoneTCoilMic:
				ProtoWriter.WriteInt32(12, protoWriter);
				break;
			case ProgramType.PhoneClickNTalkMic:
				ProtoWriter.WriteInt32(13, protoWriter);
				break;
			case ProgramType.SchoolFmMic:
				ProtoWriter.WriteInt32(14, protoWriter);
				break;
			case ProgramType.CalmSituationFm:
				ProtoWriter.WriteInt32(15, protoWriter);
				break;
			case ProgramType.PhoneFmMic:
				ProtoWriter.WriteInt32(16, protoWriter);
				break;
			case ProgramType.TvFmMic:
				ProtoWriter.WriteInt32(17, protoWriter);
				break;
			case ProgramType.ComfortInNoise:
				ProtoWriter.WriteInt32(18, protoWriter);
				break;
			case ProgramType.ManualDirection:
				ProtoWriter.WriteInt32(19, protoWriter);
				break;
			case ProgramType.ReverberantRoomQuiet:
				ProtoWriter.WriteInt32(20, protoWriter);
				break;
			case ProgramType.Custom:
				ProtoWriter.WriteInt32(21, protoWriter);
				break;
			case ProgramType.TvTCoilMic:
				ProtoWriter.WriteInt32(22, protoWriter);
				break;
			case ProgramType.PublicBuildingsTCoilMic:
				ProtoWriter.WriteInt32(23, protoWriter);
				break;
			case ProgramType.Measurement:
				ProtoWriter.WriteInt32(24, protoWriter);
				break;
			// NoProgram has its own number, 25, apart from Undefined's 0, so the two stay
			// distinguishable after decoding.
			case ProgramType.NoProgram:
				ProtoWriter.WriteInt32(25, protoWriter);
				break;
			case ProgramType.ComfortInVeryLoudNoise:
				ProtoWriter.WriteInt32(26, protoWriter);
				break;
			case ProgramType.PhoneICom:
				ProtoWriter.WriteInt32(27, protoWriter);
				break;
			case ProgramType.AutoStereoZoom:
				ProtoWriter.WriteInt32(28, protoWriter);
				break;
			case ProgramType.BinauralWindNoiseCanceller:
				ProtoWriter.WriteInt32(29, protoWriter);
				break;
			case ProgramType.ScenarioTest:
				ProtoWriter.WriteInt32(30, protoWriter);
				break;
			case ProgramType.SpeechInNoiseWithOmniNoiseFloor:
				ProtoWriter.WriteInt32(31, protoWriter);
				break;
			case ProgramType.MuteProgram:
				ProtoWriter.WriteInt32(32, protoWriter);
				break;
			case ProgramType.Quiet:
				ProtoWriter.WriteInt32(33, protoWriter);
				break;
			case ProgramType.ReverberantSpeech:
				ProtoWriter.WriteInt32(34, protoWriter);
				break;
			case ProgramType.InCar:
				ProtoWriter.WriteInt32(35, protoWriter);
				break;
			case ProgramType.Car:
				ProtoWriter.WriteInt32(36, protoWriter);
				break;
			case ProgramType.Conv1On1:
				ProtoWriter.WriteInt32(37, protoWriter);
				break;
			case ProgramType.ConvInSmallGroup:
				ProtoWriter.WriteInt32(38, protoWriter);
				break;
			case ProgramType.ConvInLargeGroup:
				ProtoWriter.WriteInt32(39, protoWriter);
				break;
			case ProgramType.ConvInNoise:
				ProtoWriter.WriteInt32(40, protoWriter);
				break;
			case ProgramType.CrosMute:
				ProtoWriter.WriteInt32(41, protoWriter);
				break;
			case ProgramType.CrosOmni:
				ProtoWriter.WriteInt32(42, protoWriter);
				break;
			case ProgramType.CrosBf:
				ProtoWriter.WriteInt32(43, protoWriter);
				break;
			case ProgramType.CrosBinBf:
				ProtoWriter.WriteInt32(44, protoWriter);
				break;
			// 45 is the highest number in use. A new member needs an unused number here and the
			// same pair in Read, or Write throws for it and Read rejects it.
			case ProgramType.NoiseNoSpeech:
				ProtoWriter.WriteInt32(45, protoWriter);
				break;
			}
		}
		/// <summary>
		/// Inverse of the ProgramType Write table. Every number from 0 to 45 maps back to the
		/// member that Write gave it, so each value round-trips. The incoming value is replaced by
		/// whichever case matches.
		/// </summary>
		static ProgramType Read(ProgramType value, ProtoReader protoReader)
		{
			// Reads the varint as a 32-bit int; a negative or out-of-range number falls to default
			// below.
			int wireNumber = protoReader.ReadInt32();
			switch (wireNumber)
			{
			// Numbers without a case, such as 46, are reported as an enum error for ProgramType
			// rather than being cast into the enum.
			default:
				protoReader.ThrowEnumException(typeof(ProgramType), wireNumber);
				break;
			case 0:
				value = ProgramType.Undefined;
				break;
			case 1:
				value = ProgramType.Auto;
				break;
			case 2:
				value = ProgramType.Mute;
				break;
			case 3:
				value = ProgramType.SpeechInQuiet;
				break;
			case 4:
				value = ProgramType.SpeechTvIComFmMic;
				break;
			case 5:
				value = ProgramType.SpeechTvIComMic;
				break;
			case 6:
				value = ProgramType.SpeechInNoise;
				break;
			case 7:
				value = ProgramType.SpeechInVeryLoudNoise;
				break;
			case 8:
				value = ProgramType.Music;
				break;
			case 9:
				value = ProgramType.MusicIComMic;
				break;
			case 10:
				value = ProgramType.MusicFmMic;
				break;
			case 11:
				value = ProgramType.Phone;
				break;
			case 12:
				value = ProgramType.PhoneTCoilMic;
				break;
			case 13:
				value = ProgramType.PhoneClickNTalkMic;
				break;
			case 14:
				value = ProgramType.SchoolFmMic;
				break;
			case 15:
				value = ProgramType.CalmSituationFm;
				break;
			case 16:
				value = ProgramType.PhoneFmMic;
				break;
			case 17:
				value = ProgramType.TvFmMic;
				break;
			case 18:
				value = ProgramType.ComfortInNoise;
				break;
			case 19:
				value = ProgramType.ManualDirection;
				break;
			case 20:
				value = ProgramType.ReverberantRoomQuiet;
				break;
			case 21:
				value = ProgramType.Custom;
				// Each number is a stored contract: renumbering a case here and in Write would
				// make data encoded earlier decode as a different member.
				break;
			case 22:
				value = ProgramType.TvTCoilMic;
				break;
			case 23:
				value = ProgramType.PublicBuildingsTCoilMic;
				break;
			case 24:
				value = ProgramType.Measurement;
				break;
			case 25:
				value = ProgramType.NoProgram;
				break;
			case 26:
				value = ProgramType.ComfortInVeryLoudNoise;
				break;
			case 27:
				value = ProgramType.PhoneICom;
				break;
			case 28:
				value = ProgramType.AutoStereoZoom;
				break;
			case 29:
				value = ProgramType.BinauralWindNoiseCanceller;
				break;
			case 30:
				value = ProgramType.ScenarioTest;
				break;
			case 31:
				value = ProgramType.SpeechInNoiseWithOmniNoiseFloor;
				break;
			case 32:
				value = ProgramType.MuteProgram;
				break;
			case 33:
				value = ProgramType.Quiet;
				break;
			case 34:
				value = ProgramType.ReverberantSpeech;
				break;
			case 35:
				value = ProgramType.InCar;
				break;
			case 36:
				value = ProgramType.Car;
				break;
			case 37:
				value = ProgramType.Conv1On1;
				break;
			case 38:
				value = ProgramType.ConvInSmallGroup;
				break;
			case 39:
				value = ProgramType.ConvInLargeGroup;
				break;
			case 40:
				value = ProgramType.ConvInNoise;
				break;
			case 41:
				value = ProgramType.CrosMute;
				break;
			case 42:
				value = ProgramType.CrosOmni;
				break;
			case 43:
				value = ProgramType.CrosBf;
				break;
			case 44:
				value = ProgramType.CrosBinBf;
				break;
			case 45:
				value = ProgramType.NoiseNoSpeech;
				break;
			}
			// Returns the value set by the matching case; if no case assigns it, the value passed
			// in is what comes back.
			return value;
		}
		/// <summary>
		/// Same scheme as the ProgramType Write, with a separate table, and the number again goes
		/// in field 1 as a varint.
		/// </summary>
		static void Write(ProgramId instance, ProtoWriter protoWriter)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
			switch (instance)
			{
			// Members without a case here are reported through ThrowEnumException for ProgramId.
			default:
				ProtoWriter.ThrowEnumException(protoWriter, instance);
				break;
			case ProgramId.Unknown:
				// Unknown takes 0, so a zero on the wire decodes to Unknown rather than to any
				// Manual slot.
				ProtoWriter.WriteInt32(0, protoWriter);
				break;
			case ProgramId.Auto:
				ProtoWriter.WriteInt32(1, protoWriter);
				break;
			// Manual slots are offset by one from their name: ManualN is written as N+1, e.g.
			// Manual01 → 2 and Manual08 → 9, because 1 belongs to Auto.
			case ProgramId.Manual01:
				ProtoWriter.WriteInt32(2, protoWriter);
				break;
			case ProgramId.Manual02:
				ProtoWriter.WriteInt32(3, protoWriter);
				break;
			case ProgramId.Manual03:
				ProtoWriter.WriteInt32(4, protoWriter);
				break;
			case ProgramId.Manual04:
				ProtoWriter.WriteInt32(5, protoWriter);
				break;
			case ProgramId.Manual05:
				ProtoWriter.WriteInt32(6, protoWriter);
				break;
			case ProgramId.Manual06:
				ProtoWriter.WriteInt32(7, protoWriter);
				break;
			case ProgramId.Manual07:
				ProtoWriter.WriteInt32(8, protoWriter);
				break;
			case ProgramId.Manual08:
				ProtoWriter.WriteInt32(9, protoWriter);
				break;
			// The numbers overlap with ProgramType's: 10 is Manual09 here but
			// MusicFmMic for ProgramType, so a ProgramType number must never be decoded as a ProgramId, or
			// the reverse.
			case ProgramId.Manual09:
				ProtoWriter.WriteInt32(10, protoWriter);
				break;
			case ProgramId.Manual10:
				ProtoWriter.WriteInt32(11, protoWriter);
				break;
			case ProgramId.Manual11:
				ProtoWriter.WriteInt32(12, protoWriter);
				break;
			case ProgramId.Manual12:
				ProtoWriter.WriteInt32(13, protoWriter);
				break;
			case ProgramId.Manual13:
				ProtoWriter.WriteInt32(14, protoWriter);
				break;
			case ProgramId.Manual14:
				ProtoWriter.WriteInt32(15, protoWriter);
				break;
			case ProgramId.Manual15:
				ProtoWriter.WriteInt32(16, protoWriter);
				break;
			// Manual16 → 17 ends the table; numbers above 17 have no ProgramId meaning.
			case ProgramId.Manual16:
				ProtoWriter.WriteInt32(17, protoWriter);
				break;
			}
		}
		/// <summary>
		/// Inverse of the ProgramId Write table, taking 0..17 back to Unknown, Auto and
		/// Manual01..Manual16. Like the ProgramType Read, it expects the field header to have been
		/// read already.
		/// </summary>
		static ProgramId Read(ProgramId value, ProtoReader protoReader)
		{
			// The raw number alone does not identify the enum; it must be read through the Read
			// that matches the field's declared type.
			int wireNumber = protoReader.ReadInt32();
			switch (wireNumber)
			{
			// Anything outside 0..17 is rejected here, including numbers that are valid for
			// ProgramType, such as 20.
			default:
				protoReader.ThrowEnumException(typeof(ProgramId), wireNumber);
				break;
			case 0:
				value = ProgramId.Unknown;
				break;
			case 1:
				value = ProgramId.Auto;
				break;
			case 2:
				value = ProgramId.Manual01;
				break;
			case 3:
				value = ProgramId.Manual02;
				break;
			case 4:
				value = ProgramId.Manual03;
				break;
			case 5:
				value = ProgramId.Manual04;
				break;
			case 6:
				value = ProgramId.Manual05;
				break;
			case 7:
				value = ProgramId.Manual06;
				break;
			case 8:
				value = ProgramId.Manual07;
				break;
			case 9:
				value = ProgramId.Manual08;
				break;
			case 10:
				value = ProgramId.Manual09;
				break;
			case 11:
				value = ProgramId.Manual10;
				break;
			case 12:
				value = ProgramId.Manual11;
				break;
			case 13:
				value = ProgramId.Manual12;
				break;
			case 14:
				value = ProgramId.Manual13;
				break;
			case 15:
				value = ProgramId.Manual14;
				break;
			case 16:
				value = ProgramId.Manual15;
				break;
			// 17 → Manual16 applies the same one-step offset that Write uses, so this case and the
			// Manual16 case in Write must change together.
			case 17:
				value = ProgramId.Manual16;
				break;
			}
			// Returns the decoded member, or the value passed in when no case matched.
			return value;
		}
	}
}
