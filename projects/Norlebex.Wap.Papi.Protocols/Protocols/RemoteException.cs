namespace Norlebex.Wap.Papi.Protocols
{
	#region Usings

	using System;

	using Norlebex.Wap.Papi.LinkLayer;
	using Norlebex.Wap.Papi.Lib;
	using Norlebex.Wap.Papi.Protocols.Common;

	#endregion

	/// <summary>
	/// Implementation of the ptcl remote exception.
	/// </summary>
	public static class RemoteException
	{
		#region Enums & Classes

		/// <summary>
		/// Layer of the remote exception.
		/// </summary>
		public enum Layer : byte
		{
			/// <summary>
			/// Undefined
			/// </summary>
			Undefined = 0,

			/// <summary>
			/// Usually: Message parsing issues.
			/// </summary>
			LinkLayer,

			/// <summary>
			/// Usually timeout issues.
			/// </summary>
			ProtocolLayer,

			/// <summary>
			/// Refer to application application message id in data field.
			/// </summary>
			Application
		}

		/// <summary>
		/// Remote exception reason.
		/// </summary>
		public enum Reason : byte
		{
			/// <summary>
			/// Undefined
			/// </summary>
			Undefined = 0,

			/// <summary>
			/// Raised by link layer on fail to parse message header
			/// </summary>
			MessageInvalidHeader,

			/// <summary>
			/// Raised by link layer on CRC missmatch.
			/// </summary>
			MessageInvalidCRC,

			/// <summary>
			/// Raised by link layer if message size did not match specification.
			/// </summary>
			MessageInvalidLength,

			/// <summary>
			/// Layer 1 receives link message with an invalid link id.
			/// </summary>
			MessageInvalidLink,

			/// <summary>
			/// Layer 1 receives link message for unregistered protocol.
			/// </summary>
			MessageUnknown,

			/// <summary>
			/// Parsing exceeded receiver's message buffer size.
			/// </summary>
			MessageOutOfBounds,

			/// <summary>
			/// Layer 2 did not handle the message even though registered for protocol.
			/// </summary>
			MessageNotHandled,

			/// <summary>
			/// Received message belongs to a link which does not exist.
			/// </summary>
			NotConnected
		}


		/// <summary>
		/// Payload of a general notice (message id 0x00), in wire order: sequence id, reason,
		/// layer, info.
		/// </summary>
		public class ExceptionInd
		{
			public UInt16 sequenceId;
			public Reason reason;
			public Layer layer;
			public UInt32 info;
		}

		/// <summary>
		/// Payload of a per-link notice (message id 0x01): the general fields plus the link id,
		/// placed before info on the wire.
		/// </summary>
		public class LinkExceptionInd
		{
			public UInt16 sequenceId;
			public Reason reason;
			public Layer layer;
			public byte linkId;
			public UInt32 info;
		}

		/// <summary>
		/// Payload of a per-protocol notice (message id 0x02): the per-link fields plus the
		/// protocol type, placed between link id and info on the wire.
		/// </summary>
		public class PtclExceptionInd
		{
			public UInt16 sequenceId;
			public Reason reason;
			public Layer layer;
			public byte linkId;
			public PtclTypes proto;
			public UInt32 info;
		}
		#endregion

		#region MethodsByValue
		/// <summary>
		/// Writes a general notice. The field order here must match the 0x00 branch of
		/// HandleMessage, or the receiver reads shifted fields.
		/// </summary>
		static void _SendExceptionInd(ILinkLayerClient ctrl, UInt16 sequenceId, Reason reason, Layer layer, UInt32 info)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			// The size is the sum of the fields: 1 (message id) + 2 (sequence id) + 1 (reason) + 1
			// (layer) + 4 (info) = 9 bytes.
			var writer = ctrl.LinkLayer.WriteBegin(ctrl, 9);
			try
			{
				// Message id 0x00 tells HandleMessage to parse the rest as an ExceptionInd.
				writer.WriteUInt8(0);
				writer.WriteUInt16(sequenceId);
				writer.WriteEnum8(reason);
				writer.WriteEnum8(layer);
				writer.WriteUInt32(info);
				writer.FinalizeMessage();
			}
			finally
			{
				// Runs even if a write or FinalizeMessage throws, so the writer taken by
				// WriteBegin is always handed back to the link layer.
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Writes a per-link notice. The field order must match the 0x01 branch of HandleMessage.
		/// </summary>
		static void _SendLinkExceptionInd(ILinkLayerClient ctrl, UInt16 sequenceId, Reason reason, Layer layer, byte linkId, UInt32 info)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			// 1 + 2 + 1 + 1 + 1 (link id) + 4 (info) = 10 bytes.
			var writer = ctrl.LinkLayer.WriteBegin(ctrl, 10);
			try
			{
				// Message id 0x01 selects the LinkExceptionInd parser on the receiving side.
				writer.WriteUInt8(1);
				writer.WriteUInt16(sequenceId);
				writer.WriteEnum8(reason);
				writer.WriteEnum8(layer);
				writer.WriteUInt8(linkId);
				writer.WriteUInt32(info);
				writer.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		/// <summary>
		/// Writes a per-protocol notice. The field order must match the 0x02 branch of
		/// HandleMessage.
		/// </summary>
		static void _SendPtclExceptionInd(ILinkLayerClient ctrl, UInt16 sequenceId, Reason reason, Layer layer, byte linkId, PtclTypes proto, UInt32 info)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			// 1 + 2 + 1 + 1 + 1 (link id) + 4 (protocol, written as a 32-bit enum) + 4 (info) = 14
			// bytes.
			var writer = ctrl.LinkLayer.WriteBegin(ctrl, 14);
			try
			{
				// Message id 0x02 selects the PtclExceptionInd parser on the receiving side.
				writer.WriteUInt8(2);
				writer.WriteUInt16(sequenceId);
				writer.WriteEnum8(reason);
				writer.WriteEnum8(layer);
				writer.WriteUInt8(linkId);
				// The protocol is written as 32 bits, unlike reason and layer, which are 8 bits
				// each. The reader must use ReadEnum32 to stay aligned.
				writer.WriteEnum32(proto);
				writer.WriteUInt32(info);
				writer.FinalizeMessage();
			}
			finally
			{
				ctrl.LinkLayer.WriteEnd();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Send ExceptionInd().
		/// </summary>
		/// <param name="ctrl">  The ctrl to use. </param>
		/// <param name="sequenceId"> SequenceId of the remote exception. </param>
		/// <param name="reason"> Reason for the remote exception. </param>
		/// <param name="layer"> Layer were the exception was raised. </param>
		/// <param name="info"> Additional info. </param>
		public static void SendExceptionInd(ILinkLayerClient ctrl, UInt16 sequenceId, Reason reason, Layer layer, UInt32 info)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendExceptionInd(ctrl, sequenceId, reason, layer, info);
		}

		/// <summary>
		/// Send LinkExceptionInd().
		/// </summary>
		/// <param name="ctrl">  The ctrl to use. </param>
		/// <param name="sequenceId">  Initiated SequenceID. </param>
		/// <param name="reason"> Reason for the remote exception. </param>
		/// <param name="layer"> Layer were the exception was raised. </param>
		/// <param name="linkId">  Link id reponsible for the remote exception. </param>
		/// <param name="info">  Additional info. </param>
		public static void SendLinkExceptionInd(ILinkLayerClient ctrl, UInt16 sequenceId, Reason reason, Layer layer, byte linkId, UInt32 info)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendLinkExceptionInd(ctrl, sequenceId, reason, layer, linkId, info);
		}

		/// <summary>
		/// Send protocol exception for remote exception protocol to signal remote exception in higher layer.
		/// </summary>
		/// <param name="ctrl"> The control to use.</param>
		/// <param name="sequenceId">  Initiated SequenceID. </param>
		/// <param name="reason">  Reason for the remote exception. </param>
		/// <param name="layer"> Layer were the exception was raised. </param>
		/// <param name="linkId">   Link id reponsible for the remote exception. </param>
		/// <param name="proto">  Protocol type responsible for the remote exception. </param>
		/// <param name="info">  Additional info. </param>
		public static void SendPtclExceptionInd(ILinkLayerClient ctrl, UInt16 sequenceId, Reason reason, Layer layer, byte linkId, PtclTypes proto, UInt32 info)
		{
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendPtclExceptionInd(ctrl, sequenceId, reason, layer, linkId, proto, info);
		}
		#endregion

		/// <summary>
		/// Handles the message. Message identification and validation takes place in link layer already. 
		/// </summary>
		/// <param name="handler">  The handler to receive the notifications. </param>
		/// <param name="stream"> The stream holding the message.</param>
		/// <param name="log">  The output logger. </param>
		public static void HandleMessage(IRemoteExceptionMessageHandler handler, IStreamReader stream, ILog log)
		{
			// All three arguments must be non-null. The checks run before any byte is consumed
			// from the stream.
			Guard.ArgumentNotNull(handler, "handler");
			Guard.ArgumentNotNull(stream, "stream");
			Guard.ArgumentNotNull(log, "log");

			var msgId = stream.ReadUInt8(); // NOTE: since both endianness mix the first byte has no effect.
			var handled = false;

			// Each branch reads fields in the same order and at the same widths the matching send
			// method writes them.
			if (msgId == 0x00)
			{
				var msg = new ExceptionInd();
				msg.sequenceId = stream.ReadUInt16();
				msg.reason = stream.ReadEnum8<Reason>();
				msg.layer = stream.ReadEnum8<Layer>();
				msg.info = stream.ReadUInt32();
				handled = handler.TryHandleExceptionInd(msg);
			}
			else
				if (msgId == 0x01)
				{
					var msg = new LinkExceptionInd();
					msg.sequenceId = stream.ReadUInt16();
					msg.reason = stream.ReadEnum8<Reason>();
					msg.layer = stream.ReadEnum8<Layer>();
					msg.linkId = stream.ReadUInt8();
					msg.info = stream.ReadUInt32();
					handled = handler.TryHandleLinkExceptionInd(msg);
				}
				else
					if (msgId == 0x02)
					{
						var msg = new PtclExceptionInd();
						msg.sequenceId = stream.ReadUInt16();
						msg.reason = stream.ReadEnum8<Reason>();
						msg.layer = stream.ReadEnum8<Layer>();
						msg.linkId = stream.ReadUInt8();
						// A 32-bit read, matching WriteEnum32 on the sending side. An 8-bit read
						// here would misplace info.
						msg.proto = stream.ReadEnum32<PtclTypes>();
						msg.info = stream.ReadUInt32();
						handled = handler.TryHandlePtclExceptionInd(msg);
					}
					else
					{
						// An unknown message id returns at once without reading further and
						// without reaching the "not handled" warning below.
						var logHdr = new HeaderDescriptorBuilder();
						logHdr.Add("msgId", msgId);
						log.WarnFormat("ignoring RemoteException protocol message ({0}) because we don't know how to parse", logHdr.ToString());
						return;
					}

			// Reached only for the known ids 0x00 to 0x02, when the handler returns false.
			if (!handled)
			{
				var logHdr = new HeaderDescriptorBuilder();
				logHdr.Add("msgId", msgId);
				log.WarnFormat("ignoring RemoteException protocol spurious message ({0})", logHdr.ToString());
			}
		}
	}
}
