using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;

namespace Norlebex.MobileApps.FittingSerialization.Protobuf
{
	public sealed partial class RcAppBlobSerializer : ProtoBuf.Meta.TypeModel
	{
		/// <summary>
		/// Writes a ProgramType as field 1, using a fixed wire number from 0 to 45 taken from this
		/// switch rather than from the enum's own underlying value. Reordering or renumbering the
		/// enum members therefore leaves stored blobs readable, but changing any number below
		/// breaks them. Each number must match its case in Read(ProgramType).
		/// </summary>
		static void Write(ProgramType instance, ProtoWriter protoWriter)
		{
			// The header goes out before the value is checked, so an unknown member throws after
			// field 1's header is already in the writer.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
			switch (instance)
			{
			// A member without a case here cannot be serialized, and ThrowEnumException is raised
			// instead.
			default:
				ProtoWriter.ThrowEnumException(protoWriter, instance);
				break;
			case ProgramType.BodyFocusedDomeMicStereo:
				ProtoWriter.WriteInt32((int) 0, protoWriter);
				break;
			case ProgramType.BodyFocusedDomeMicMono:
				ProtoWriter.WriteInt32((int) 1, protoWriter);
				break;
			case ProgramType.BodyFocusedOpenMicStereo:
				ProtoWriter.WriteInt32((int) 2, protoWriter);
				break;
			case ProgramType.BodyFocusedOpenMicMono:
				ProtoWriter.WriteInt32((int) 3, protoWriter);
				break;
			case ProgramType.PBSFrontDomeMicStereo:
				ProtoWriter.WriteInt32((int) 4, protoWriter);
				break;
			case ProgramType.PBSFrontDomeMicMono:
				ProtoWriter.WriteInt32((int) 5, protoWriter);
				break;
			case ProgramType.PBSRearDomeMicStereo:
				ProtoWriter.WriteInt32((int) 6, protoWriter);
				break;
			case ProgramType.PBSRearDomeMicMono:
				ProtoWriter.WriteInt32((int) 7, protoWriter);
				break;
			case ProgramType.PBSRearOpenMicStereo:
				ProtoWriter.WriteInt32((int) 8, protoWriter);
				break;
			case ProgramType.PBSRearOpenMicMono:
				ProtoWriter.WriteInt32((int) 9, protoWriter);
				break;
			case ProgramType.HRTF1:
				ProtoWriter.WriteInt32((int) 10, protoWriter);
				break;
			case ProgramType.HRTF2:
				ProtoWriter.WriteInt32((int) 11, protoWriter);
				break;
			case ProgramType.HRTF3:
				ProtoWriter.WriteInt32((int) 12, protoWriter);
				break;
			case ProgramType.HRTF4:
				ProtoWriter.WriteInt32((int) 13, protoWriter);
				break;
			case ProgramType.HRTF5:
				ProtoWriter.WriteInt32((int) 14, protoWriter);
				break;
			case ProgramType.HRTF6:
				ProtoWriter.WriteInt32((int) 15, protoWriter);
				break;
			case ProgramType.HRTF7:
				ProtoWriter.WriteInt32((int) 16, protoWriter);
				break;
			case ProgramType.HRTF8:
				ProtoWriter.WriteInt32((int) 17, protoWriter);
				break;
			case ProgramType.Comfort_HRTF:
				ProtoWriter.WriteInt32((int) 18, protoWriter);
				break;
			case ProgramType.FrontDome_MS:
				ProtoWriter.WriteInt32((int) 19, protoWriter);
				break;
			case ProgramType.FrontDome_Mono:
				ProtoWriter.WriteInt32((int) 20, protoWriter);
				break;
			case ProgramType.Comfort_GHDR_HRTF:
				ProtoWriter.WriteInt32((int) 21, protoWriter);
				break;
			case ProgramType.Comfort_GHDR_MS:
				ProtoWriter.WriteInt32((int) 22, protoWriter);
				break;
			case ProgramType.Comfort_GHDR_Mono:
				ProtoWriter.WriteInt32((int) 23, protoWriter);
				break;
			case ProgramType.Direct_HRTF:
				ProtoWriter.WriteInt32((int) 24, protoWriter);
				break;
			case ProgramType.Direct_MS:
				ProtoWriter.WriteInt32((int) 25, protoWriter);
				break;
			case ProgramType.Direct_Mono:
				ProtoWriter.WriteInt32((int) 26, protoWriter);
				break;
			case ProgramType.RearDome_1ch_HRTF:
				ProtoWriter.WriteInt32((int) 27, protoWriter);
				break;
			case ProgramType.RearDome_2ch_stereo:
				ProtoWriter.WriteInt32((int) 28, protoWriter);
				break;
			case ProgramType.RearDome_2ch_MS:
				ProtoWriter.WriteInt32((int) 29, protoWriter);
				break;
			case ProgramType.RearDome_1ch_Mono:
				ProtoWriter.WriteInt32((int) 30, protoWriter);
				break;
			case ProgramType.BinextraOmni_HRTF:
				ProtoWriter.WriteInt32((int) 31, protoWriter);
				break;
			case ProgramType.BinextraOmni_MS:
				ProtoWriter.WriteInt32((int) 32, protoWriter);
				break;
			case ProgramType.BinExtraDirectional_stereo:
				ProtoWriter.WriteInt32((int) 33, protoWriter);
				break;
			case ProgramType.BinExtraDirectional_MS:
				ProtoWriter.WriteInt32((int) 34, protoWriter);
				break;
			case ProgramType.BinExtraDirectional_Mono:
				ProtoWriter.WriteInt32((int) 35, protoWriter);
				break;
			case ProgramType.SR_FrontDome_2ch_Stereo:
				ProtoWriter.WriteInt32((int) 36, protoWriter);
				break;
			case ProgramType.SR_FrontDome_2ch_MS:
				ProtoWriter.WriteInt32((int) 37, protoWriter);
				break;
			case ProgramType.HR_RearDome_2ch_Stereo:
				ProtoWriter.WriteInt32((int) 38, protoWriter);
				break;
			case ProgramType.HR_RearDome_2ch_MS:
				ProtoWriter.WriteInt32((int) 39, protoWriter);
				break;
			case ProgramType.LowPower_nDir_Remote_Stereo:
				ProtoWriter.WriteInt32((int) 40, protoWriter);
				break;
			case ProgramType.LowPower_nDir_MS:
				ProtoWriter.WriteInt32((int) 41, protoWriter);
				break;
			case ProgramType.MultipleBeampattern_2ch_Stereo:
				ProtoWriter.WriteInt32((int) 42, protoWriter);
				break;
			case ProgramType.MultipleBeampattern_2ch_MS:
				ProtoWriter.WriteInt32((int) 43, protoWriter);
				break;
			case ProgramType.MultipleBeampattern_4ch_Stereo:
				ProtoWriter.WriteInt32((int) 44, protoWriter);
				break;
			// A new member needs the next free number, 46, and a matching case in Read. Reusing a
			// number would make two members decode to the same one.
			case ProgramType.MultipleBeampattern_4ch_mid:
				ProtoWriter.WriteInt32((int) 45, protoWriter);
				break;
			}
		}
		/// <summary>
		/// Maps a wire number back to a ProgramType. Every accepted case replaces the incoming
		/// value, and every other number throws, so the argument passed in never reaches the
		/// caller.
		/// </summary>
		static ProgramType Read(ProgramType value, ProtoReader protoReader)
		{
			// Only the varint value is read here, so the caller must already have consumed the
			// field header. Write, by contrast, emits its own header.
			int fieldNumber = protoReader.ReadInt32();
			switch (fieldNumber)
			{
			// Any number outside 0 to 45, negatives included, is rejected with an exception
			// instead of being mapped to a default member.
			default:
				protoReader.ThrowEnumException(typeof(ProgramType), (int) fieldNumber);
				break;
			case (int) 0:
				value = ProgramType.BodyFocusedDomeMicStereo;
				break;
			case (int) 1:
				value = ProgramType.BodyFocusedDomeMicMono;
				break;
			case (int) 2:
				value = ProgramType.BodyFocusedOpenMicStereo;
				break;
			case (int) 3:
				value = ProgramType.BodyFocusedOpenMicMono;
				break;
			case (int) 4:
				value = ProgramType.PBSFrontDomeMicStereo;
				break;
			case (int) 5:
				value = ProgramType.PBSFrontDomeMicMono;
				break;
			case (int) 6:
				value = ProgramType.PBSRearDomeMicStereo;
				break;
			case (int) 7:
				value = ProgramType.PBSRearDomeMicMono;
				break;
			case (int) 8:
				value = ProgramType.PBSRearOpenMicStereo;
				break;
			case (int) 9:
				value = ProgramType.PBSRearOpenMicMono;
				break;
			case (int) 10:
				value = ProgramType.HRTF1;
				break;
			case (int) 11:
				value = ProgramType.HRTF2;
				break;
			case (int) 12:
				value = ProgramType.HRTF3;
				break;
			case (int) 13:
				value = ProgramType.HRTF4;
				break;
			case (int) 14:
				value = ProgramType.HRTF5;
				break;
			case (int) 15:
				value = ProgramType.HRTF6;
				break;
			case (int) 16:
				value = ProgramType.HRTF7;
				break;
			case (int) 17:
				value = ProgramType.HRTF8;
				break;
			case (int) 18:
				value = ProgramType.Comfort_HRTF;
				break;
			case (int) 19:
				value = ProgramType.FrontDome_MS;
				break;
			case (int) 20:
				value = ProgramType.FrontDome_Mono;
				break;
			case (int) 21:
				value = ProgramType.Comfort_GHDR_HRTF;
				break;
			case (int) 22:
				value = ProgramType.Comfort_GHDR_MS;
				break;
			case (int) 23:
				value = ProgramType.Comfort_GHDR_Mono;
				break;
			case (int) 24:
				value = ProgramType.Direct_HRTF;
				break;
			case (int) 25:
				value = ProgramType.Direct_MS;
				break;
			case (int) 26:
				value = ProgramType.Direct_Mono;
				break;
			case (int) 27:
				value = ProgramType.RearDome_1ch_HRTF;
				break;
			case (int) 28:
				value = ProgramType.RearDome_2ch_stereo;
				break;
			case (int) 29:
				value = ProgramType.RearDome_2ch_MS;
				break;
			case (int) 30:
				value = ProgramType.RearDome_1ch_Mono;
				break;
			case (int) 31:
				value = ProgramType.BinextraOmni_HRTF;
				break;
			case (int) 32:
				value = ProgramType.BinextraOmni_MS;
				break;
			case (int) 33:
				value = ProgramType.BinExtraDirectional_stereo;
				break;
			case (int) 34:
				value = ProgramType.BinExtraDirectional_MS;
				break;
			case (int) 35:
				value = ProgramType.BinExtraDirectional_Mono;
				break;
			case (int) 36:
				value = ProgramType.SR_FrontDome_2ch_Stereo;
				break;
			case (int) 37:
				value = ProgramType.SR_FrontDome_2ch_MS;
				break;
			case (int) 38:
				value = ProgramType.HR_RearDome_2ch_Stereo;
				break;
			case (int) 39:
				value = ProgramType.HR_RearDome_2ch_MS;
				break;
			case (int) 40:
				value = ProgramType.LowPower_nDir_Remote_Stereo;
				break;
			case (int) 41:
				value = ProgramType.LowPower_nDir_MS;
				break;
			case (int) 42:
				value = ProgramType.MultipleBeampattern_2ch_Stereo;
				break;
			case (int) 43:
				value = ProgramType.MultipleBeampattern_2ch_MS;
				break;
			case (int) 44:
				value = ProgramType.MultipleBeampattern_4ch_Stereo;
				break;
			case (int) 45:
				value = ProgramType.MultipleBeampattern_4ch_mid;
				break;
			}
			return value;
		}
		/// <summary>
		/// Writes a ProgramId as field 1 with numbers 0 to 17. This table is separate from the
		/// ProgramType one: ProgramId has fewer members, and from 10 onward its numbers differ.
		/// </summary>
		static void Write(ProgramId instance, ProtoWriter protoWriter)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
			switch (instance)
			{
			default:
				// Any ProgramId member outside the eighteen listed, or any value cast from an int,
				// ends here and throws after the header.
				ProtoWriter.ThrowEnumException(protoWriter, instance);
				break;
			case ProgramId.BodyFocusedDomeMicStereo:
				ProtoWriter.WriteInt32((int) 0, protoWriter);
				break;
			case ProgramId.BodyFocusedDomeMicMono:
				ProtoWriter.WriteInt32((int) 1, protoWriter);
				break;
			case ProgramId.BodyFocusedOpenMicStereo:
				ProtoWriter.WriteInt32((int) 2, protoWriter);
				break;
			case ProgramId.BodyFocusedOpenMicMono:
				ProtoWriter.WriteInt32((int) 3, protoWriter);
				break;
			case ProgramId.PBSFrontDomeMicStereo:
				ProtoWriter.WriteInt32((int) 4, protoWriter);
				break;
			case ProgramId.PBSFrontDomeMicMono:
				ProtoWriter.WriteInt32((int) 5, protoWriter);
				break;
			case ProgramId.PBSRearDomeMicStereo:
				ProtoWriter.WriteInt32((int) 6, protoWriter);
				break;
			case ProgramId.PBSRearDomeMicMono:
				ProtoWriter.WriteInt32((int) 7, protoWriter);
				break;
			case ProgramId.PBSRearOpenMicStereo:
				ProtoWriter.WriteInt32((int) 8, protoWriter);
				break;
			case ProgramId.PBSRearOpenMicMono:
				ProtoWriter.WriteInt32((int) 9, protoWriter);
				break;
			// Same member name, different wire number. Comfort_HRTF is written as 10 here but as
			// 18 for ProgramType, so a ProgramType number must never be decoded as a ProgramId, or
			// the reverse.
			case ProgramId.Comfort_HRTF:
				ProtoWriter.WriteInt32((int) 10, protoWriter);
				break;
			case ProgramId.FrontDome_MS:
				ProtoWriter.WriteInt32((int) 11, protoWriter);
				break;
			case ProgramId.Comfort_GHDR_HRTF:
				ProtoWriter.WriteInt32((int) 12, protoWriter);
				break;
			case ProgramId.Comfort_GHDR_MS:
				ProtoWriter.WriteInt32((int) 13, protoWriter);
				break;
			case ProgramId.Comfort_GHDR_Mono:
				ProtoWriter.WriteInt32((int) 14, protoWriter);
				break;
			case ProgramId.Direct_HRTF:
				ProtoWriter.WriteInt32((int) 15, protoWriter);
				break;
			case ProgramId.Direct_MS:
				ProtoWriter.WriteInt32((int) 16, protoWriter);
				break;
			case ProgramId.Direct_Mono:
				ProtoWriter.WriteInt32((int) 17, protoWriter);
				break;
			}
		}
		/// <summary>
		/// Inverse of Write(ProgramId). It accepts only 0 to 17 and has the same precondition as
		/// Read(ProgramType): the field header must already have been read.
		/// </summary>
		static ProgramId Read(ProgramId value, ProtoReader protoReader)
		{
			int fieldNumber = protoReader.ReadInt32();
			switch (fieldNumber)
			{
			// Numbers 18 to 45 are valid for ProgramType but are rejected for ProgramId.
			default:
				protoReader.ThrowEnumException(typeof(ProgramId), (int) fieldNumber);
				break;
			case (int) 0:
				value = ProgramId.BodyFocusedDomeMicStereo;
				break;
			case (int) 1:
				value = ProgramId.BodyFocusedDomeMicMono;
				break;
			case (int) 2:
				value = ProgramId.BodyFocusedOpenMicStereo;
				break;
			case (int) 3:
				value = ProgramId.BodyFocusedOpenMicMono;
				break;
			case (int) 4:
				value = ProgramId.PBSFrontDomeMicStereo;
				break;
			case (int) 5:
				value = ProgramId.PBSFrontDomeMicMono;
				break;
			case (int) 6:
				value = ProgramId.PBSRearDomeMicStereo;
				break;
			case (int) 7:
				value = ProgramId.PBSRearDomeMicMono;
				break;
			case (int) 8:
				value = ProgramId.PBSRearOpenMicStereo;
				break;
			case (int) 9:
				value = ProgramId.PBSRearOpenMicMono;
				break;
			case (int) 10:
				value = ProgramId.Comfort_HRTF;
				break;
			case (int) 11:
				value = ProgramId.FrontDome_MS;
				break;
			case (int) 12:
				value = ProgramId.Comfort_GHDR_HRTF;
				break;
			case (int) 13:
				value = ProgramId.Comfort_GHDR_MS;
				break;
			case (int) 14:
				value = ProgramId.Comfort_GHDR_Mono;
				break;
			case (int) 15:
				value = ProgramId.Direct_HRTF;
				break;
			case (int) 16:
				value = ProgramId.Direct_MS;
				break;
			case (int) 17:
				value = ProgramId.Direct_Mono;
				break;
			}
			return value;
		}
	}
}
