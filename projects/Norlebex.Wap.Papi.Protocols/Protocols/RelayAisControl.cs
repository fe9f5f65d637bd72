/*
 * Encodes and decodes the messages of one request/response/indication protocol over a link layer,
 * with hand-written sizes and one-byte message ids. Each private _Send method reserves an exact
 * payload size with WriteBegin, writes the id byte, the UInt16 sequence id and the fields, then
 * finalizes and closes the write. The public Send methods check ctrl and delegate to these
 * writers, and SendGetAllAisRsp also splits a long source list into fragments sized to
 * ctrl.MaxMsgSize. HandleMessage is the receive path: it reads the id byte, rebuilds the matching
 * message class by reading fields in the order the sender wrote them, and passes it to the
 * handler's TryHandle method. Sizes, field order and enum byte values must agree on both sides.
 */
using System;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;


namespace Norlebex.Wap.Papi.Protocols {


	public static class RelayAisControl {

		/*
		 * Basic helper methods
		 */

		static void WriteSource(this IStreamWriter stream, Source value)
		{
			// A Source goes on the wire as five single bytes in this field order. ReadSource reads
			// them back in the same order, and the "* 5" and "+ 5" terms in the size formulas
			// below depend on this count.
			stream.WriteUInt8(value.id);
			stream.WriteEnum8(value.type);
			stream.WriteEnum8(value.state);
			stream.WriteEnum8(value.hfpState);
			stream.WriteEnum8(value.capability);
		}

		static Source ReadSource(this IStreamReader stream)
		{
			// Object initializer assignments run in the order they are written, so the five reads
			// consume the bytes in the same order WriteSource produced them.
			return new Source {
				id = stream.ReadUInt8(),
				type = stream.ReadEnum8<SourceType>(),
				state = stream.ReadEnum8<SourceState>(),
				hfpState = stream.ReadEnum8<HfpState>(),
				capability = stream.ReadEnum8<Capabilities>()
			};
		}

		/*
		 * Request messages (send)
		 */

