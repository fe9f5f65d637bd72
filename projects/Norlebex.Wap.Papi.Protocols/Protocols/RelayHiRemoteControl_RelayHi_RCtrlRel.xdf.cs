/*
 * Encodes and decodes a small remote-control message protocol carried over a link layer, where
 * every message is a one-byte message id, a 16-bit sequence id and a few fixed-width payload
 * fields. Public Send methods check the client and pass their arguments to private writers. Each
 * writer reserves a message of known size with WriteBegin, writes the fields in order, calls
 * FinalizeMessage and releases the stream with WriteEnd in a finally block. HandleMessage does the
 * reverse: it reads the id, fills the matching message class in the same field order and hands it
 * to a handler. Requests use odd ids, each response uses its request id plus one, and the two
 * indications use 19 and 20.
 */
namespace Norlebex.Wap.Papi.Protocols
{
	/// <summary>
	/// Holds only enums, message classes and static methods, with no static fields, so calls share
	/// no state here. The only ordering rule is the WriteBegin and WriteEnd pairing inside each
	/// writer.
	/// </summary>
	public static class RelayHiRemoteControl
	{

		/// <summary>
		/// Byte-backed, so WriteEnum8 can put each value on the wire as one byte. Auto is 0,
		/// Manual01 to Manual16 are 1 to 16, then Mute is 17 and Home is 18.
		/// </summary>
		public enum EndUserProgramId : byte
		{
			Auto = 0,
			Manual01 = 1,
			Manual02 = 2,
			Manual03 = 3,
			Manual04 = 4,
			Manual05 = 5,
			Manual06 = 6,
			Manual07 = 7,
			Manual08 = 8,
			Manual09 = 9,
			Manual10 = 10,
			Manual11 = 11,
			Manual12 = 12,
			Manual13 = 13,
			Manual14 = 14,
			Manual15 = 15,
			Manual16 = 16,
			Mute = 17,
			Home = 18,
		}

		/// <summary>
		/// Sent by most requests and both indications. Because Both is 0, a newly constructed
		/// message object carries Both until its field is set.
		/// </summary>
		public enum HiSide : byte
		{
			Both = 0,
			Left = 1,
			Right = 2,
		}

		/// <summary>
		/// Status byte in every response. Ok is 0, so a new response object reports Ok by default.
		/// Values 1 to 3 name which side failed, and 4 is RangeErr.
		/// </summary>
		public enum Result : byte
		{
			Ok = 0,
			FailedBoth = 1,
			FailedLeft = 2,
			FailedRight = 3,
			RangeErr = 4,
		}

		/// <summary>
		/// Payload of the three volume requests; an unset field sends Default (0).
		/// </summary>
		public enum VolType : byte
		{
			Default = 0,
			Volume = 1,
			Noiser = 2,
		}

		/// <summary>
		/// Only payload of SetZoomReq. Unlike the other requests, a zoom request carries no HiSide.
		/// </summary>
		public enum ZoomPosition : byte
		{
			Auto = 0,
			Left = 1,
			Right = 2,
			Front = 3,
			Back = 4,
			Neutral = 5,
		}

		/// <summary>
		/// The message classes are plain field holders that HandleMessage fills. Their field order
		/// matches the byte order on the wire; this one uses id 1.
		/// </summary>
		public class VolumeUpReq
		{
			public ushort sequenceId;
			public HiSide hiSelection;
			public VolType volumeType;
		}

		/// <summary>
		/// Same layout as VolumeUpReq but sent under id 3, so only the id byte tells the two apart.
		/// </summary>
		public class VolumeDownReq
		{
			public ushort sequenceId;
			public HiSide hiSelection;
			public VolType volumeType;
		}

