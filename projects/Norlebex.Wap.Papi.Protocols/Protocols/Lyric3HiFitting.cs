/*
 * Builds and parses the messages of a small request/response protocol carried over a link layer.
 * There are four request kinds with odd message ids (1, 3, 5, 7), each paired with a response
 * whose id is one higher (2, 4, 6, 8). Each send method opens a write on the client's link layer
 * with a fixed payload length, writes the one-byte message id, a 16-bit sequence id and the body,
 * finalizes the message, and ends the write in a finally block. HandleMessage reads the id byte,
 * parses the matching body into a message object and offers it to the handler. Writers and readers
 * share one field order for the two setup structs.
 */
using System;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols {
	public static class Lyric3HiFitting {
		#region Datatypes

		/// <summary>
		/// Like every enum here, its members start at 1, so an underlying byte of 0 matches no
		/// named member.
		/// </summary>
		public enum AdaptiveCompression : byte {
			Off = 1,
			On = 2
		}

		public enum BeepLength : byte {
			Short = 1,
			Long = 2
		}

		public enum Compression : byte {
			Off = 1,
			Low = 2,
			Typical = 3,
			High = 4
		}

		/// <summary>
		/// Carried in every response message as the single byte after the sequence id.
		/// </summary>
		public enum ExecuteResult : byte {
			Ok = 1,
			UnsupportedRequest = 2,
			ParameterValueOutOfRange = 3,
			PowerFailure = 4
		}

		/// <summary>
		/// The underlying value is one more than the step in the name: Go0 is 1 and Go9 is 10.
		/// </summary>
		public enum GainOffset : byte {
			Go0 = 1,
			Go1 = 2,
			Go2 = 3,
			Go3 = 4,
			Go4 = 5,
			Go5 = 6,
			Go6 = 7,
			Go7 = 8,
			Go8 = 9,
			Go9 = 10
		}

		/// <summary>
		/// On the wire each of the ten fields takes one byte, two bools then eight enums, so the
		/// struct adds 10 to a payload's length.
		/// </summary>
		public struct HiAudioSetup {
			public bool ShipModeActive;
			public bool StandbyActive;
			public Volume Volume;
			public LowFrequencyCut LowFrequencyCut;
			public HighFrequencyBoost HighFrequencyBoost;
			public ReleaseTimeAdjustment ReleaseTimeAdjustment;
			public GainOffset GainOffset;
			public LogAmpInputFiltering LogAmpInputFiltering;
			public Compression Compression;
			public AdaptiveCompression AdaptiveCompression;
		}

		/// <summary>
		/// Adds 4 bytes to a payload, one per field. The code does not check that MinVolume is at
		/// or below MaxVolume.
		/// </summary>
		public struct HiUserSetup {
			public BeepLength BeepLength;
			public bool StandbyAvailableToUser;
			public Volume MinVolume;
			public Volume MaxVolume;
		}

		public enum HighFrequencyBoost : byte {
			Off = 1,
			Lowest = 2,
			Mid = 3,
			Highest = 4
		}

		public enum LogAmpInputFiltering : byte {
			Off = 1,
			HfFiltering = 2,
			LfFiltering = 3,
			LfAndHfFiltering = 4
		}

		public enum LowFrequencyCut : byte {
			Lfc200Hz = 1,
			Lfc285Hz = 2,
			Lfc400Hz = 3,
			Lfc560Hz = 4,
			Lfc800Hz = 5,
			Lfc1100Hz = 6,
			Lfc1500Hz = 7,
			Lfc2250Hz = 8
		}

		public enum PowerMode : byte {
			Off = 1,
			FullPower = 2,
			StandBy = 3
		}

		public enum ReleaseTimeAdjustment : byte {
			Off = 1,
			Fast = 2,
			Typical = 3,
			Slow = 4
		}

		/// <summary>
		/// Twelve steps, V0 through V11, with underlying values 1 through 12.
		/// </summary>
		public enum Volume : byte {
			V0 = 1,
			V1 = 2,
			V2 = 3,
			V3 = 4,
			V4 = 5,
			V5 = 6,
			V6 = 7,
			V7 = 8,
			V8 = 9,
			V9 = 10,
			V10 = 11,
			V11 = 12
		}

		public enum VolumeChange : byte {
			Increment = 1,
			Decrement = 2,
			Unchange = 3
		}
		#endregion



		#region Serialization / Deserialization
		/// <summary>
		/// The write order must match ReadHiAudioSetup field for field. Moving one line in either
		/// method shifts every later field and misreads the rest of the message.
		/// </summary>
		static void WriteHiAudioSetup(this IStreamWriter stream, HiAudioSetup value) {
			BaseTypesSerialization.WriteBool(stream, value.ShipModeActive);
			BaseTypesSerialization.WriteBool(stream, value.StandbyActive);
			BaseTypesSerialization.WriteEnum8(stream, value.Volume);
			BaseTypesSerialization.WriteEnum8(stream, value.LowFrequencyCut);
			BaseTypesSerialization.WriteEnum8(stream, value.HighFrequencyBoost);
			BaseTypesSerialization.WriteEnum8(stream, value.ReleaseTimeAdjustment);
			BaseTypesSerialization.WriteEnum8(stream, value.GainOffset);
			BaseTypesSerialization.WriteEnum8(stream, value.LogAmpInputFiltering);
			BaseTypesSerialization.WriteEnum8(stream, value.Compression);
			BaseTypesSerialization.WriteEnum8(stream, value.AdaptiveCompression);
		}
		/// <summary>
		/// Reads the ten fields in the order WriteHiAudioSetup writes them and consumes 10 bytes of
		/// the stream.
		/// </summary>
		static HiAudioSetup ReadHiAudioSetup(this IStreamReader stream) {
			HiAudioSetup result = new HiAudioSetup();
			result.ShipModeActive = BaseTypesSerialization.ReadBool(stream);
			result.StandbyActive = BaseTypesSerialization.ReadBool(stream);
			result.Volume = BaseTypesSerialization.ReadEnum8<Volume>(stream);
			result.LowFrequencyCut = BaseTypesSerialization.ReadEnum8<LowFrequencyCut>(stream);
			result.HighFrequencyBoost = BaseTypesSerialization.ReadEnum8<HighFrequencyBoost>(stream);
			result.ReleaseTimeAdjustment = BaseTypesSerialization.ReadEnum8<ReleaseTimeAdjustment>(stream);
			result.GainOffset = BaseTypesSerialization.ReadEnum8<GainOffset>(stream);
			result.LogAmpInputFiltering = BaseTypesSerialization.ReadEnum8<LogAmpInputFiltering>(stream);
			result.Compression = BaseTypesSerialization.ReadEnum8<Compression>(stream);
			result.AdaptiveCompression = BaseTypesSerialization.ReadEnum8<AdaptiveCompression>(stream);
			return result;
		}
		/// <summary>
		/// Its order must mirror ReadHiUserSetup, and both come after the audio setup in the
		/// manufacturer and audiologist messages.
		/// </summary>
		static void WriteHiUserSetup(this IStreamWriter stream, HiUserSetup value) {
			BaseTypesSerialization.WriteEnum8(stream, value.BeepLength);
			BaseTypesSerialization.WriteBool(stream, value.StandbyAvailableToUser);
			BaseTypesSerialization.WriteEnum8(stream, value.MinVolume);
			BaseTypesSerialization.WriteEnum8(stream, value.MaxVolume);
		}
		static HiUserSetup ReadHiUserSetup(this IStreamReader stream) {
			HiUserSetup result = new HiUserSetup();
			result.BeepLength = BaseTypesSerialization.ReadEnum8<BeepLength>(stream);
			result.StandbyAvailableToUser = BaseTypesSerialization.ReadBool(stream);
			result.MinVolume = BaseTypesSerialization.ReadEnum8<Volume>(stream);
			result.MaxVolume = BaseTypesSerialization.ReadEnum8<Volume>(stream);
			return result;
		}
		#endregion

		#region Send Messages
		/// <summary>
		/// The private senders hold the framing: the id byte, then the sequence id, then the body,
		/// with the same try/finally shape in each.
		/// </summary>
		static void _SendReadoutMessageReq(ILinkLayerClient ctrl, UInt16 sequenceId) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// The length passed to WriteBegin is the payload size in bytes: 3 = 1 id byte + 2
			// sequence-id bytes. It must change whenever a field is added or removed.
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
			try {
				Network.WriteUInt8(stream, 1);
				Network.WriteUInt16(stream, sequenceId);

				// FinalizeMessage runs only if every write succeeded. WriteEnd in the finally
				// block runs either way, so each WriteBegin is paired with a WriteEnd even when a
				// write throws.
				stream.FinalizeMessage();
			} finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}
		static void _SendUserMessageReq(ILinkLayerClient ctrl, UInt16 sequenceId, PowerMode powerMode, VolumeChange volumeChange) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// 5 = 1 id + 2 sequence id + 1 power mode + 1 volume change.
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
			try {
				Network.WriteUInt8(stream, 3);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, powerMode);
				BaseTypesSerialization.WriteEnum8(stream, volumeChange);
				stream.FinalizeMessage();
			} finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}
		static void _SendManufacturerMessageReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiAudioSetup hiAudioSetup, HiUserSetup hiUserSetup) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// 17 = 1 id + 2 sequence id + 10 audio setup + 4 user setup.
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 17);
			try {
				Network.WriteUInt8(stream, 5);
				Network.WriteUInt16(stream, sequenceId);
				WriteHiAudioSetup(stream, hiAudioSetup);
				WriteHiUserSetup(stream, hiUserSetup);
				stream.FinalizeMessage();
			} finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}
		/// <summary>
		/// Differs from the manufacturer request only in the 32-bit serial number placed between
		/// the sequence id and the setups.
		/// </summary>
		static void _SendAudiologistMessageReq(ILinkLayerClient ctrl, UInt16 sequenceId, UInt32 serialNumber, HiAudioSetup hiAudioSetup, HiUserSetup hiUserSetup) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// 21 = 1 id + 2 sequence id + 4 serial number + 10 audio setup + 4 user setup.
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 21);
			try {
				Network.WriteUInt8(stream, 7);
				Network.WriteUInt16(stream, sequenceId);
				Network.WriteUInt32(stream, serialNumber);
				WriteHiAudioSetup(stream, hiAudioSetup);
				WriteHiUserSetup(stream, hiUserSetup);
				stream.FinalizeMessage();
			} finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}
		static void _SendReadoutMessageRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// All four responses share this 4-byte layout: 1 id + 2 sequence id + 1 result. Only
			// the id byte (2, 4, 6 or 8) tells them apart.
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
			try {
				Network.WriteUInt8(stream, 2);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, executeResult);
				stream.FinalizeMessage();
			} finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}
		static void _SendUserMessageRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
			try {
				Network.WriteUInt8(stream, 4);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, executeResult);
				stream.FinalizeMessage();
			} finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}
		static void _SendManufacturerMessageRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
			try {
				Network.WriteUInt8(stream, 6);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, executeResult);
				stream.FinalizeMessage();
			} finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}
		static void _SendAudiologistMessageRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
			try {
				Network.WriteUInt8(stream, 8);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, executeResult);
				stream.FinalizeMessage();
			} finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		// Public wrappers to throw exceptions.
		public static void SendReadoutMessageReq(ILinkLayerClient ctrl, UInt16 sequenceId) {
			// Rejects a null client before the private sender runs, so no write on the link layer
			// is begun for a null client.
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendReadoutMessageReq(ctrl, sequenceId);
		}
		public static void SendUserMessageReq(ILinkLayerClient ctrl, UInt16 sequenceId, PowerMode powerMode, VolumeChange volumeChange) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendUserMessageReq(ctrl, sequenceId, powerMode, volumeChange);
		}
		public static void SendManufacturerMessageReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiAudioSetup hiAudioSetup, HiUserSetup hiUserSetup) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendManufacturerMessageReq(ctrl, sequenceId, hiAudioSetup, hiUserSetup);
		}
		public static void SendAudiologistMessageReq(ILinkLayerClient ctrl, UInt16 sequenceId, UInt32 serialNumber, HiAudioSetup hiAudioSetup, HiUserSetup hiUserSetup) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendAudiologistMessageReq(ctrl, sequenceId, serialNumber, hiAudioSetup, hiUserSetup);
		}
		public static void SendReadoutMessageRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendReadoutMessageRsp(ctrl, sequenceId, executeResult);
		}
		public static void SendUserMessageRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendUserMessageRsp(ctrl, sequenceId, executeResult);
		}
		public static void SendManufacturerMessageRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendManufacturerMessageRsp(ctrl, sequenceId, executeResult);
		}
		public static void SendAudiologistMessageRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendAudiologistMessageRsp(ctrl, sequenceId, executeResult);
		}
		#endregion

		#region Receive Messages
		/// <summary>
		/// One class per message id. HandleMessage fills the fields in wire order and hands the
		/// object to the matching handler method.
		/// </summary>
		public class ReadoutMessageReq {
			public UInt16 sequenceId;
		}
		public class UserMessageReq {
			public UInt16 sequenceId;
			public PowerMode powerMode;
			public VolumeChange volumeChange;
		}
		public class ManufacturerMessageReq {
			public UInt16 sequenceId;
			public HiAudioSetup hiAudioSetup;
			public HiUserSetup hiUserSetup;
		}
		/// <summary>
		/// Field order matches the wire order of the audiologist request, with serialNumber second.
		/// </summary>
		public class AudiologistMessageReq {
			public UInt16 sequenceId;
			public UInt32 serialNumber;
			public HiAudioSetup hiAudioSetup;
			public HiUserSetup hiUserSetup;
		}
		public class ReadoutMessageRsp {
			public UInt16 sequenceId;
			public ExecuteResult executeResult;
		}
		public class UserMessageRsp {
			public UInt16 sequenceId;
			public ExecuteResult executeResult;
		}
		public class ManufacturerMessageRsp {
			public UInt16 sequenceId;
			public ExecuteResult executeResult;
		}
		public class AudiologistMessageRsp {
			public UInt16 sequenceId;
			public ExecuteResult executeResult;
		}
		/// <summary>
		/// Expects the stream to be positioned on the message id byte. It reads exactly one message
		/// body and then returns, whether or not a handler accepted it.
		/// </summary>
		public static void HandleMessage(ILyric3HiFittingMessageHandler handler, IStreamReader stream, ILog log) {
			Guard.ArgumentNotNull(handler, "handler");
			Guard.ArgumentNotNull(stream, "stream");
			Guard.ArgumentNotNull(log, "log");
			// The first byte selects the branch below. For example, a stream beginning 0x03 is
			// parsed as a user request: a sequence id, then a power-mode byte and a volume-change
			// byte.
			byte msgId = Network.ReadUInt8(stream);

			bool handlerFound;

			// Each branch tests a distinct id, so the order of the checks does not change which
			// branch runs.
			if (msgId == 1) {
				ReadoutMessageReq msg = new ReadoutMessageReq();
				msg.sequenceId = Network.ReadUInt16(stream);
				// A false return means the handler did not take this message and leads to the
				// warning after the chain.
				handlerFound = handler.TryHandleReadoutMessageReq(msg);
			} else if (msgId == 3) {
				UserMessageReq msg = new UserMessageReq();
				msg.sequenceId = Network.ReadUInt16(stream);
				// Read in the same order _SendUserMessageReq writes them. The enum bytes are
				// passed through as read, without a range check here.
				msg.powerMode = BaseTypesSerialization.ReadEnum8<PowerMode>(stream);
				msg.volumeChange = BaseTypesSerialization.ReadEnum8<VolumeChange>(stream);
				handlerFound = handler.TryHandleUserMessageReq(msg);
			} else if (msgId == 5) {
				ManufacturerMessageReq msg = new ManufacturerMessageReq();
				msg.sequenceId = Network.ReadUInt16(stream);
				// The audio setup must be read before the user setup, matching the send side.
				msg.hiAudioSetup = ReadHiAudioSetup(stream);
				msg.hiUserSetup = ReadHiUserSetup(stream);
				handlerFound = handler.TryHandleManufacturerMessageReq(msg);
			} else if (msgId == 7) {
				AudiologistMessageReq msg = new AudiologistMessageReq();
				msg.sequenceId = Network.ReadUInt16(stream);
				// The serial number sits between the sequence id and the setups. Reading it later
				// would misparse the whole body.
				msg.serialNumber = Network.ReadUInt32(stream);
				msg.hiAudioSetup = ReadHiAudioSetup(stream);
				msg.hiUserSetup = ReadHiUserSetup(stream);
				handlerFound = handler.TryHandleAudiologistMessageReq(msg);
			} else if (msgId == 2) {
				ReadoutMessageRsp msg = new ReadoutMessageRsp();
				msg.sequenceId = Network.ReadUInt16(stream);
				// The four response branches parse identical bodies and differ only in the class
				// built and the handler method called.
				msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
				handlerFound = handler.TryHandleReadoutMessageRsp(msg);
			} else if (msgId == 4) {
				UserMessageRsp msg = new UserMessageRsp();
				msg.sequenceId = Network.ReadUInt16(stream);
				msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
				handlerFound = handler.TryHandleUserMessageRsp(msg);
			} else if (msgId == 6) {
				ManufacturerMessageRsp msg = new ManufacturerMessageRsp();
				msg.sequenceId = Network.ReadUInt16(stream);
				msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
				handlerFound = handler.TryHandleManufacturerMessageRsp(msg);
			} else if (msgId == 8) {
				AudiologistMessageRsp msg = new AudiologistMessageRsp();
				msg.sequenceId = Network.ReadUInt16(stream);
				msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
				handlerFound = handler.TryHandleAudiologistMessageRsp(msg);
			} else {
				// For an unknown id only the id byte has been consumed, and the rest of the body
				// is left unread in the stream.
				log.WarnFormat("ignoring Lyric3HiFitting protocol message ({0}) because we don't know how to parse", new HeaderDescriptorBuilder {
					{"msgId", msgId},
				}.ToString());
				// This early return keeps an unparsed message from also producing the
				// handler-not-found warning below.
				return;
			}

			// Reached only for known ids. A message that parsed but that no handler took is logged
			// and otherwise dropped.
			if(!handlerFound) {
				log.WarnFormat("ignoring Lyric3HiFitting protocol spurious message ({0})", new HeaderDescriptorBuilder {
					{"msgId", msgId},
				}.ToString());
			}
		}
		#endregion
	}
}
