/*
 * Encodes and decodes the messages of a request/response protocol carried over an
 * ILinkLayerClient, and holds the message and setting types it uses. Every message starts with a
 * one-byte id and a two-byte sequence id, followed by its own fields. Each response id is its
 * request id plus one, and KeysActionInd stands alone at 0x17. The private _Send* methods size a
 * message, open it with WriteBegin, write the fields, finalize it and call WriteEnd in a finally
 * block. The public Send* methods check ctrl and delegate; the two fitting-blob responses first
 * split their payload into fragments that fit ctrl.MaxMsgSize. HandleMessage reverses the encoding
 * and passes each decoded message to an IRelayStreamerMessageHandler.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;

namespace Norlebex.Wap.Papi.Protocols
{
	/// <summary>
	/// Has no fields of its own: each call works only on its arguments and on the link layer
	/// reached through ctrl.
	/// </summary>
	public static class RelayStreamer
	{
		public enum CallerIdentEnum : byte
		{
			Disabled = 0x00,
			Enabled = 0x01
		}

		/// <summary>
		/// Byte-backed like the other setting enums here; the numbers skip 0x06, 0x09, 0x0a, 0x0c
		/// and 0x0d, which have no member.
		/// </summary>
		public enum VoiceLangEnum : byte
		{
			AmericanEnglish = 0x01,
			French = 0x02,
			Italian = 0x03,
			German = 0x04,
			SpanishEuropean = 0x05,
			BrazilianPortuguese = 0x07,
			MandarinChinese = 0x08,
			Polish = 0x0b,
			Dutch = 0x0e,
			Japanese = 0x0f
		}

		public enum VoiceAlertModeEnum : byte
		{
			None = 0x00,
			WarningsOnly = 0x01,
			Standard = 0x02,
			Detailed = 0x03
		}

		public enum BeepOrVoiceEnum : byte
		{
			Voice = 0x00,
			Beep = 0x01
		}

		/// <summary>
		/// Shares the values 0x11, 0x12 and 0x16 with FunctionButtonLongEnum; only this enum has
		/// 0x10.
		/// </summary>
		public enum MainButtonLongEnum : byte
		{
			None = 0x00,
			Dect = 0x10,
			VoiceDial = 0x11,
			LastNoDial = 0x12,
			PredefinedDialNumber = 0x16
		}

		public enum FunctionButtonLongEnum : byte
		{
			None = 0x00,
			VoiceDial = 0x11,
			LastNoDial = 0x12,
			PredefinedDialNumber = 0x16
		}

		/// <summary>
		/// Same members and numbers as FunctionButtonLongDuringPhoneCallEnum.
		/// </summary>
		public enum MainButtonLongDuringPhoneCallEnum : byte
		{
			None = 0x00,
			TransferCall = 0x14,
			HoldCall = 0x15
		}

		public enum FunctionButtonLongDuringPhoneCallEnum : byte
		{
			None = 0x00,
			TransferCall = 0x14,
			HoldCall = 0x15
		}

		/// <summary>
		/// Selects the byte-array setting named in ConfigGetStringReq and ConfigSetStringReq; it is
		/// written and read as one byte.
		/// </summary>
		public enum ConfigStringElement : byte
		{
			PredefinedDialNumber = 0x00
		}

		/// <summary>
		/// Names the setting that ConfigGetReq and ConfigSetReq address. WriteEnum8 sends the
		/// member's number as a single byte, so renumbering a member changes its wire code. The
		/// setting's value travels separately as an Int32, not as one of the enums above.
		/// </summary>
		public enum ConfigElement : byte
		{
			BeepOrVoice = 0x00,
			VoiceAlertMode = 0x01,
			VoiceLang = 0x02,
			CallerIdent = 0x07,
			MainButtonLong = 0x0a,
			MainButtonLongDuringPhoneCall = 0x0b,
			FunctionButtonLong = 0x0c,
			FunctionButtonLongDuringPhoneCall = 0x0d
		}

		/// <summary>
		/// Carried by KeysActionInd (id 0x17), the one message here with no matching request or
		/// response.
		/// </summary>
		public enum KeyAction : byte
		{
			VolumeUp = 0x00,
			VolumeDown = 0x01,
			KeysLocked = 0x02,
			KeysUnlocked = 0x03
		}

		/// <summary>
		/// Status byte that follows the sequence id in every response except GetApiVersionRsp.
		/// </summary>
		public enum Result : byte
		{
			Ok = 0x00,
			Failed = 0x01
		}

		/// <summary>
		/// Message classes are plain field holders. HandleMessage fills them in the order the
		/// fields appear on the wire, while the Send* methods take the same fields as separate
		/// arguments instead of these objects.
		/// </summary>
		public class IsNeckloopPluggedReq
		{
			public UInt16 sequenceId;
		}

		public class IsNeckloopPluggedRsp
		{
			public UInt16 sequenceId;
			public Result status;
			public Boolean plugged;
		}

		public class IsRcFunctionEnabledReq
		{
			public UInt16 sequenceId;
		}

		public class IsRcFunctionEnabledRsp
		{
			public UInt16 sequenceId;
			public Result status;
			public Boolean enabled;
		}

		public class GetFittingBlobInfoReq
		{
			public UInt16 sequenceId;
		}

		/// <summary>
		/// Exposes its fragment to IListMessage&lt;Byte&gt; users through explicit members only:
		/// TotalLength is info.Length, FragmentStart is info.Iterator and FragmentData is
		/// info.Elements. info must be set before these are read, or they throw
		/// NullReferenceException.
		/// </summary>
		public class GetFittingBlobInfoRsp : IListMessage<Byte>
		{
			public UInt16 sequenceId;
			public Result status;
			public Guid info;

			/// <summary>
			/// The Byte fields of Guid widen to UInt32 without loss.
			/// </summary>
			UInt32 IListMessage<Byte>.TotalLength {
				get { return info.Length; }
			}

			UInt32 IListMessage<Byte>.FragmentStart {
				get { return info.Iterator; }
			}

			/// <summary>
			/// Setting FragmentData swaps the Elements array but leaves Length, Iterator and
			/// IteratorLength unchanged.
			/// </summary>
			Byte[] IListMessage<Byte>.FragmentData {
				get { return info.Elements; }
				set { info.Elements = value; }
			}
		}

		public class GetFittingBlobReq
		{
			public UInt16 sequenceId;
		}

		/// <summary>
		/// Same mapping as GetFittingBlobInfoRsp, over a Blob whose fields are UInt16 rather than
		/// Byte.
		/// </summary>
		public class GetFittingBlobRsp : IListMessage<Byte>
		{
			public UInt16 sequenceId;
			public Result status;
			public Blob blob;

			UInt32 IListMessage<Byte>.TotalLength {
				get { return blob.Length; }
			}

			UInt32 IListMessage<Byte>.FragmentStart {
				get { return blob.Iterator; }
			}

			Byte[] IListMessage<Byte>.FragmentData {
				get { return blob.Elements; }
				set { blob.Elements = value; }
			}
		}

		public class StartPairingModeReq
		{
			public UInt16 sequenceId;
		}

		public class StartPairingModeRsp
		{
			public UInt16 sequenceId;
			public Result status;
		}

		public class IsInPairingModeReq
		{
			public UInt16 sequenceId;
		}

		public class IsInPairingModeRsp
		{
			public UInt16 sequenceId;
			public Result status;
			public Boolean pairingActive;
		}

		public class ConfigGetReq
		{
			public UInt16 sequenceId;
			public ConfigElement element;
		}

		/// <summary>
		/// configValue carries every numeric setting as a signed 32-bit value, read with
		/// Network.ReadInt32.
		/// </summary>
		public class ConfigGetRsp
		{
			public UInt16 sequenceId;
			public Result status;
			public Int32 configValue;
		}

		/// <summary>
		/// Encoded as id 0x0f, sequence id, one element byte and four value bytes: 8 bytes in all.
		/// </summary>
		public class ConfigSetReq
		{
			public UInt16 sequenceId;
			public ConfigElement element;
			public Int32 configValue;
		}

		public class ConfigSetRsp
		{
			public UInt16 sequenceId;
			public Result status;
		}

		public class ConfigSaveReq
		{
			public UInt16 sequenceId;
		}

		public class ConfigSaveRsp
		{
			public UInt16 sequenceId;
			public Result status;
		}

		public class KeysLockReq
		{
			public UInt16 sequenceId;
		}

		public class KeysLockRsp
		{
			public UInt16 sequenceId;
			public Result status;
		}

		public class KeysUnlockReq
		{
			public UInt16 sequenceId;
		}

		public class KeysUnlockRsp
		{
			public UInt16 sequenceId;
			public Result status;
		}

		public class GetApiVersionReq
		{
			public UInt16 sequenceId;
		}

		/// <summary>
		/// The only response with no status field: three version bytes follow the sequence id.
		/// </summary>
		public class GetApiVersionRsp
		{
			public UInt16 sequenceId;
			public Byte major;
			public Byte minor;
			public Byte patch;
		}

		/// <summary>
		/// saveConfig goes on the wire as one byte through WriteBool.
		/// </summary>
		public class RebootDeviceReq
		{
			public UInt16 sequenceId;
			public Boolean saveConfig;
		}

		public class RebootDeviceRsp
		{
			public UInt16 sequenceId;
			public Result status;
		}

		public class ConfigGetStringReq
		{
			public UInt16 sequenceId;
			public ConfigStringElement element;
		}

		/// <summary>
		/// configValue is sent as a one-byte count followed by the bytes, as the writer's length
		/// term 1 + configValue.Length shows.
		/// </summary>
		public class ConfigGetStringRsp
		{
			public UInt16 sequenceId;
			public Result status;
			public Byte[] configValue;
		}

		public class ConfigSetStringReq
		{
			public UInt16 sequenceId;
			public ConfigStringElement element;
			public Byte[] configValue;
		}

		public class ConfigSetStringRsp
		{
			public UInt16 sequenceId;
			public Result status;
		}

		public class IsConfigChangeableReq
		{
			public UInt16 sequenceId;
		}

		public class IsConfigChangeableRsp
		{
			public UInt16 sequenceId;
			public Result status;
			public Boolean isChangeable;
		}

		public class IsKeysLockedReq
		{
			public UInt16 sequenceId;
		}

		public class IsKeysLockedRsp
		{
			public UInt16 sequenceId;
			public Result status;
			public Boolean locked;
		}

		public class KeysActionInd
		{
			public UInt16 sequenceId;
			public KeyAction keyAction;
		}

		/// <summary>
		/// Holds either a whole payload for sending or one received fragment of it. Length is the
		/// size of the whole payload, Iterator the offset of the current fragment, IteratorLength
		/// its size, and Elements the bytes. All three counters are UInt16, which caps a payload at
		/// 65535 bytes.
		/// </summary>
		public class Blob
		{
			public UInt16 Length { get; set; }
			public UInt16 Iterator { get; set; }
			public UInt16 IteratorLength { get; set; }
			public Byte[] Elements { get; set; }

			/// <summary>
			/// Wraps a whole payload for sending and keeps elements by reference. Arrays over 65535
			/// bytes are refused so the UInt16 cast of Length cannot wrap: a 70000-byte array
			/// throws ArgumentException, while a 0-byte one is allowed and gives Length 0.
			/// </summary>
			public Blob(Byte[] elements)
			{
				Guard.ArgumentNotNull(elements, "elements");
				if (elements.Length > UInt16.MaxValue)
				{
					throw new ArgumentException(Format.Invariant("cannot handle array lengths larger than {0} (received: {1})", UInt16.MaxValue, elements.Length));
				}
				// Zero until SendGetFittingBlobRsp steps them through the fragments.
				Iterator = 0;
				IteratorLength = 0;
				Elements = elements;
				Length = (UInt16) elements.Length;
			}

			/// <summary>
			/// Used when decoding. Elements is a fresh buffer of iteratorLength bytes that holds
			/// just the received fragment at indexes 0 onward, while iterator records where that
			/// fragment sits in the whole payload of length bytes.
			/// </summary>
			public Blob(UInt16 length, UInt16 iterator, UInt16 iteratorLength)
			{
				Iterator = iterator;
				IteratorLength = iteratorLength;
				Elements = new Byte[iteratorLength];
				Length = length;
			}
		}

		/// <summary>
		/// Same layout as Blob but with Byte fields, so a payload is capped at 255 bytes. Inside
		/// RelayStreamer the name Guid means this nested class, not System.Guid, even though System
		/// is imported.
		/// </summary>
		public class Guid
		{
			public Byte Length { get; set; }
			public Byte Iterator { get; set; }
			public Byte IteratorLength { get; set; }
			public Byte[] Elements { get; set; }

			/// <summary>
			/// Refuses arrays over 255 bytes so the Byte cast of Length cannot wrap; for example,
			/// 256 bytes throws ArgumentException.
			/// </summary>
			public Guid(Byte[] elements)
			{
				Guard.ArgumentNotNull(elements, "elements");
				if (elements.Length > Byte.MaxValue)
				{
					throw new ArgumentException(Format.Invariant("cannot handle array lengths larger than {0} (received: {1})", Byte.MaxValue, elements.Length));
				}
				Iterator = 0;
				IteratorLength = 0;
				Elements = elements;
				Length = (Byte) elements.Length;
			}

			/// <summary>
			/// Decoding counterpart of the Blob constructor: Elements holds only the fragment,
			/// starting at index 0.
			/// </summary>
			public Guid(Byte length, Byte iterator, Byte iteratorLength)
			{
				Iterator = iterator;
				IteratorLength = iteratorLength;
				Elements = new Byte[iteratorLength];
				Length = length;
			}
		}

		/// <summary>
		/// Every writer follows this pattern. WriteBegin gets the exact byte count, here 3 for the
		/// id and the two-byte sequence id, and the fields follow in wire order. FinalizeMessage
		/// closes the message, and WriteEnd runs in finally so the link layer's write is ended even
		/// if a write throws. Adding a field means changing the length to match.
		/// </summary>
		static void _SendIsNeckloopPluggedReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				// Message id 0x01; HandleMessage switches on this byte.
				Network.WriteUInt8(stream, 0x01);
				Network.WriteUInt16(stream, sequenceId);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendIsRcFunctionEnabledReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x03);
				Network.WriteUInt16(stream, sequenceId);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendGetFittingBlobInfoReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x05);
				Network.WriteUInt16(stream, sequenceId);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendGetFittingBlobReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x07);
				Network.WriteUInt16(stream, sequenceId);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendStartPairingModeReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x09);
				Network.WriteUInt16(stream, sequenceId);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendIsInPairingModeReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x0b);
				Network.WriteUInt16(stream, sequenceId);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Length 3 + 1: header plus the one-byte ConfigElement.
		/// </summary>
		static void _SendConfigGetReq(ILinkLayerClient ctrl, UInt16 sequenceId, ConfigElement element)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x0d);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, element);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Length 3 + 1 + 4 = 8: header, element byte, then the Int32 value.
		/// </summary>
		static void _SendConfigSetReq(ILinkLayerClient ctrl, UInt16 sequenceId, ConfigElement element, Int32 configValue)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1 + 4;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x0f);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, element);
				Network.WriteInt32(stream, configValue);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendConfigSaveReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x11);
				Network.WriteUInt16(stream, sequenceId);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendKeysLockReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x13);
				Network.WriteUInt16(stream, sequenceId);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendKeysUnlockReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x15);
				Network.WriteUInt16(stream, sequenceId);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendGetApiVersionReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x19);
				Network.WriteUInt16(stream, sequenceId);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Length 3 + 1: header plus the saveConfig byte.
		/// </summary>
		static void _SendRebootDeviceReq(ILinkLayerClient ctrl, UInt16 sequenceId, Boolean saveConfig)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x1b);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteBool(stream, saveConfig);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendConfigGetStringReq(ILinkLayerClient ctrl, UInt16 sequenceId, ConfigStringElement element)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x1d);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, element);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// configValue must not be null: its Length is read to size the message before WriteBegin,
		/// so a null throws NullReferenceException before anything is written. A 5-byte value gives
		/// 3 + 1 + (1 + 5) = 10 bytes: header, element, count byte and data.
		/// </summary>
		static void _SendConfigSetStringReq(ILinkLayerClient ctrl, UInt16 sequenceId, ConfigStringElement element, Byte[] configValue)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			var length = (UInt32) (3 + 1 + (1 + configValue.Length));
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x1f);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, element);
				// Writes the array through a writer built from two WriteUInt8 delegates; the
				// length above counts one prefix byte plus one byte per element.
				BaseTypesSerialization.CreateDynamicArrayWriter<Byte, Byte>(Network.WriteUInt8, Network.WriteUInt8) (stream, configValue);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendIsConfigChangeableReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x21);
				Network.WriteUInt16(stream, sequenceId);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendIsKeysLockedReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x23);
				Network.WriteUInt16(stream, sequenceId);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Responses add the status byte after the header; this one also adds a bool, for 3 + 1 + 1
		/// = 5 bytes.
		/// </summary>
		static void _SendIsNeckloopPluggedRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Boolean plugged)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1 + 1;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x02);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, status);
				BaseTypesSerialization.WriteBool(stream, plugged);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendIsRcFunctionEnabledRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Boolean enabled)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1 + 1;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x04);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, status);
				BaseTypesSerialization.WriteBool(stream, enabled);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Writes one fragment of info: header, status, the three Byte fields Length, Iterator and
		/// IteratorLength, then IteratorLength data bytes taken from Elements starting at Iterator.
		/// With IteratorLength 4 the message is 3 + 1 + 3 + 4 = 11 bytes. Iterator + IteratorLength
		/// must not exceed Elements.Length, or the indexing throws IndexOutOfRangeException after
		/// the message has begun.
		/// </summary>
		static void _SendGetFittingBlobInfoRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Guid info)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			var length = (UInt32) (3 + 1 + 3 + info.IteratorLength);
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x06);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, status);
				// Checked inside try, after WriteBegin, so a null Elements still reaches WriteEnd
				// in finally.
				Guard.ArgumentNotNull(info.Elements, "info.Elements");
				Network.WriteUInt8(stream, info.Length);
				Network.WriteUInt8(stream, info.Iterator);
				Network.WriteUInt8(stream, info.IteratorLength);
				// Sends the slice at offset Iterator, whereas HandleMessage stores a received
				// slice from index 0 of a fresh array.
				for (Int32 i = 0; i < info.IteratorLength; i++)
				{
					Network.WriteUInt8(stream, info.Elements[info.Iterator + i]);
				}
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Blob counterpart of the writer above: the three fields are UInt16, so the fixed part is
		/// 3 + 1 + 6 = 10 bytes before the IteratorLength data bytes.
		/// </summary>
		static void _SendGetFittingBlobRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Blob blob)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			var length = (UInt32) (3 + 1 + 6 + blob.IteratorLength);
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x08);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, status);
				Guard.ArgumentNotNull(blob.Elements, "blob.Elements");
				Network.WriteUInt16(stream, blob.Length);
				Network.WriteUInt16(stream, blob.Iterator);
				Network.WriteUInt16(stream, blob.IteratorLength);
				for (Int32 i = 0; i < blob.IteratorLength; i++)
				{
					Network.WriteUInt8(stream, blob.Elements[blob.Iterator + i]);
				}
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendStartPairingModeRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x0a);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, status);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendIsInPairingModeRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Boolean pairingActive)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1 + 1;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x0c);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, status);
				BaseTypesSerialization.WriteBool(stream, pairingActive);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendConfigGetRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Int32 configValue)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1 + 4;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x0e);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, status);
				Network.WriteInt32(stream, configValue);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendConfigSetRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x10);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, status);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendConfigSaveRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x12);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, status);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendKeysLockRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x14);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, status);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendKeysUnlockRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x16);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, status);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Length 3 + 3: header and three version bytes, with no status.
		/// </summary>
		static void _SendGetApiVersionRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Byte major, Byte minor, Byte patch)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 3;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x1a);
				Network.WriteUInt16(stream, sequenceId);
				Network.WriteUInt8(stream, major);
				Network.WriteUInt8(stream, minor);
				Network.WriteUInt8(stream, patch);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendRebootDeviceRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x1c);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, status);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Same null rule and sizing as the ConfigSetStringReq writer, with the status byte in
		/// place of the element byte.
		/// </summary>
		static void _SendConfigGetStringRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Byte[] configValue)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			var length = (UInt32) (3 + 1 + (1 + configValue.Length));
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x1e);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, status);
				BaseTypesSerialization.CreateDynamicArrayWriter<Byte, Byte>(Network.WriteUInt8, Network.WriteUInt8) (stream, configValue);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendConfigSetStringRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x20);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, status);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendIsConfigChangeableRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Boolean isChangeable)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1 + 1;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x22);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, status);
				BaseTypesSerialization.WriteBool(stream, isChangeable);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		static void _SendIsKeysLockedRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Boolean locked)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1 + 1;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x24);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, status);
				BaseTypesSerialization.WriteBool(stream, locked);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Indication id 0x17: header plus one KeyAction byte.
		/// </summary>
		static void _SendKeysActionInd(ILinkLayerClient ctrl, UInt16 sequenceId, KeyAction keyAction)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			const UInt32 length = 3 + 1;
			IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, length);
			try
			{
				Network.WriteUInt8(stream, 0x17);
				Network.WriteUInt16(stream, sequenceId);
				BaseTypesSerialization.WriteEnum8(stream, keyAction);
				stream.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Public senders check ctrl, then delegate to the matching private writer, which writes
		/// exactly one message.
		/// </summary>
		public static void SendIsNeckloopPluggedReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendIsNeckloopPluggedReq(ctrl, sequenceId);
		}

		public static void SendIsRcFunctionEnabledReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendIsRcFunctionEnabledReq(ctrl, sequenceId);
		}

		public static void SendGetFittingBlobInfoReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendGetFittingBlobInfoReq(ctrl, sequenceId);
		}

		public static void SendGetFittingBlobReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendGetFittingBlobReq(ctrl, sequenceId);
		}

		public static void SendStartPairingModeReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendStartPairingModeReq(ctrl, sequenceId);
		}

		public static void SendIsInPairingModeReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendIsInPairingModeReq(ctrl, sequenceId);
		}

		public static void SendConfigGetReq(ILinkLayerClient ctrl, UInt16 sequenceId, ConfigElement element)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendConfigGetReq(ctrl, sequenceId, element);
		}

		public static void SendConfigSetReq(ILinkLayerClient ctrl, UInt16 sequenceId, ConfigElement element, Int32 configValue)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendConfigSetReq(ctrl, sequenceId, element, configValue);
		}

		public static void SendConfigSaveReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendConfigSaveReq(ctrl, sequenceId);
		}

		public static void SendKeysLockReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendKeysLockReq(ctrl, sequenceId);
		}

		public static void SendKeysUnlockReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendKeysUnlockReq(ctrl, sequenceId);
		}

		public static void SendGetApiVersionReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendGetApiVersionReq(ctrl, sequenceId);
		}

		public static void SendRebootDeviceReq(ILinkLayerClient ctrl, UInt16 sequenceId, Boolean saveConfig)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendRebootDeviceReq(ctrl, sequenceId, saveConfig);
		}

		public static void SendConfigGetStringReq(ILinkLayerClient ctrl, UInt16 sequenceId, ConfigStringElement element)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendConfigGetStringReq(ctrl, sequenceId, element);
		}

		public static void SendConfigSetStringReq(ILinkLayerClient ctrl, UInt16 sequenceId, ConfigStringElement element, Byte[] configValue)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendConfigSetStringReq(ctrl, sequenceId, element, configValue);
		}

		public static void SendIsConfigChangeableReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendIsConfigChangeableReq(ctrl, sequenceId);
		}

		public static void SendIsKeysLockedReq(ILinkLayerClient ctrl, UInt16 sequenceId)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendIsKeysLockedReq(ctrl, sequenceId);
		}

		public static void SendIsNeckloopPluggedRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Boolean plugged)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendIsNeckloopPluggedRsp(ctrl, sequenceId, status, plugged);
		}

		public static void SendIsRcFunctionEnabledRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Boolean enabled)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendIsRcFunctionEnabledRsp(ctrl, sequenceId, status, enabled);
		}

		/// <summary>
		/// Splits info into as many messages as ctrl.MaxMsgSize requires and sends them in order,
		/// all with the same sequenceId and status. Each message carries 7 fixed bytes, so that
		/// much of MaxMsgSize is unavailable for data.
		/// </summary>
		public static void SendGetFittingBlobInfoRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Guid info)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// lm is the same object as info, since Guid is a class. The loop moves info's Iterator
			// and IteratorLength, and after return they describe the last fragment sent. info must
			// not be null, because lm.Length is read without a check.
			Guid lm = info;
			// Read once, so the split is fixed before the first fragment is written.
			UInt32 maxMessageSize = ctrl.MaxMsgSize;
			const UInt32 overhead = 3 + 1 + 3;
			// A MaxMsgSize of 7 or less leaves no room for data, so this throws ArgumentException
			// before anything is sent.
			if (maxMessageSize <= overhead)
			{
				throw new ArgumentException("Remote buffer too small for sending list message.");
			}
			// sizeof(Byte) is 1, so capacity is simply the data bytes per message.
			UInt32 capacity = (maxMessageSize - overhead) / (UInt32) sizeof(Byte);
			// With MaxMsgSize 20, capacity is 13. A Length of 30 gives wholeMsgs 2 and lastMsgLen
			// 4, so three messages; a Length of 26 gives 2 and 0, so two.
			var wholeMsgs = (Byte) (lm.Length / capacity);
			var lastMsgLen = (Byte) (lm.Length % capacity);
			// A trailing partial fragment is sent only when the length is not an exact multiple of
			// capacity, or as the one empty fragment of a Length of 0.
			var totalMsgs = (Byte) (wholeMsgs + (lastMsgLen > 0 || lm.Length == 0 ? 1 : 0));
			// Size of each full fragment: capacity, or the whole Length when it fits in one
			// message.
			var msgFragmentLen = (Byte) (capacity < lm.Length ? capacity : lm.Length);
			// Reset before the loop so the first fragment starts at offset 0, whatever the caller
			// left in these fields.
			lm.IteratorLength = 0;
			lm.Iterator = 0;
			// For Length 30 and capacity 13 the fragments are (Iterator 0, 13 bytes), (13, 13) and
			// (26, 4), so the last one ends exactly at Length.
			for (Byte i = 0; i < totalMsgs; i++)
			{
				// Advances past the previous fragment; on the first pass IteratorLength is 0, so
				// Iterator stays 0.
				lm.Iterator += lm.IteratorLength;
				// The first wholeMsgs passes send full fragments. The trailing pass, if any, sends
				// lastMsgLen bytes, which is 0 for an empty payload.
				lm.IteratorLength = (i < wholeMsgs) ? msgFragmentLen : lastMsgLen;
				// Passes info itself, which lm aliases, so the writer sees the fields just set.
				_SendGetFittingBlobInfoRsp(ctrl, sequenceId, status, info);
			}
		}

		/// <summary>
		/// Same fragmentation as SendGetFittingBlobInfoRsp, but with UInt16 counters and 10 fixed
		/// bytes per message, so MaxMsgSize must exceed 10.
		/// </summary>
		public static void SendGetFittingBlobRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Blob blob)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// lm and blob are one object, so the caller's blob ends with the Iterator and
			// IteratorLength of the last fragment.
			Blob lm = blob;
			UInt32 maxMessageSize = ctrl.MaxMsgSize;
			const UInt32 overhead = 3 + 1 + 6;
			if (maxMessageSize <= overhead)
			{
				throw new ArgumentException("Remote buffer too small for sending list message.");
			}
			UInt32 capacity = (maxMessageSize - overhead) / (UInt32) sizeof(Byte);
			// Example: MaxMsgSize 30 gives capacity 20, and a 45-byte blob gives wholeMsgs 2 and
			// lastMsgLen 5, sent as (0, 20), (20, 20) and (40, 5).
			var wholeMsgs = (UInt16) (lm.Length / capacity);
			var lastMsgLen = (UInt16) (lm.Length % capacity);
			// A Length of 0 still yields one message with an empty fragment.
			var totalMsgs = (UInt16) (wholeMsgs + (lastMsgLen > 0 || lm.Length == 0 ? 1 : 0));
			var msgFragmentLen = (UInt16) (capacity < lm.Length ? capacity : lm.Length);
			lm.IteratorLength = 0;
			lm.Iterator = 0;
			for (UInt16 i = 0; i < totalMsgs; i++)
			{
				lm.Iterator += lm.IteratorLength;
				lm.IteratorLength = (i < wholeMsgs) ? msgFragmentLen : lastMsgLen;
				_SendGetFittingBlobRsp(ctrl, sequenceId, status, blob);
			}
		}

		public static void SendStartPairingModeRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendStartPairingModeRsp(ctrl, sequenceId, status);
		}

		public static void SendIsInPairingModeRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Boolean pairingActive)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendIsInPairingModeRsp(ctrl, sequenceId, status, pairingActive);
		}

		public static void SendConfigGetRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Int32 configValue)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendConfigGetRsp(ctrl, sequenceId, status, configValue);
		}

		public static void SendConfigSetRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendConfigSetRsp(ctrl, sequenceId, status);
		}

		public static void SendConfigSaveRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendConfigSaveRsp(ctrl, sequenceId, status);
		}

		public static void SendKeysLockRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendKeysLockRsp(ctrl, sequenceId, status);
		}

		public static void SendKeysUnlockRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendKeysUnlockRsp(ctrl, sequenceId, status);
		}

		public static void SendGetApiVersionRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Byte major, Byte minor, Byte patch)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendGetApiVersionRsp(ctrl, sequenceId, major, minor, patch);
		}

		public static void SendRebootDeviceRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendRebootDeviceRsp(ctrl, sequenceId, status);
		}

		public static void SendConfigGetStringRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Byte[] configValue)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendConfigGetStringRsp(ctrl, sequenceId, status, configValue);
		}

		public static void SendConfigSetStringRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendConfigSetStringRsp(ctrl, sequenceId, status);
		}

		public static void SendIsConfigChangeableRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Boolean isChangeable)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendIsConfigChangeableRsp(ctrl, sequenceId, status, isChangeable);
		}

		public static void SendIsKeysLockedRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status, Boolean locked)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendIsKeysLockedRsp(ctrl, sequenceId, status, locked);
		}

		public static void SendKeysActionInd(ILinkLayerClient ctrl, UInt16 sequenceId, KeyAction keyAction)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendKeysActionInd(ctrl, sequenceId, keyAction);
		}

		/// <summary>
		/// Decodes one incoming message from stream and routes it to the handler. The id byte picks
		/// the message class, and its fields are read in the same order the matching writer writes
		/// them, so the two sides must change together. Unknown ids, and messages the handler
		/// returns false for, are logged as warnings and otherwise dropped.
		/// </summary>
		public static void HandleMessage(IRelayStreamerMessageHandler handler, IStreamReader stream, ILog log)
		{
			Guard.ArgumentNotNull(handler, "handler");
			Guard.ArgumentNotNull(stream, "stream");
			Guard.ArgumentNotNull(log, "log");
			// Read first; everything after it depends on its value.
			Byte messageId = Network.ReadUInt8(stream);
			// Set by every case that breaks out of the switch; the default case returns before it
			// is read.
			Boolean handled;
			switch (messageId)
			{
				case 0x01: {
					var x = new IsNeckloopPluggedReq();
					x.sequenceId = Network.ReadUInt16(stream);
					handled = handler.TryHandleIsNeckloopPluggedReq(x);
					break;
				}
				case 0x03: {
					var x = new IsRcFunctionEnabledReq();
					x.sequenceId = Network.ReadUInt16(stream);
					handled = handler.TryHandleIsRcFunctionEnabledReq(x);
					break;
				}
				case 0x05: {
					var x = new GetFittingBlobInfoReq();
					x.sequenceId = Network.ReadUInt16(stream);
					handled = handler.TryHandleGetFittingBlobInfoReq(x);
					break;
				}
				case 0x07: {
					var x = new GetFittingBlobReq();
					x.sequenceId = Network.ReadUInt16(stream);
					handled = handler.TryHandleGetFittingBlobReq(x);
					break;
				}
				case 0x09: {
					var x = new StartPairingModeReq();
					x.sequenceId = Network.ReadUInt16(stream);
					handled = handler.TryHandleStartPairingModeReq(x);
					break;
				}
				case 0x0b: {
					var x = new IsInPairingModeReq();
					x.sequenceId = Network.ReadUInt16(stream);
					handled = handler.TryHandleIsInPairingModeReq(x);
					break;
				}
				case 0x0d: {
					var x = new ConfigGetReq();
					x.sequenceId = Network.ReadUInt16(stream);
					// ReadEnum8 reads the single byte that WriteEnum8 wrote for the element.
					x.element = BaseTypesSerialization.ReadEnum8<ConfigElement>(stream);
					handled = handler.TryHandleConfigGetReq(x);
					break;
				}
				case 0x0f: {
					var x = new ConfigSetReq();
					x.sequenceId = Network.ReadUInt16(stream);
					x.element = BaseTypesSerialization.ReadEnum8<ConfigElement>(stream);
					// Four bytes read with ReadInt32, matching the writer's WriteInt32.
					x.configValue = Network.ReadInt32(stream);
					handled = handler.TryHandleConfigSetReq(x);
					break;
				}
				case 0x11: {
					var x = new ConfigSaveReq();
					x.sequenceId = Network.ReadUInt16(stream);
					handled = handler.TryHandleConfigSaveReq(x);
					break;
				}
				case 0x13: {
					var x = new KeysLockReq();
					x.sequenceId = Network.ReadUInt16(stream);
					handled = handler.TryHandleKeysLockReq(x);
					break;
				}
				case 0x15: {
					var x = new KeysUnlockReq();
					x.sequenceId = Network.ReadUInt16(stream);
					handled = handler.TryHandleKeysUnlockReq(x);
					break;
				}
				case 0x19: {
					var x = new GetApiVersionReq();
					x.sequenceId = Network.ReadUInt16(stream);
					handled = handler.TryHandleGetApiVersionReq(x);
					break;
				}
				case 0x1b: {
					var x = new RebootDeviceReq();
					x.sequenceId = Network.ReadUInt16(stream);
					x.saveConfig = BaseTypesSerialization.ReadBool(stream);
					handled = handler.TryHandleRebootDeviceReq(x);
					break;
				}
				case 0x1d: {
					var x = new ConfigGetStringReq();
					x.sequenceId = Network.ReadUInt16(stream);
					x.element = BaseTypesSerialization.ReadEnum8<ConfigStringElement>(stream);
					handled = handler.TryHandleConfigGetStringReq(x);
					break;
				}
				case 0x1f: {
					var x = new ConfigSetStringReq();
					x.sequenceId = Network.ReadUInt16(stream);
					x.element = BaseTypesSerialization.ReadEnum8<ConfigStringElement>(stream);
					// Reader built from two ReadUInt8 delegates, the counterpart of the dynamic
					// array writer used by the sender.
					x.configValue = BaseTypesSerialization.CreateDynamicArrayReader<Byte, Byte>(Network.ReadUInt8, Network.ReadUInt8) (stream);
					handled = handler.TryHandleConfigSetStringReq(x);
					break;
				}
				case 0x21: {
					var x = new IsConfigChangeableReq();
					x.sequenceId = Network.ReadUInt16(stream);
					handled = handler.TryHandleIsConfigChangeableReq(x);
					break;
				}
				case 0x23: {
					var x = new IsKeysLockedReq();
					x.sequenceId = Network.ReadUInt16(stream);
					handled = handler.TryHandleIsKeysLockedReq(x);
					break;
				}
				// Response cases start here; each reads the status byte before any other field,
				// except GetApiVersionRsp.
				case 0x02: {
					var x = new IsNeckloopPluggedRsp();
					x.sequenceId = Network.ReadUInt16(stream);
					x.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
					x.plugged = BaseTypesSerialization.ReadBool(stream);
					handled = handler.TryHandleIsNeckloopPluggedRsp(x);
					break;
				}
				case 0x04: {
					var x = new IsRcFunctionEnabledRsp();
					x.sequenceId = Network.ReadUInt16(stream);
					x.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
					x.enabled = BaseTypesSerialization.ReadBool(stream);
					handled = handler.TryHandleIsRcFunctionEnabledRsp(x);
					break;
				}
				// Reads one fragment: Length, Iterator and IteratorLength, then IteratorLength
				// data bytes into a buffer of that size. The handler is called once per fragment;
				// nothing here joins fragments into the whole payload.
				case 0x06: {
					var x = new GetFittingBlobInfoRsp();
					x.sequenceId = Network.ReadUInt16(stream);
					x.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
					Byte infolength = Network.ReadUInt8(stream);
					Byte infoiterator = Network.ReadUInt8(stream);
					Byte infoiteratorlength = Network.ReadUInt8(stream);
					x.info = new Guid(infolength, infoiterator, infoiteratorlength);
					for (Int32 i = 0; i < x.info.IteratorLength; i++)
					{
						// Stored from index 0, not at infoiterator; the offset is kept in
						// info.Iterator.
						x.info.Elements[i] = Network.ReadUInt8(stream);
					}
					handled = handler.TryHandleGetFittingBlobInfoRsp(x);
					break;
				}
				// Blob version of the fragment read: the three fields are UInt16, so up to 65535
				// data bytes can follow.
				case 0x08: {
					var x = new GetFittingBlobRsp();
					x.sequenceId = Network.ReadUInt16(stream);
					x.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
					UInt16 bloblength = Network.ReadUInt16(stream);
					UInt16 blobiterator = Network.ReadUInt16(stream);
					UInt16 blobiteratorlength = Network.ReadUInt16(stream);
					x.blob = new Blob(bloblength, blobiterator, blobiteratorlength);
					for (Int32 i = 0; i < x.blob.IteratorLength; i++)
					{
						x.blob.Elements[i] = Network.ReadUInt8(stream);
					}
					handled = handler.TryHandleGetFittingBlobRsp(x);
					break;
				}
				case 0x0a: {
					var x = new StartPairingModeRsp();
					x.sequenceId = Network.ReadUInt16(stream);
					x.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
					handled = handler.TryHandleStartPairingModeRsp(x);
					break;
				}
				case 0x0c: {
					var x = new IsInPairingModeRsp();
					x.sequenceId = Network.ReadUInt16(stream);
					x.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
					x.pairingActive = BaseTypesSerialization.ReadBool(stream);
					handled = handler.TryHandleIsInPairingModeRsp(x);
					break;
				}
				case 0x0e: {
					var x = new ConfigGetRsp();
					x.sequenceId = Network.ReadUInt16(stream);
					x.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
					x.configValue = Network.ReadInt32(stream);
					handled = handler.TryHandleConfigGetRsp(x);
					break;
				}
				case 0x10: {
					var x = new ConfigSetRsp();
					x.sequenceId = Network.ReadUInt16(stream);
					x.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
					handled = handler.TryHandleConfigSetRsp(x);
					break;
				}
				case 0x12: {
					var x = new ConfigSaveRsp();
					x.sequenceId = Network.ReadUInt16(stream);
					x.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
					handled = handler.TryHandleConfigSaveRsp(x);
					break;
				}
				case 0x14: {
					var x = new KeysLockRsp();
					x.sequenceId = Network.ReadUInt16(stream);
					x.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
					handled = handler.TryHandleKeysLockRsp(x);
					break;
				}
				case 0x16: {
					var x = new KeysUnlockRsp();
					x.sequenceId = Network.ReadUInt16(stream);
					x.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
					handled = handler.TryHandleKeysUnlockRsp(x);
					break;
				}
				// No status byte here: the three version bytes follow the sequence id directly.
				case 0x1a: {
					var x = new GetApiVersionRsp();
					x.sequenceId = Network.ReadUInt16(stream);
					x.major = Network.ReadUInt8(stream);
					x.minor = Network.ReadUInt8(stream);
					x.patch = Network.ReadUInt8(stream);
					handled = handler.TryHandleGetApiVersionRsp(x);
					break;
				}
				case 0x1c: {
					var x = new RebootDeviceRsp();
					x.sequenceId = Network.ReadUInt16(stream);
					x.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
					handled = handler.TryHandleRebootDeviceRsp(x);
					break;
				}
				case 0x1e: {
					var x = new ConfigGetStringRsp();
					x.sequenceId = Network.ReadUInt16(stream);
					x.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
					// Same length-prefixed byte array format as ConfigSetStringReq.
					x.configValue = BaseTypesSerialization.CreateDynamicArrayReader<Byte, Byte>(Network.ReadUInt8, Network.ReadUInt8) (stream);
					handled = handler.TryHandleConfigGetStringRsp(x);
					break;
				}
				case 0x20: {
					var x = new ConfigSetStringRsp();
					x.sequenceId = Network.ReadUInt16(stream);
					x.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
					handled = handler.TryHandleConfigSetStringRsp(x);
					break;
				}
				case 0x22: {
					var x = new IsConfigChangeableRsp();
					x.sequenceId = Network.ReadUInt16(stream);
					x.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
					x.isChangeable = BaseTypesSerialization.ReadBool(stream);
					handled = handler.TryHandleIsConfigChangeableRsp(x);
					break;
				}
				case 0x24: {
					var x = new IsKeysLockedRsp();
					x.sequenceId = Network.ReadUInt16(stream);
					x.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
					x.locked = BaseTypesSerialization.ReadBool(stream);
					handled = handler.TryHandleIsKeysLockedRsp(x);
					break;
				}
				case 0x17: {
					var x = new KeysActionInd();
					x.sequenceId = Network.ReadUInt16(stream);
					x.keyAction = BaseTypesSerialization.ReadEnum8<KeyAction>(stream);
					handled = handler.TryHandleKeysActionInd(x);
					break;
				}
				// Unknown id: logged as a warning, and the method returns without reading the rest
				// of the message or calling the handler.
				default: {
					HeaderDescriptorBuilder loghdr = new HeaderDescriptorBuilder();
					loghdr.Add("msgId", messageId);
					log.WarnFormat("ignoring RelayStreamer protocol message ({0}) because we don't know how to parse", loghdr.ToString());
					return;
				}
			}
			// The message was decoded but the handler returned false, so it is logged as spurious
			// and dropped.
			if (!handled)
			{
				HeaderDescriptorBuilder loghdr = new HeaderDescriptorBuilder();
				loghdr.Add("msgId", messageId);
				log.WarnFormat("ignoring RelayStreamer protocol spurious message ({0})", loghdr.ToString());
			}
		}
	}
}