		/// <summary>
		/// Sent under id 5. It is the only six-byte message, because it adds a signed step after
		/// the volume type.
		/// </summary>
		public class SetVolumeReq
		{
			public ushort sequenceId;
			public HiSide hiSelection;
			public VolType volumeType;
			/// <summary>
			/// Written with WriteInt8 and read with ReadInt8, so the sign survives the trip. Any
			/// value from -128 to 127 is passed through without a range check in this code.
			/// </summary>
			public sbyte volumeStep;
		}

		/// <summary>
		/// Sent under id 7 as four bytes: id, sequence id and side.
		/// </summary>
		public class MicMuteReq
		{
			public ushort sequenceId;
			public HiSide hiSelection;
		}

		/// <summary>
		/// Sent under id 9 with the same four-byte layout as MicMuteReq.
		/// </summary>
		public class MicUnmuteReq
		{
			public ushort sequenceId;
			public HiSide hiSelection;
		}

		/// <summary>
		/// Sent under id 11 as id, sequence id and one zoom byte.
		/// </summary>
		public class SetZoomReq
		{
			public ushort sequenceId;
			public ZoomPosition zoomPosition;
		}

		/// <summary>
		/// Sent under id 13. Unlike SetProgramReq it names no program, only the side.
		/// </summary>
		public class SetProgramNextReq
		{
			public ushort sequenceId;
			public HiSide hiSelection;
		}

		/// <summary>
		/// Sent under id 15 as five bytes; the side comes before the program id.
		/// </summary>
		public class SetProgramReq
		{
			public ushort sequenceId;
			public HiSide hiSelection;
			public EndUserProgramId endUserProgramId;
		}

		/// <summary>
		/// Sent under id 17. The tone is a raw byte, not an enum, so any value from 0 to 255 goes
		/// out unchanged.
		/// </summary>
		public class SendBeepReq
		{
			public ushort sequenceId;
			public byte tone;
		}

		/// <summary>
		/// Sent under id 21. It adds a HiSide in front of the tone, making it five bytes against
		/// SendBeepReq's four.
		/// </summary>
		public class SendBeep2Req
		{
			public ushort sequenceId;
			public HiSide hiSelection;
			public byte tone;
		}

		/// <summary>
		/// Every response class has this same sequence id plus status layout, four bytes in all.
		/// This one is id 2, answering id 1.
		/// </summary>
		public class VolumeUpRsp
		{
			public ushort sequenceId;
			public Result status;
		}

		/// <summary>
		/// Response id 4, answering VolumeDownReq (3).
		/// </summary>
		public class VolumeDownRsp
		{
			public ushort sequenceId;
			public Result status;
		}

		/// <summary>
		/// Response id 6, answering SetVolumeReq (5).
		/// </summary>
		public class SetVolumeRsp
		{
			public ushort sequenceId;
			public Result status;
		}

		/// <summary>
		/// Response id 8, answering MicMuteReq (7).
		/// </summary>
		public class MicMuteRsp
		{
			public ushort sequenceId;
			public Result status;
		}

		/// <summary>
		/// Response id 10, answering MicUnmuteReq (9).
		/// </summary>
		public class MicUnmuteRsp
		{
			public ushort sequenceId;
			public Result status;
		}

		/// <summary>
		/// Response id 12, answering SetZoomReq (11).
		/// </summary>
		public class SetZoomRsp
		{
			public ushort sequenceId;
			public Result status;
		}

		/// <summary>
		/// Response id 14, answering SetProgramNextReq (13).
		/// </summary>
		public class SetProgramNextRsp
		{
			public ushort sequenceId;
			public Result status;
		}

		/// <summary>
		/// Response id 16, answering SetProgramReq (15).
		/// </summary>
		public class SetProgramRsp
		{
			public ushort sequenceId;
			public Result status;
		}

		/// <summary>
		/// Response id 18, answering SendBeepReq (17).
		/// </summary>
		public class SendBeepRsp
		{
			public ushort sequenceId;
			public Result status;
		}

		/// <summary>
		/// Response id 22, answering SendBeep2Req (21). Ids 19 and 20 in between belong to the
		/// indications.
		/// </summary>
		public class SendBeep2Rsp
		{
			public ushort sequenceId;
			public Result status;
		}

