/*
 * Builds and parses the Accessory protocol's six messages, which form three request/response pairs
 * for setting a unique id, a type and version, and a custom serial number. Each private _Send
 * method writes one message inside a WriteBegin/WriteEnd bracket on the client's link layer, and
 * each public Send method passes its arguments straight through to it. HandleMessage is the
 * reverse path: it reads a leading message-id byte, decodes the fields in the same order the
 * writers emit them, and hands the result to the matching TryHandle method of an
 * IAccessoryMessageHandler. Every message starts with the id byte and a UInt16 sequence id,
 * followed by either fixed-length byte arrays or a single status byte.
 */
using System;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols {
	public static class Accessory {
		/// <summary>
		/// Sent with message id 1; uniqueID always goes on the wire as a fixed 40-element byte
		/// array.
		/// </summary>
		public class SetUniqueIdReq {
			public System.UInt16 sequenceId;
			public System.Byte[] uniqueID;
		}

		/// <summary>
		/// Sent with message id 3; ownType is a fixed 60-byte array, followed by ownVersion as a
		/// fixed 40-byte array.
		/// </summary>
		public class SetAccTypeVersionReq {
			public System.UInt16 sequenceId;
			public System.Byte[] ownType;
			public System.Byte[] ownVersion;
		}

		/// <summary>
		/// Sent with message id 5; serialNumberCustom is a fixed 40-byte array.
		/// </summary>
		public class SetSerialNumberCustomReq {
			public System.UInt16 sequenceId;
			public System.Byte[] serialNumberCustom;
		}

		/// <summary>
		/// Each response id is its request id plus one (2, 4 and 6), and each response carries only
		/// the sequence id and one status byte.
		/// </summary>
		public class SetUniqueIdRsp {
			public System.UInt16 sequenceId;
			public System.Byte status;
		}

		public class SetAccTypeVersionRsp {
			public System.UInt16 sequenceId;
			public System.Byte status;
		}

		public class SetSerialNumberCustomRsp {
			public System.UInt16 sequenceId;
			public System.Byte status;
		}

		/// <summary>
		/// see 'SetUniqueIdReq'
		/// </summary>
		private static void _SendSetUniqueIdReq(ILinkLayerClient ctrl, System.UInt16 sequenceId, System.Byte[] uniqueID) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// The 43 passed to WriteBegin is the payload size: 1 id byte + 2 sequence-id bytes +
			// 40 array bytes.
			var msg = ctrl.LinkLayer.WriteBegin(ctrl, 43);
			try {
				// This id selects case 1 in HandleMessage on the receiving side.
				Network.WriteUInt8(msg, 1);
				Network.WriteUInt16(msg, sequenceId);
				// No field tags or lengths are sent, so this field order and the array size of 40
				// must stay in step with the reader in case 1 of HandleMessage.
				BaseTypesSerialization.CreateFixedArrayWriter<System.Byte>(40, Network.WriteUInt8)(msg, uniqueID);

				msg.FinalizeMessage();
			} finally {
				ctrl.LinkLayer.WriteEnd();
			}//try ..finally
		}//_SendSetUniqueIdReq

		/// <summary>
		/// see 'SetAccTypeVersionReq'
		/// </summary>
		private static void _SendSetAccTypeVersionReq(ILinkLayerClient ctrl, System.UInt16 sequenceId, System.Byte[] ownType, System.Byte[] ownVersion) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// 103 = 1 id byte + 2 sequence-id bytes + 60 bytes of ownType + 40 bytes of
			// ownVersion.
			var msg = ctrl.LinkLayer.WriteBegin(ctrl, 103);
			try {
				Network.WriteUInt8(msg, 3);
				Network.WriteUInt16(msg, sequenceId);
				// ownType must be written before ownVersion; the reader in case 3 takes 60 bytes
				// first and then 40.
				BaseTypesSerialization.CreateFixedArrayWriter<System.Byte>(60, Network.WriteUInt8)(msg, ownType);
				BaseTypesSerialization.CreateFixedArrayWriter<System.Byte>(40, Network.WriteUInt8)(msg, ownVersion);

				msg.FinalizeMessage();
			} finally {
				ctrl.LinkLayer.WriteEnd();
			}//try ..finally
		}//_SendSetAccTypeVersionReq

		/// <summary>
		/// see 'SetSerialNumberCustomReq'
		/// </summary>
		private static void _SendSetSerialNumberCustomReq(ILinkLayerClient ctrl, System.UInt16 sequenceId, System.Byte[] serialNumberCustom) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// Same 43-byte layout as the unique-id request: id, sequence id, then a 40-byte array.
			var msg = ctrl.LinkLayer.WriteBegin(ctrl, 43);
			try {
				Network.WriteUInt8(msg, 5);
				Network.WriteUInt16(msg, sequenceId);
				BaseTypesSerialization.CreateFixedArrayWriter<System.Byte>(40, Network.WriteUInt8)(msg, serialNumberCustom);

				msg.FinalizeMessage();
			} finally {
				ctrl.LinkLayer.WriteEnd();
			}//try ..finally
		}//_SendSetSerialNumberCustomReq

		/// <summary>
		/// see SetUniqueIdRsp
		/// </summary>
		private static void _SendSetUniqueIdRsp(ILinkLayerClient ctrl, System.UInt16 sequenceId, System.Byte status) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			// All three responses use a 4-byte payload: 1 id byte + 2 sequence-id bytes + 1 status
			// byte.
			var msg = ctrl.LinkLayer.WriteBegin(ctrl, 4);
			try {
				Network.WriteUInt8(msg, 2);
				Network.WriteUInt16(msg, sequenceId);
				Network.WriteUInt8(msg, status);

				msg.FinalizeMessage();
			} finally {
				ctrl.LinkLayer.WriteEnd();
			}//try ..finally
		}//_SendSetUniqueIdRsp

		/// <summary>
		/// see SetAccTypeVersionRsp
		/// </summary>
		private static void _SendSetAccTypeVersionRsp(ILinkLayerClient ctrl, System.UInt16 sequenceId, System.Byte status) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			var msg = ctrl.LinkLayer.WriteBegin(ctrl, 4);
			try {
				Network.WriteUInt8(msg, 4);
				Network.WriteUInt16(msg, sequenceId);
				Network.WriteUInt8(msg, status);

				msg.FinalizeMessage();
			} finally {
				ctrl.LinkLayer.WriteEnd();
			}//try ..finally
		}//_SendSetAccTypeVersionRsp

		/// <summary>
		/// see SetSerialNumberCustomRsp
		/// </summary>
		private static void _SendSetSerialNumberCustomRsp(ILinkLayerClient ctrl, System.UInt16 sequenceId, System.Byte status) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			var msg = ctrl.LinkLayer.WriteBegin(ctrl, 4);
			try {
				Network.WriteUInt8(msg, 6);
				Network.WriteUInt16(msg, sequenceId);
				Network.WriteUInt8(msg, status);

				msg.FinalizeMessage();
			} finally {
				ctrl.LinkLayer.WriteEnd();
			}//try ..finally
		}//_SendSetSerialNumberCustomRsp

		/// <summary>sends the corresponding message over the network</summary>
		public static void SendSetUniqueIdReq(ILinkLayerClient ctrl, System.UInt16 sequenceId, System.Byte[] uniqueID) {
			// The private method checks ctrl again, so this wrapper adds no behaviour beyond
			// delegating.
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSetUniqueIdReq(ctrl, sequenceId, uniqueID);
		}//SendSetUniqueIdReq

		/// <summary>sends the corresponding message over the network</summary>
		public static void SendSetAccTypeVersionReq(ILinkLayerClient ctrl, System.UInt16 sequenceId, System.Byte[] ownType, System.Byte[] ownVersion) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSetAccTypeVersionReq(ctrl, sequenceId, ownType, ownVersion);
		}//SendSetAccTypeVersionReq

		/// <summary>sends the corresponding message over the network</summary>
		public static void SendSetSerialNumberCustomReq(ILinkLayerClient ctrl, System.UInt16 sequenceId, System.Byte[] serialNumberCustom) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSetSerialNumberCustomReq(ctrl, sequenceId, serialNumberCustom);
		}//SendSetSerialNumberCustomReq

		/// <summary>sends the corresponding message over the network</summary>
		public static void SendSetUniqueIdRsp(ILinkLayerClient ctrl, System.UInt16 sequenceId, System.Byte status) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSetUniqueIdRsp(ctrl, sequenceId, status);
		}//SendSetUniqueIdRsp

		/// <summary>sends the corresponding message over the network</summary>
		public static void SendSetAccTypeVersionRsp(ILinkLayerClient ctrl, System.UInt16 sequenceId, System.Byte status) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSetAccTypeVersionRsp(ctrl, sequenceId, status);
		}//SendSetAccTypeVersionRsp

		/// <summary>sends the corresponding message over the network</summary>
		public static void SendSetSerialNumberCustomRsp(ILinkLayerClient ctrl, System.UInt16 sequenceId, System.Byte status) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			_SendSetSerialNumberCustomRsp(ctrl, sequenceId, status);
		}//SendSetSerialNumberCustomRsp


		/// <summary>
		/// Expects the stream to be positioned at the message-id byte, and consumes exactly one
		/// message's fields from it.
		/// </summary>
		public static void HandleMessage(IAccessoryMessageHandler handler, IStreamReader stream, ILog log) {
			Guard.ArgumentNotNull(handler, "handler");
			Guard.ArgumentNotNull(stream, "stream");
			Guard.ArgumentNotNull(log, "log");

			// Reading the id advances the stream, so every case below starts reading at the
			// sequence id.
			var msgId = Network.ReadUInt8(stream);
			bool matched;
			switch (msgId) {
				case 1:
					{//message is of type 'SetUniqueIdReq'
						var msg = new SetUniqueIdReq();
						msg.sequenceId = Network.ReadUInt16(stream);
						msg.uniqueID = BaseTypesSerialization.CreateFixedArrayReader<System.Byte>(40, Network.ReadUInt8)(stream);
						// The handler's return value decides whether the spurious-message warning
						// after the switch is logged.
						matched = handler.TryHandleSetUniqueIdReq(msg);
					}//case
				break;
				case 3:
					{//message is of type 'SetAccTypeVersionReq'
						var msg = new SetAccTypeVersionReq();
						msg.sequenceId = Network.ReadUInt16(stream);
						// Lengths 60 then 40 mirror the writer in _SendSetAccTypeVersionReq; a
						// change on one side without the other misaligns every later field.
						msg.ownType = BaseTypesSerialization.CreateFixedArrayReader<System.Byte>(60, Network.ReadUInt8)(stream);
						msg.ownVersion = BaseTypesSerialization.CreateFixedArrayReader<System.Byte>(40, Network.ReadUInt8)(stream);
						matched = handler.TryHandleSetAccTypeVersionReq(msg);
					}//case
				break;
				case 5:
					{//message is of type 'SetSerialNumberCustomReq'
						var msg = new SetSerialNumberCustomReq();
						msg.sequenceId = Network.ReadUInt16(stream);
						msg.serialNumberCustom = BaseTypesSerialization.CreateFixedArrayReader<System.Byte>(40, Network.ReadUInt8)(stream);
						matched = handler.TryHandleSetSerialNumberCustomReq(msg);
					}//case
				break;
				case 2:
					{//message is of type 'SetUniqueIdRsp'
						var msg = new SetUniqueIdRsp();
						msg.sequenceId = Network.ReadUInt16(stream);
						// The response decoders read only the sequence id and status, matching the
						// 4-byte payload written by the _Send Rsp methods.
						msg.status = Network.ReadUInt8(stream);
						matched = handler.TryHandleSetUniqueIdRsp(msg);
					}//case
				break;
				case 4:
					{//message is of type 'SetAccTypeVersionRsp'
						var msg = new SetAccTypeVersionRsp();
						msg.sequenceId = Network.ReadUInt16(stream);
						msg.status = Network.ReadUInt8(stream);
						matched = handler.TryHandleSetAccTypeVersionRsp(msg);
					}//case
				break;
				case 6:
					{//message is of type 'SetSerialNumberCustomRsp'
						var msg = new SetSerialNumberCustomRsp();
						msg.sequenceId = Network.ReadUInt16(stream);
						msg.status = Network.ReadUInt8(stream);
						matched = handler.TryHandleSetSerialNumberCustomRsp(msg);
					}//case
				break;
				// An unknown id is logged with its value and the method returns at once, so the
				// unassigned matched flag is never read and the rest of the message stays unread.
				default:
					{//unknown message
						var hdrBuilder = new HeaderDescriptorBuilder();
						hdrBuilder.Add("msgId", msgId);
						log.WarnFormat("ignoring {0} protocol message ({1}) because we don't know how to parse", "Accessory", hdrBuilder.ToString());
					}//case
				return;
			}//switch

			// For example, if msgId 2 is decoded but TryHandleSetUniqueIdRsp returns false, a
			// warning naming the Accessory protocol and msgId 2 is logged and the message is
			// dropped.
			if (!matched) {
				var hdrBuilder = new HeaderDescriptorBuilder();
				hdrBuilder.Add("msgId", msgId);
				log.WarnFormat("ignoring {0} protocol spurious message ({1})", "Accessory", hdrBuilder.ToString());
			}//if
		}//HandleMessage
	}//Accessory
}//ns:Norlebex.Wap.Papi.Protocols