		static void _SendGetAllAisReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			// WriteBegin takes the exact payload size up front. Here it is 3: one byte for the
			// message id plus two for the UInt16 sequence id. Adding a field means raising this
			// number by that field's byte size.
			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)3);

			// The finally pairs WriteBegin with WriteEnd even when a write or FinalizeMessage
			// throws. WriteBegin sits outside the try, so if WriteBegin itself throws, WriteEnd is
			// not called.
			try {
				// This leading byte is the id HandleMessage switches on. Request ids here are odd,
				// and each response uses its request's id plus one, for example 1 and 2.
				cmd.WriteUInt8(1);
				cmd.WriteUInt16(sequenceId);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Same frame as GetAllAis plus a one-byte source id, so the size is 3 + 1 = 4. The source
		/// query and activate requests below use the same layout with ids 5 and 7.
		/// </summary>
		static void _SendGetAisNameReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte aisSourceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)4);

			try {
				cmd.WriteUInt8(3);
				cmd.WriteUInt16(sequenceId);
				cmd.WriteUInt8(aisSourceId);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendGetAisSourceReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte aisSourceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)4);

			try {
				cmd.WriteUInt8(5);
				cmd.WriteUInt16(sequenceId);
				cmd.WriteUInt8(aisSourceId);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendAisSourceActivateReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte aisSourceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)4);

			try {
				cmd.WriteUInt8(7);
				cmd.WriteUInt16(sequenceId);
				cmd.WriteUInt8(aisSourceId);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Deactivate carries no source id, only the sequence id, so its size is 3 like GetAllAis.
		/// </summary>
		static void _SendAisSourceDeactivateReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)3);

			try {
				cmd.WriteUInt8(9);
				cmd.WriteUInt16(sequenceId);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Size 5 is the id byte, two sequence bytes, the source id, and the action written as one
		/// byte by WriteEnum8.
		/// </summary>
		static void _SendPhoneCallActionReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte aisSourceId, RelayAisControl.PhoneCallActionType action)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)5);

			try {
				cmd.WriteUInt8(13);
				cmd.WriteUInt16(sequenceId);
				cmd.WriteUInt8(aisSourceId);
				cmd.WriteEnum8(action);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Volume up, volume down and the streaming query differ only in their id byte (15, 17,
		/// 19); each payload is just the sequence id.
		/// </summary>
		static void _SendAisVolumeUpReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)3);

			try {
				cmd.WriteUInt8(15);
				cmd.WriteUInt16(sequenceId);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendAisVolumeDownReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)3);

			try {
				cmd.WriteUInt8(17);
				cmd.WriteUInt16(sequenceId);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendIsStreamingEnabledReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)3);

			try {
				cmd.WriteUInt8(19);
				cmd.WriteUInt16(sequenceId);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/*
		 * Response messages (send)
		 */

		static void _SendGetAllAisRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.Result status,
			RelayAisControl.AisList aisSources
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			// The size covers the 3 header bytes, 4 bytes for status plus the Length, Iterator and
			// IteratorLength bytes, and 5 bytes per Source in this fragment only. For example, a
			// fragment of 2 entries reserves 3 + 4 + 10 = 17 bytes.
			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)(3 + 4 + aisSources.IteratorLength * 5));

			try {
				cmd.WriteUInt8(2);
				cmd.WriteUInt16(sequenceId);
				cmd.WriteEnum8(status);
				Guard.ArgumentNotNull(aisSources.Elements, "aisSources.Elements");
				// The list header is written as Length (total entries), then Iterator (start index
				// of this fragment), then IteratorLength (entries in this fragment). HandleMessage
				// reads these three bytes back in the same order.
				cmd.WriteUInt8(aisSources.Length);
				cmd.WriteUInt8(aisSources.Iterator);
				cmd.WriteUInt8(aisSources.IteratorLength);
				for (byte _i=0; _i<aisSources.IteratorLength; _i++) {
					// On the send side Elements holds the full list and is indexed from Iterator,
					// so it needs at least Iterator + IteratorLength entries. The byte loop
					// counter matches the byte-typed IteratorLength.
					cmd.WriteSource(aisSources.Elements[aisSources.Iterator+_i]);
				}

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}

		}

		static void _SendGetAisNameRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.Result status,
			Byte[] name
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			// The size is header 3, status 1, then one length byte plus one byte per name byte.
			// name.Length is read here, before the try, so the name array has to be present before
			// anything is reserved. An empty array costs only the length byte, for a total of 5.
			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)(3 + 1 + (1 + name.Length)));

			try {
				cmd.WriteUInt8(4);
				cmd.WriteUInt16(sequenceId);
				cmd.WriteEnum8(status);
				// The dynamic array writer is built from two byte writers. These match the
				// reserved size: one byte for the count and one byte for each element.
				// HandleMessage decodes the array with the mirrored reader.
				BaseTypesSerialization.CreateDynamicArrayWriter<byte, byte>(Network.WriteUInt8, Network.WriteUInt8)(cmd, name);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendGetAisSourceRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.Result status,
			RelayAisControl.Source aisSource
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			// Header 3, status 1, and the five bytes WriteSource emits: 9 in all.
			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)3 + 1 + 5);

			try {
				cmd.WriteUInt8(6);
				cmd.WriteUInt16(sequenceId);
				cmd.WriteEnum8(status);
				cmd.WriteSource(aisSource);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendAisSourceActivateRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.Result status
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			// Activate, deactivate and both volume responses share this 4-byte layout of header
			// plus one status byte. They differ only in the id byte.
			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)3 + 1);

			try {
				cmd.WriteUInt8(8);
				cmd.WriteUInt16(sequenceId);
				cmd.WriteEnum8(status);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendAisSourceDeactivateRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.Result status
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)3 + 1);

			try {
				cmd.WriteUInt8(10);
				cmd.WriteUInt16(sequenceId);
				cmd.WriteEnum8(status);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// The status here is a PhoneCallActionResult, not a Result. It is still written as one
		/// byte, so the size stays at 4.
		/// </summary>
		static void _SendPhoneCallActionRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.PhoneCallActionResult status
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)3 + 1);

			try {
				cmd.WriteUInt8(14);
				cmd.WriteUInt16(sequenceId);
				cmd.WriteEnum8(status);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendAisVolumeUpRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.Result status
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)3 + 1);

			try {
				cmd.WriteUInt8(16);
				cmd.WriteUInt16(sequenceId);
				cmd.WriteEnum8(status);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendAisVolumeDownRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.Result status
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)3 + 1);

			try {
				cmd.WriteUInt8(18);
				cmd.WriteUInt16(sequenceId);
				cmd.WriteEnum8(status);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendIsStreamingEnabledRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.Result status,
			Boolean enabled
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			// The extra 1 reserves room for the bool, counted as a single byte on the wire.
			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)3 + 1 + 1);

			try {
				cmd.WriteUInt8(20);
				cmd.WriteUInt16(sequenceId);
				cmd.WriteEnum8(status);
				cmd.WriteBool(enabled);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/*
		 * Indication messages (send)
		 */

		static void _SendAisChangeInd(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			Byte aisSourceId,
			RelayAisControl.ChangeReason changeReason
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)5);

			try {
				// Indication ids are even numbers starting at 100 (100, 102, 104, 106).
				// HandleMessage treats them as spontaneous messages with no matching request.
				cmd.WriteUInt8(100);
				cmd.WriteUInt16(sequenceId);
				cmd.WriteUInt8(aisSourceId);
				cmd.WriteEnum8(changeReason);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendAisStateChangeInd(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			Byte aisSourceId,
			RelayAisControl.SourceState newSourceState,
			RelayAisControl.HfpState newHfpState
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			// Header 3, source id 1, and one byte each for the two state enums: 6 bytes.
			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)6);

			try {
				cmd.WriteUInt8(102);
				cmd.WriteUInt16(sequenceId);
				cmd.WriteUInt8(aisSourceId);
				cmd.WriteEnum8(newSourceState);
				cmd.WriteEnum8(newHfpState);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Same six-byte layout as AisStateChangeInd, told apart only by id 104. HandleMessage
		/// decodes both with identical reads.
		/// </summary>
		static void _SendBTMaxDeviceInd(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			Byte aisSourceId,
			RelayAisControl.SourceState newSourceState,
			RelayAisControl.HfpState newHfpState
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)6);

			try {
				cmd.WriteUInt8(104);
				cmd.WriteUInt16(sequenceId);
				cmd.WriteUInt8(aisSourceId);
				cmd.WriteEnum8(newSourceState);
				cmd.WriteEnum8(newHfpState);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendStreamingEnabledInd(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			Boolean enabled
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			var cmd = ctrl.LinkLayer.WriteBegin(ctrl, (uint)3 + 1);

			try {
				cmd.WriteUInt8(106);
				cmd.WriteUInt16(sequenceId);
				cmd.WriteBool(enabled);

				cmd.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Each public Send method below checks ctrl and forwards to its private writer with the
		/// same arguments. Only SendGetAllAisRsp adds its own logic.
		/// </summary>
		public static void SendGetAllAisReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendGetAllAisReq(ctrl, sequenceId);
		}

		public static void SendGetAisNameReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte aisSourceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendGetAisNameReq(ctrl, sequenceId, aisSourceId);
		}

		public static void SendGetAisSourceReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte aisSourceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendGetAisSourceReq(ctrl, sequenceId, aisSourceId);
		}

		public static void SendAisSourceActivateReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte aisSourceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendAisSourceActivateReq(ctrl, sequenceId, aisSourceId);
		}

		public static void SendAisSourceDeactivateReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendAisSourceDeactivateReq(ctrl, sequenceId);
		}

		public static void SendPhoneCallActionReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte aisSourceId, RelayAisControl.PhoneCallActionType action)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendPhoneCallActionReq(ctrl, sequenceId, aisSourceId, action);
		}

		public static void SendAisVolumeUpReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendAisVolumeUpReq(ctrl, sequenceId);
		}

		public static void SendAisVolumeDownReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendAisVolumeDownReq(ctrl, sequenceId);
		}

		public static void SendIsStreamingEnabledReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendIsStreamingEnabledReq(ctrl, sequenceId);
		}

		/// <summary>
		/// Sends the list as one or more GetAllAisRsp fragments, each under ctrl.MaxMsgSize. Every
		/// fragment repeats the same sequenceId and status. The receiver uses the Length and
		/// Iterator bytes in each fragment to place the entries.
		/// </summary>
		public static void SendGetAllAisRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.Result status,
			RelayAisControl.AisList aisSources
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			// implement manual splitting for simple message size limit
			var fullList = aisSources;

			// Twelve is the 7 bytes of fixed fragment overhead plus one 5-byte Source. Below that,
			// maxItemsPerMessage would be 0, and the division and modulo on the following lines
			// would throw.
			if (ctrl.MaxMsgSize<12) {
				throw new ArgumentException("Remote buffer too small for sending list message.");
			}

			// The fixed overhead of 3 + 4 bytes is subtracted, and the rest is divided by the
			// 5-byte Source size. For example, MaxMsgSize 20 gives (20 - 7) / 5 = 2 entries per
			// fragment.
			var maxItemsPerMessage = (UInt32)((ctrl.MaxMsgSize-3-4)/5);
			// Tracing 7 entries with 2 per fragment: fullMessages = 3 and remainingLength = 1.
			// That gives totalMessages = 4, sent with lengths 2, 2, 2, 1 starting at indexes 0, 2,
			// 4, 6.
			var fullMessages = (byte)(fullList.Length / maxItemsPerMessage);
			var remainingLength = (byte)(fullList.Length % maxItemsPerMessage);
			// An empty list gives 0 full fragments and no remainder, so a single empty fragment is
			// sent as the response.
			var totalMessages = (byte)(fullMessages + ((remainingLength>0 || fullList.Length==0) ? 1 : 0));
			// This is the entry count used for each full fragment. When the whole list fits in one
			// message, it falls back to Length, so it never exceeds Length and the byte cast
			// cannot truncate.
			var packedLength = (byte)((maxItemsPerMessage < fullList.Length) ? maxItemsPerMessage : fullList.Length);

			// Both fields are reset so that the first pass computes Iterator = 0 + 0. Each later
			// pass then advances Iterator by the previous fragment's length.
			fullList.IteratorLength = 0;
			fullList.Iterator = 0;
			for (byte i=0; i<totalMessages; i++) {
				fullList.Iterator = (byte)(fullList.Iterator + fullList.IteratorLength);
				fullList.IteratorLength = (i < fullMessages) ? packedLength : remainingLength;

				// AisList is a class, so fullList and aisSources refer to the same object. The
				// Iterator and IteratorLength just set are what _SendGetAllAisRsp reads. They also
				// stay set on the caller's list after this method returns.
				_SendGetAllAisRsp(ctrl, sequenceId, status, aisSources);
			}
		}

		public static void SendGetAisNameRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.Result status,
			Byte[] name
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendGetAisNameRsp(ctrl, sequenceId, status, name);
		}

		public static void SendGetAisSourceRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.Result status,
			RelayAisControl.Source aisSource
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendGetAisSourceRsp(ctrl, sequenceId, status, aisSource);
		}

		public static void SendAisSourceActivateRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.Result status
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendAisSourceActivateRsp(ctrl, sequenceId, status);
		}

		public static void SendAisSourceDeactivateRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.Result status
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendAisSourceDeactivateRsp(ctrl, sequenceId, status);
		}

		public static void SendPhoneCallActionRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.PhoneCallActionResult status
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendPhoneCallActionRsp(ctrl, sequenceId, status);
		}

		public static void SendAisVolumeUpRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.Result status
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendAisVolumeUpRsp(ctrl, sequenceId, status);
		}

		public static void SendAisVolumeDownRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.Result status
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendAisVolumeDownRsp(ctrl, sequenceId, status);
		}

		public static void SendIsStreamingEnabledRsp(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			RelayAisControl.Result status,
			Boolean enabled
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendIsStreamingEnabledRsp(ctrl, sequenceId, status, enabled);
		}

		public static void SendAisChangeInd(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			Byte aisSourceId,
			RelayAisControl.ChangeReason changeReason
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendAisChangeInd(ctrl, sequenceId, aisSourceId, changeReason);
		}

		public static void SendAisStateChangeInd(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			Byte aisSourceId,
			RelayAisControl.SourceState newSourceState,
			RelayAisControl.HfpState newHfpState
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendAisStateChangeInd(ctrl, sequenceId, aisSourceId, newSourceState, newHfpState);
		}

		public static void SendBTMaxDeviceInd(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			Byte aisSourceId,
			RelayAisControl.SourceState newSourceState,
			RelayAisControl.HfpState newHfpState
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendBTMaxDeviceInd(ctrl, sequenceId, aisSourceId, newSourceState, newHfpState);
		}

		public static void SendStreamingEnabledInd(
			ILinkLayerClient ctrl, UInt16 sequenceId,
			Boolean enabled
			)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendStreamingEnabledInd(ctrl, sequenceId, enabled);
		}

		/*
		 * Message definitions
		 */
		public class GetAllAisReq {
			public UInt16 sequenceId;
		};

		/// <summary>
		/// Each message class holds the fields that follow the id byte, in wire order.
		/// HandleMessage fills them in declaration order before calling the handler.
		/// </summary>
		public class GetAisNameReq {
			public UInt16 sequenceId;
			public Byte aisSourceId;
		};

		public class GetAisSourceReq {
			public UInt16 sequenceId;
			public Byte aisSourceId;
		};

		public class AisSourceActivateReq {
			public UInt16 sequenceId;
			public Byte aisSourceId;
		};

		public class AisSourceDeactivateReq {
			public UInt16 sequenceId;
		};

		public class PhoneCallActionReq {
			public UInt16 sequenceId;
			public Byte aisSourceId;
			public RelayAisControl.PhoneCallActionType action;
		};

		public class AisVolumeUpReq {
			public UInt16 sequenceId;
		};

		public class AisVolumeDownReq {
			public UInt16 sequenceId;
		};

		public class IsStreamingEnabledReq {
			public UInt16 sequenceId;
		};

		/// <summary>
		/// The explicit IListMessage implementation exposes this fragment's total count, start
		/// index and entries, so generic list code can place fragments without knowing AisList.
		/// </summary>
		public class GetAllAisRsp : IListMessage<Source> {
			public UInt16 sequenceId;
			public RelayAisControl.Result status;
			public RelayAisControl.AisList aisSources;

			uint IListMessage<Source>.TotalLength { get { return aisSources.Length; } }
			uint IListMessage<Source>.FragmentStart { get { return aisSources.Iterator; } }
			/// <summary>
			/// After HandleMessage this array holds only the fragment's entries, indexed from 0.
			/// FragmentStart gives their position in the full list.
			/// </summary>
			Source[] IListMessage<Source>.FragmentData { get { return aisSources.Elements; } set { aisSources.Elements = value; } }
		};

		public class GetAisNameRsp {
			public UInt16 sequenceId;
			public RelayAisControl.Result status;
			public Byte[] name;
		};

		public class GetAisSourceRsp {
			public UInt16 sequenceId;
			public RelayAisControl.Result status;
			public RelayAisControl.Source aisSource;
		};

		public class AisSourceActivateRsp {
			public UInt16 sequenceId;
			public RelayAisControl.Result status;
		};

		public class AisSourceDeactivateRsp {
			public UInt16 sequenceId;
			public RelayAisControl.Result status;
		};

		public class PhoneCallActionRsp {
			public UInt16 sequenceId;
			public RelayAisControl.PhoneCallActionResult status;
		};

		public class AisVolumeUpRsp {
			public UInt16 sequenceId;
			public RelayAisControl.Result status;
		};

		public class AisVolumeDownRsp {
			public UInt16 sequenceId;
			public RelayAisControl.Result status;
		};

		public class IsStreamingEnabledRsp {
			public UInt16 sequenceId;
			public RelayAisControl.Result status;
			public Boolean enabled;
		};

		public class AisChangeInd {
			public UInt16 sequenceId;
			public Byte aisSourceId;
			public RelayAisControl.ChangeReason changeReason;
		};

		public class AisStateChangeInd {
			public UInt16 sequenceId;
			public Byte aisSourceId;
			public RelayAisControl.SourceState newSourceState;
			public RelayAisControl.HfpState newHfpState;
		};

		public class BTMaxDeviceInd {
			public UInt16 sequenceId;
			public Byte aisSourceId;
			public RelayAisControl.SourceState newSourceState;
			public RelayAisControl.HfpState newHfpState;
		};

		public class StreamingEnabledInd {
			public UInt16 sequenceId;
			public Boolean enabled;
		};

		/// <summary>
		/// All enums here are byte-backed, and their numeric values are the bytes on the wire.
		/// Reordering or renumbering members changes what both sides send and read.
		/// </summary>
		public enum ChangeReason : byte {
			AisAdded = 0, // Enum auto indexed
			AisRemoved, // Enum auto indexed
			AisCapabilityChanged, // Enum auto indexed
		};

		public enum PhoneCallActionType : byte {
			Accept = 0, // Enum auto indexed
			Reject, // Enum auto indexed
			HangUp, // Enum auto indexed
			Hold, // Enum auto indexed
			Transfer, // Enum auto indexed
			/// <summary>
			/// The jump to 10 leaves 5 through 9 unused. Because these values are sent as raw
			/// bytes, the explicit numbers must stay as they are.
			/// </summary>
			VoiceDial = 10, // Enum customized indexed
			Redial = 11, // Enum customized indexed
			CallPredefinedNo = 12, // Enum customized indexed
		};

		public enum Result : byte {
			Ok = 0, // Enum auto indexed
			Failed, // Enum auto indexed
		};

		public enum SignalStrength : byte {
			Good = 0, // Enum auto indexed
			Low, // Enum auto indexed
		};

		public enum Capabilities : byte {
			None = 0, // Enum auto indexed
			IsVolumeAdjustable, // Enum auto indexed
		};

		public enum SourceState : byte {
			Absent = 0, // Enum auto indexed
			Available, // Enum auto indexed
			Ringing, // Enum auto indexed
			Active, // Enum auto indexed
		};

		/// <summary>
		/// These numbers are sent as raw bytes and are not contiguous: 6, 12, 13 and the ranges up
		/// to 20 and 50 have no member.
		/// </summary>
		public enum HfpState : byte {
			NotApplicable = 0, // Enum customized indexed
			RingingIn = 1, // Enum customized indexed (CallInit)
			RingingOut = 2, // Enum customized indexed (CallInit)
			HsAudioActive = 3, // Enum customized indexed (CallActive)
			PhoneAudioActive = 4, // Enum customized indexed (CallActive)
			CallHold = 5, // Enum customized indexed (CallHeld)
			Ringing3WC = 7, // Enum customized indexed (CallInit)
			Active3WC = 8, // Enum customized indexed (CallActive)
			Terminated3WC = 9, // Enum customized indexed (CallEnded)
			DiallingNotPossible = 10, // Enum customized indexed (CallEnded)
			DiallingActive = 11, // Enum customized indexed (CallActive)
			DiallingCancelled = 14, // Enum customized indexed (CallEnded)
			Ignore = 20, // Enum customized indexed
			Disconnected = 50, // Enum customized indexed
		};

		public enum PhoneCallActionResult : byte {
			Ok = 0, // Enum auto indexed
			Failed, // Enum auto indexed
			InvalidState, // Enum auto indexed
			NotApplicable, // Enum auto indexed
		};

		public enum SourceType : byte {
			A2dp = 0, // Enum auto indexed
			Hfp, // Enum auto indexed
			Jack, // Enum auto indexed
			Euro, // Enum auto indexed
		};

		/// <summary>
		/// A value type whose five one-byte fields map one to one onto the five bytes WriteSource
		/// and ReadSource handle.
		/// </summary>
		public struct Source {
			public Byte id;
			public RelayAisControl.SourceType type;
			public RelayAisControl.SourceState state;
			public RelayAisControl.HfpState hfpState;
			public RelayAisControl.Capabilities capability;
		};

		/// <summary>
		/// Length is the total entry count, Iterator is the start index of the current fragment,
		/// and IteratorLength is the number of entries in it. How Elements is laid out depends on
		/// which constructor built the list.
		/// </summary>
		public class AisList {
			public byte Length { get; set; }
			public byte Iterator { get; set; }
			public byte IteratorLength { get; set; }
			public Source[] Elements { get; set; }

			/// <summary>
			/// Used for sending. Elements is the whole list, and arrays over 255 entries are
			/// rejected because Length and the wire count are single bytes.
			/// </summary>
			public AisList(Source[] elements) {
				Guard.ArgumentNotNull(elements, "elements");

				if (elements.Length > byte.MaxValue)
				{
					throw new ArgumentException (Format.Invariant("cannot handle array lengths larger than {0} (received: {1})", byte.MaxValue, elements.Length));
				}

				// The list starts with an empty fragment window. SendGetAllAisRsp moves Iterator
				// and IteratorLength through the list as it sends each fragment.
				Iterator = 0;
				IteratorLength = 0;
				Elements = elements;
				Length = (byte)elements.Length;
			}
			/// <summary>
			/// Used for receiving. Only iteratorLength slots are allocated, so Elements holds just
			/// this fragment, indexed from 0, while Length keeps the sender's total.
			/// </summary>
			public AisList(byte length, byte iterator, byte iteratorLength) {
				Iterator = iterator;
				IteratorLength = iteratorLength;
				Elements = new Source[iteratorLength];
				Length = length;
			}
		}

		/*
		 * Other classes
		 */

		public static void HandleMessage(IRelayAisControlMessageHandler handler, IStreamReader stream, Norlebex.Wap.Papi.Lib.ILog log)
		{
			// All three arguments are checked before the id byte is consumed.
			Guard.ArgumentNotNull(handler, "handler");
			Guard.ArgumentNotNull(stream, "stream");
			Guard.ArgumentNotNull(log, "log");

			// The message id is the first byte, and each case below reads the remaining fields in
			// the order the matching _Send method wrote them.
			var msgId = stream.ReadUInt8();

			var messageHandled = false;
			switch (msgId) {

				case 1: { // Request GetAllAisReq
					var m = new GetAllAisReq();
					m.sequenceId = stream.ReadUInt16();
					messageHandled = handler.TryHandleGetAllAisReq(m);
				} break;

				case 3: { // Request GetAisNameReq
					var m = new GetAisNameReq();
					m.sequenceId = stream.ReadUInt16();
					m.aisSourceId = stream.ReadUInt8();
					messageHandled = handler.TryHandleGetAisNameReq(m);
				} break;

				case 5: { // Request GetAisSourceReq
					var m = new GetAisSourceReq();
					m.sequenceId = stream.ReadUInt16();
					m.aisSourceId = stream.ReadUInt8();
					messageHandled = handler.TryHandleGetAisSourceReq(m);
				} break;

				case 7: { // Request AisSourceActivateReq
					var m = new AisSourceActivateReq();
					m.sequenceId = stream.ReadUInt16();
					m.aisSourceId = stream.ReadUInt8();
					messageHandled = handler.TryHandleAisSourceActivateReq(m);
				} break;

				case 9: { // Request AisSourceDeactivateReq
					var m = new AisSourceDeactivateReq();
					m.sequenceId = stream.ReadUInt16();
					messageHandled = handler.TryHandleAisSourceDeactivateReq(m);
				} break;

				case 13: { // Request PhoneCallActionReq
					var m = new PhoneCallActionReq();
					m.sequenceId = stream.ReadUInt16();
					m.aisSourceId = stream.ReadUInt8();
					m.action = stream.ReadEnum8<RelayAisControl.PhoneCallActionType>();
					messageHandled = handler.TryHandlePhoneCallActionReq(m);
				} break;

				case 15: { // Request AisVolumeUpReq
					var m = new AisVolumeUpReq();
					m.sequenceId = stream.ReadUInt16();
					messageHandled = handler.TryHandleAisVolumeUpReq(m);
				} break;

				case 17: { // Request AisVolumeDownReq
					var m = new AisVolumeDownReq();
					m.sequenceId = stream.ReadUInt16();
					messageHandled = handler.TryHandleAisVolumeDownReq(m);
				} break;

				case 19: { // Request IsStreamingEnabledReq
					var m = new IsStreamingEnabledReq();
					m.sequenceId = stream.ReadUInt16();
					messageHandled = handler.TryHandleIsStreamingEnabledReq(m);
				} break;

				case 2: { // Response GetAllAisRsp
					var m = new GetAllAisRsp();
					m.sequenceId = stream.ReadUInt16();
					m.status = stream.ReadEnum8<RelayAisControl.Result>();
					// These three bytes arrive in the order the sender wrote Length, Iterator and
					// IteratorLength. They are passed to the constructor in that same read order,
					// which fills Length, Iterator and IteratorLength respectively.
					var iterator = stream.ReadUInt8();
					var iteratorLength = stream.ReadUInt8();
					var totalSize = stream.ReadUInt8();
					 m.aisSources = new AisList(iterator, iteratorLength, totalSize);
					// Entries fill Elements from index 0 because the receive-side constructor
					// sized the array to this fragment only.
					for (byte _i=0; _i<m.aisSources.IteratorLength; _i++) {
						m.aisSources.Elements[_i] = stream.ReadSource();
					}
					messageHandled = handler.TryHandleGetAllAisRsp(m);
				} break;

				case 4: { // Response GetAisNameRsp
					var m = new GetAisNameRsp();
					m.sequenceId = stream.ReadUInt16();
					m.status = stream.ReadEnum8<RelayAisControl.Result>();
					// This mirrors the writer in _SendGetAisNameRsp: one count byte is read first,
					// then that many element bytes.
					m.name = BaseTypesSerialization.CreateDynamicArrayReader<byte, byte>(Network.ReadUInt8, Network.ReadUInt8)(stream);
					messageHandled = handler.TryHandleGetAisNameRsp(m);
				} break;

				case 6: { // Response GetAisSourceRsp
					var m = new GetAisSourceRsp();
					m.sequenceId = stream.ReadUInt16();
					m.status = stream.ReadEnum8<RelayAisControl.Result>();
					m.aisSource = stream.ReadSource();
					messageHandled = handler.TryHandleGetAisSourceRsp(m);
				} break;

				case 8: { // Response AisSourceActivateRsp
					var m = new AisSourceActivateRsp();
					m.sequenceId = stream.ReadUInt16();
					m.status = stream.ReadEnum8<RelayAisControl.Result>();
					messageHandled = handler.TryHandleAisSourceActivateRsp(m);
				} break;

				case 10: { // Response AisSourceDeactivateRsp
					var m = new AisSourceDeactivateRsp();
					m.sequenceId = stream.ReadUInt16();
					m.status = stream.ReadEnum8<RelayAisControl.Result>();
					messageHandled = handler.TryHandleAisSourceDeactivateRsp(m);
				} break;

				case 14: { // Response PhoneCallActionRsp
					var m = new PhoneCallActionRsp();
					m.sequenceId = stream.ReadUInt16();
					m.status = stream.ReadEnum8<RelayAisControl.PhoneCallActionResult>();
					messageHandled = handler.TryHandlePhoneCallActionRsp(m);
				} break;

				case 16: { // Response AisVolumeUpRsp
					var m = new AisVolumeUpRsp();
					m.sequenceId = stream.ReadUInt16();
					m.status = stream.ReadEnum8<RelayAisControl.Result>();
					messageHandled = handler.TryHandleAisVolumeUpRsp(m);
				} break;

				case 18: { // Response AisVolumeDownRsp
					var m = new AisVolumeDownRsp();
					m.sequenceId = stream.ReadUInt16();
					m.status = stream.ReadEnum8<RelayAisControl.Result>();
					messageHandled = handler.TryHandleAisVolumeDownRsp(m);
				} break;

				case 20: { // Response IsStreamingEnabledRsp
					var m = new IsStreamingEnabledRsp();
					m.sequenceId = stream.ReadUInt16();
					m.status = stream.ReadEnum8<RelayAisControl.Result>();
					m.enabled = stream.ReadBool();
					messageHandled = handler.TryHandleIsStreamingEnabledRsp(m);
				} break;

				// Spontaneous messages go through the same handler interface as responses; the
				// sequence id is still read first.
				case 100: { // Spontaneous AisChangeInd
					var m = new AisChangeInd();
					m.sequenceId = stream.ReadUInt16();
					m.aisSourceId = stream.ReadUInt8();
					m.changeReason = stream.ReadEnum8<RelayAisControl.ChangeReason>();
					messageHandled = handler.TryHandleAisChangeInd(m);
				} break;

				case 102: { // Spontaneous AisStateChangeInd
					var m = new AisStateChangeInd();
					m.sequenceId = stream.ReadUInt16();
					m.aisSourceId = stream.ReadUInt8();
					m.newSourceState = stream.ReadEnum8<RelayAisControl.SourceState>();
					m.newHfpState = stream.ReadEnum8<RelayAisControl.HfpState>();
					messageHandled = handler.TryHandleAisStateChangeInd(m);
				} break;

				// The reads match AisStateChangeInd byte for byte; only the id and the handler
				// method differ.
				case 104: { // Spontaneous BTMaxDeviceInd
					var m = new BTMaxDeviceInd();
					m.sequenceId = stream.ReadUInt16();
					m.aisSourceId = stream.ReadUInt8();
					m.newSourceState = stream.ReadEnum8<RelayAisControl.SourceState>();
					m.newHfpState = stream.ReadEnum8<RelayAisControl.HfpState>();
					messageHandled = handler.TryHandleBTMaxDeviceInd(m);
				} break;

				case 106: { // Spontaneous StreamingEnabledInd
					var m = new StreamingEnabledInd();
					m.sequenceId = stream.ReadUInt16();
					m.enabled = stream.ReadBool();
					messageHandled = handler.TryHandleStreamingEnabledInd(m);
				} break;

				// For an unknown id, only the id byte has been consumed. The handler is not
				// called, and the method returns after logging, without reading the rest of the
				// payload.
				default: {
					var descriptor = new HeaderDescriptorBuilder();
					descriptor.Add("msgId", msgId);
					log.WarnFormat("ignoring RelayAisControl protocol message ({0}) because we don't know how to parse", descriptor.ToString());
					return;
				}
			}

			// A TryHandle method returning false means the message was parsed but not taken. It is
			// logged as spurious rather than treated as an error.
			if (!messageHandled) {
				var descriptor = new HeaderDescriptorBuilder();
				descriptor.Add("msgId", msgId);
				log.WarnFormat("ignoring RelayAisControl protocol spurious message ({0})", descriptor.ToString());
			}
		}

	}

}