		/// <summary>
		/// Indication id 19. It has the same fields as SetProgramReq but a different id, and no
		/// response class pairs with it.
		/// </summary>
		public class ProgramChangeInd
		{
			public ushort sequenceId;
			public HiSide hiSelection;
			public EndUserProgramId endUserProgramId;
		}

		/// <summary>
		/// Indication id 20, with the same fields as SetProgramNextReq.
		/// </summary>
		public class ProgramChangeNextInd
		{
			public ushort sequenceId;
			public HiSide hiSelection;
		}

		/// <summary>
		/// Each private writer follows one pattern. WriteBegin reserves the message size, the
		/// fields are written in wire order, FinalizeMessage closes the message, and WriteEnd
		/// releases the stream.
		/// </summary>
		private static void _SendVolumeUpReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection,
				VolType volumeType
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// Size 5 is 1 byte of id, 2 of sequence id, 1 of side and 1 of volume type. If a field
			// is added, this count must change with it.
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);

			// WriteBegin sits outside the try block, so if it throws, WriteEnd is not called for a
			// stream that was never obtained.
			try
			{
				// The id goes first because HandleMessage reads this byte before anything else to
				// choose how to parse the rest.
				LinkLayer.Network.WriteUInt8(stream, 1);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, hiSelection);
				Common.BaseTypesSerialization.WriteEnum8(stream, volumeType);
				// FinalizeMessage runs inside the try block, before the finally block releases the
				// stream.
				stream.FinalizeMessage();
			}
			finally
			{
				// Runs even when a write or FinalizeMessage throws, so the link layer is not left
				// holding an open message.
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendVolumeDownReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection,
				VolType volumeType
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// Same five-byte size and layout as the volume-up writer; only the id byte (3)
			// differs.
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);

			try
			{
				LinkLayer.Network.WriteUInt8(stream, 3);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, hiSelection);
				Common.BaseTypesSerialization.WriteEnum8(stream, volumeType);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendSetVolumeReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection,
				VolType volumeType,
				sbyte volumeStep
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// Size 6 is 1 + 2 + 1 + 1 for id, sequence id, side and volume type, plus 1 for the
			// signed step.
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 6);

			try
			{
				LinkLayer.Network.WriteUInt8(stream, 5);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, hiSelection);
				Common.BaseTypesSerialization.WriteEnum8(stream, volumeType);
				// Written after the two enums, matching the read order at id 5 in HandleMessage.
				LinkLayer.Network.WriteInt8(stream, volumeStep);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendMicMuteReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// Size 4 is id, the two-byte sequence id and the side byte.
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);

			try
			{
				LinkLayer.Network.WriteUInt8(stream, 7);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, hiSelection);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendMicUnmuteReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// Same four-byte layout as the mute writer, under id 9.
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);

			try
			{
				LinkLayer.Network.WriteUInt8(stream, 9);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, hiSelection);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendSetZoomReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				ZoomPosition zoomPosition
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// Four bytes; the zoom byte takes the place where other requests put the side.
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);

			try
			{
				LinkLayer.Network.WriteUInt8(stream, 11);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, zoomPosition);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendSetProgramNextReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// Four bytes: id 13, sequence id and side.
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);

			try
			{
				LinkLayer.Network.WriteUInt8(stream, 13);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, hiSelection);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendSetProgramReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection,
				EndUserProgramId endUserProgramId
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// Five bytes: id 15, sequence id, side and program id, in that order.
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);

			try
			{
				LinkLayer.Network.WriteUInt8(stream, 15);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, hiSelection);
				Common.BaseTypesSerialization.WriteEnum8(stream, endUserProgramId);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendSendBeepReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				byte tone
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// Four bytes: id 17, sequence id and tone, with no side field.
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);

			try
			{
				LinkLayer.Network.WriteUInt8(stream, 17);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				// The tone is written as a plain unsigned byte rather than through WriteEnum8.
				LinkLayer.Network.WriteUInt8(stream, tone);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendSendBeep2Req(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection,
				byte tone
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// Five bytes: id 21, sequence id, side and tone.
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);

			try
			{
				LinkLayer.Network.WriteUInt8(stream, 21);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, hiSelection);
				// The tone follows the side here; HandleMessage reads id 21 in the same order.
				LinkLayer.Network.WriteUInt8(stream, tone);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendVolumeUpRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// Every response writer reserves 4 bytes: id, two-byte sequence id and status byte.
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);

			try
			{
				// The response id is the request id plus one, here 1 + 1 = 2. This pairing lets a
				// reader tell a reply from a request by its even id.
				LinkLayer.Network.WriteUInt8(stream, 2);
				// The sequence id is written as given. This code does not check that it matches
				// the request being answered.
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, status);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendVolumeDownRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);

			try
			{
				// Id 4 answers volume down (3).
				LinkLayer.Network.WriteUInt8(stream, 4);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, status);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendSetVolumeRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);

			try
			{
				// Id 6 answers set volume (5).
				LinkLayer.Network.WriteUInt8(stream, 6);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, status);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendMicMuteRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);

			try
			{
				// Id 8 answers mic mute (7).
				LinkLayer.Network.WriteUInt8(stream, 8);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, status);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendMicUnmuteRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);

			try
			{
				// Id 10 answers mic unmute (9).
				LinkLayer.Network.WriteUInt8(stream, 10);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, status);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendSetZoomRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);

			try
			{
				// Id 12 answers set zoom (11).
				LinkLayer.Network.WriteUInt8(stream, 12);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, status);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendSetProgramNextRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);

			try
			{
				// Id 14 answers set program next (13).
				LinkLayer.Network.WriteUInt8(stream, 14);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, status);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendSetProgramRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);

			try
			{
				// Id 16 answers set program (15).
				LinkLayer.Network.WriteUInt8(stream, 16);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, status);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendSendBeepRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);

			try
			{
				// Id 18 answers send beep (17).
				LinkLayer.Network.WriteUInt8(stream, 18);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, status);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendSendBeep2Rsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);

			try
			{
				// Id 22 answers send beep 2 (21); it is not 18, which belongs to the first beep
				// response.
				LinkLayer.Network.WriteUInt8(stream, 22);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, status);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendProgramChangeInd(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection,
				EndUserProgramId endUserProgramId
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// Five bytes, the same layout as the set-program request but under indication id 19.
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);

			try
			{
				LinkLayer.Network.WriteUInt8(stream, 19);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, hiSelection);
				Common.BaseTypesSerialization.WriteEnum8(stream, endUserProgramId);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendProgramChangeNextInd(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// Four bytes under indication id 20, with the same layout as the set-program-next
			// request.
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);

			try
			{
				LinkLayer.Network.WriteUInt8(stream, 20);
				LinkLayer.Network.WriteUInt16(stream, sequenceId);
				Common.BaseTypesSerialization.WriteEnum8(stream, hiSelection);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Each public sender checks ctrl and then delegates to the matching private writer, which
		/// repeats the check and performs the write.
		/// </summary>
		public static void SendVolumeUpReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection,
				VolType volumeType
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendVolumeUpReq(
					ctrl, sequenceId, hiSelection, volumeType			);
		}

		public static void SendVolumeDownReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection,
				VolType volumeType
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendVolumeDownReq(
					ctrl, sequenceId, hiSelection, volumeType			);
		}

		/// <summary>
		/// The volume step goes out as given; no range is enforced before writing.
		/// </summary>
		public static void SendSetVolumeReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection,
				VolType volumeType,
				sbyte volumeStep
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSetVolumeReq(
					ctrl, sequenceId, hiSelection, volumeType, volumeStep			);
		}

		public static void SendMicMuteReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendMicMuteReq(
					ctrl, sequenceId, hiSelection			);
		}

		public static void SendMicUnmuteReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendMicUnmuteReq(
					ctrl, sequenceId, hiSelection			);
		}

		public static void SendSetZoomReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				ZoomPosition zoomPosition
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSetZoomReq(
					ctrl, sequenceId, zoomPosition			);
		}

		public static void SendSetProgramNextReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSetProgramNextReq(
					ctrl, sequenceId, hiSelection			);
		}

		public static void SendSetProgramReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection,
				EndUserProgramId endUserProgramId
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSetProgramReq(
					ctrl, sequenceId, hiSelection, endUserProgramId			);
		}

		/// <summary>
		/// Sends the side-less beep. Use SendSendBeep2Req to target one side.
		/// </summary>
		public static void SendSendBeepReq(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				byte tone
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSendBeepReq(
					ctrl, sequenceId, tone			);
		}

		public static void SendSendBeep2Req(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection,
				byte tone
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSendBeep2Req(
					ctrl, sequenceId, hiSelection, tone			);
		}

		/// <summary>
		/// Response senders take the sequence id from the caller, who must copy it from the request
		/// being answered.
		/// </summary>
		public static void SendVolumeUpRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendVolumeUpRsp(
					ctrl, sequenceId, status			);
		}

		public static void SendVolumeDownRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendVolumeDownRsp(
					ctrl, sequenceId, status			);
		}

		public static void SendSetVolumeRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSetVolumeRsp(
					ctrl, sequenceId, status			);
		}

		public static void SendMicMuteRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendMicMuteRsp(
					ctrl, sequenceId, status			);
		}

		public static void SendMicUnmuteRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendMicUnmuteRsp(
					ctrl, sequenceId, status			);
		}

		public static void SendSetZoomRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSetZoomRsp(
					ctrl, sequenceId, status			);
		}

		public static void SendSetProgramNextRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSetProgramNextRsp(
					ctrl, sequenceId, status			);
		}

		public static void SendSetProgramRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSetProgramRsp(
					ctrl, sequenceId, status			);
		}

		public static void SendSendBeepRsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSendBeepRsp(
					ctrl, sequenceId, status			);
		}

		public static void SendSendBeep2Rsp(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				Result status
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSendBeep2Rsp(
					ctrl, sequenceId, status			);
		}

		/// <summary>
		/// Indications are sent through the same writer pattern but have no matching response id.
		/// </summary>
		public static void SendProgramChangeInd(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection,
				EndUserProgramId endUserProgramId
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendProgramChangeInd(
					ctrl, sequenceId, hiSelection, endUserProgramId			);
		}

		public static void SendProgramChangeNextInd(
				Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl
				,
				ushort sequenceId,
				HiSide hiSelection
				)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendProgramChangeNextInd(
					ctrl, sequenceId, hiSelection			);
		}

		/// <summary>
		/// Parses exactly one message from the stream and passes it to the handler method for its
		/// id. It reads only the fields that id defines, so the stream position afterwards depends
		/// on which branch ran.
		/// </summary>
		public static void HandleMessage(IRelayHiRemoteControlMessageHandler handler, Norlebex.Wap.Papi.LinkLayer.IStreamReader stream, Lib.ILog log)
		{
			Guard.ArgumentNotNull(handler, "handler");
			Guard.ArgumentNotNull(stream, "stream");
			Guard.ArgumentNotNull(log, "log");

			// The first byte selects the branch. Every writer in this class puts its id here.
			var msgId = LinkLayer.Network.ReadUInt8(stream);
			// Every known-id branch assigns this flag, and the unknown-id branch returns before it
			// is read, so the flag is always set when it is checked.
			bool handled;
			// Requests are tested first, then responses, then indications. Each id appears once,
			// so the order of tests does not change the result.
			if (msgId == 1)
			{
				var req = new VolumeUpReq();
				// Fields must be read in the exact order the writer wrote them. Swapping two reads
				// would shift every later field by a byte.
				req.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				req.hiSelection = Common.BaseTypesSerialization.ReadEnum8<HiSide>(stream);
				req.volumeType = Common.BaseTypesSerialization.ReadEnum8<VolType>(stream);
				// The handler returns whether it accepted the request; false leads to the
				// spurious-message warning below.
				handled = handler.TryHandleVolumeUpReq(req);
			}
			else if (msgId == 3)
			{
				var req = new VolumeDownReq();
				req.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				req.hiSelection = Common.BaseTypesSerialization.ReadEnum8<HiSide>(stream);
				req.volumeType = Common.BaseTypesSerialization.ReadEnum8<VolType>(stream);
				handled = handler.TryHandleVolumeDownReq(req);
			}
			else if (msgId == 5)
			{
				var req = new SetVolumeReq();
				req.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				req.hiSelection = Common.BaseTypesSerialization.ReadEnum8<HiSide>(stream);
				req.volumeType = Common.BaseTypesSerialization.ReadEnum8<VolType>(stream);
				// Read as signed to mirror WriteInt8, so a sent -3 arrives as -3 and not as 253.
				req.volumeStep = LinkLayer.Network.ReadInt8(stream);
				handled = handler.TryHandleSetVolumeReq(req);
			}
			else if (msgId == 7)
			{
				var req = new MicMuteReq();
				req.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				req.hiSelection = Common.BaseTypesSerialization.ReadEnum8<HiSide>(stream);
				handled = handler.TryHandleMicMuteReq(req);
			}
			else if (msgId == 9)
			{
				var req = new MicUnmuteReq();
				req.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				req.hiSelection = Common.BaseTypesSerialization.ReadEnum8<HiSide>(stream);
				handled = handler.TryHandleMicUnmuteReq(req);
			}
			else if (msgId == 11)
			{
				var req = new SetZoomReq();
				req.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				// The zoom request carries no side, so no HiSide is read here.
				req.zoomPosition = Common.BaseTypesSerialization.ReadEnum8<ZoomPosition>(stream);
				handled = handler.TryHandleSetZoomReq(req);
			}
			else if (msgId == 13)
			{
				var req = new SetProgramNextReq();
				req.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				req.hiSelection = Common.BaseTypesSerialization.ReadEnum8<HiSide>(stream);
				handled = handler.TryHandleSetProgramNextReq(req);
			}
			else if (msgId == 15)
			{
				var req = new SetProgramReq();
				req.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				req.hiSelection = Common.BaseTypesSerialization.ReadEnum8<HiSide>(stream);
				req.endUserProgramId = Common.BaseTypesSerialization.ReadEnum8<EndUserProgramId>(stream);
				handled = handler.TryHandleSetProgramReq(req);
			}
			else if (msgId == 17)
			{
				var req = new SendBeepReq();
				req.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				// The tone is read as a raw byte, with no enum conversion.
				req.tone = LinkLayer.Network.ReadUInt8(stream);
				handled = handler.TryHandleSendBeepReq(req);
			}
			else if (msgId == 21)
			{
				var req = new SendBeep2Req();
				req.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				req.hiSelection = Common.BaseTypesSerialization.ReadEnum8<HiSide>(stream);
				// The side is read before the tone, matching the id 21 writer.
				req.tone = LinkLayer.Network.ReadUInt8(stream);
				handled = handler.TryHandleSendBeep2Req(req);
			}
			else if (msgId == 2)
			{
				// Every response branch reads the same two fields, sequence id and status, and
				// differs only in class and handler method.
				var rsp = new VolumeUpRsp();
				rsp.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				rsp.status = Common.BaseTypesSerialization.ReadEnum8<Result>(stream);
				handled = handler.TryHandleVolumeUpRsp(rsp);
			}
			else if (msgId == 4)
			{
				var rsp = new VolumeDownRsp();
				rsp.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				rsp.status = Common.BaseTypesSerialization.ReadEnum8<Result>(stream);
				handled = handler.TryHandleVolumeDownRsp(rsp);
			}
			else if (msgId == 6)
			{
				var rsp = new SetVolumeRsp();
				rsp.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				rsp.status = Common.BaseTypesSerialization.ReadEnum8<Result>(stream);
				handled = handler.TryHandleSetVolumeRsp(rsp);
			}
			else if (msgId == 8)
			{
				var rsp = new MicMuteRsp();
				rsp.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				rsp.status = Common.BaseTypesSerialization.ReadEnum8<Result>(stream);
				handled = handler.TryHandleMicMuteRsp(rsp);
			}
			else if (msgId == 10)
			{
				var rsp = new MicUnmuteRsp();
				rsp.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				rsp.status = Common.BaseTypesSerialization.ReadEnum8<Result>(stream);
				handled = handler.TryHandleMicUnmuteRsp(rsp);
			}
			else if (msgId == 12)
			{
				var rsp = new SetZoomRsp();
				rsp.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				rsp.status = Common.BaseTypesSerialization.ReadEnum8<Result>(stream);
				handled = handler.TryHandleSetZoomRsp(rsp);
			}
			else if (msgId == 14)
			{
				var rsp = new SetProgramNextRsp();
				rsp.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				rsp.status = Common.BaseTypesSerialization.ReadEnum8<Result>(stream);
				handled = handler.TryHandleSetProgramNextRsp(rsp);
			}
			else if (msgId == 16)
			{
				var rsp = new SetProgramRsp();
				rsp.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				rsp.status = Common.BaseTypesSerialization.ReadEnum8<Result>(stream);
				handled = handler.TryHandleSetProgramRsp(rsp);
			}
			else if (msgId == 18)
			{
				var rsp = new SendBeepRsp();
				rsp.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				rsp.status = Common.BaseTypesSerialization.ReadEnum8<Result>(stream);
				handled = handler.TryHandleSendBeepRsp(rsp);
			}
			else if (msgId == 22)
			{
				var rsp = new SendBeep2Rsp();
				rsp.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				rsp.status = Common.BaseTypesSerialization.ReadEnum8<Result>(stream);
				handled = handler.TryHandleSendBeep2Rsp(rsp);
			}
			else if (msgId == 19)
			{
				// Indication branches are handled like requests but use their own handler methods.
				var ind = new ProgramChangeInd();
				ind.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				ind.hiSelection = Common.BaseTypesSerialization.ReadEnum8<HiSide>(stream);
				ind.endUserProgramId = Common.BaseTypesSerialization.ReadEnum8<EndUserProgramId>(stream);
				handled = handler.TryHandleProgramChangeInd(ind);
			}
			else if (msgId == 20)
			{
				var ind = new ProgramChangeNextInd();
				ind.sequenceId = LinkLayer.Network.ReadUInt16(stream);
				ind.hiSelection = Common.BaseTypesSerialization.ReadEnum8<HiSide>(stream);
				handled = handler.TryHandleProgramChangeNextInd(ind);
			}
			else
			{
				// For an unknown id only the id byte has been consumed, because the payload size
				// is unknown. The header builder records just that id for the log.
				var header = new Common.HeaderDescriptorBuilder();
				header.Add("msgId", msgId);
				log.WarnFormat("ignoring RelayHiRemoteControl protocol message ({0}) because we don't know how to parse", header);
				// Returning here skips the handled check, so an unknown message produces one
				// warning, not two.
				return;
			}

			// A parsed message the handler declined is still consumed; it is only logged as
			// spurious, and nothing is sent back.
			if (!handled)
			{
				var header = new Common.HeaderDescriptorBuilder();
				header.Add("msgId", msgId);
				log.WarnFormat("ignoring RelayHiRemoteControl protocol spurious message ({0})", header);
			}
		}
	}
}
