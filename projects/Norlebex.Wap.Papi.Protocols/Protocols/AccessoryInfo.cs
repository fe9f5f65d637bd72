/*
 * Encodes and decodes the four AccessoryInfo messages: info request, description request, info
 * response and description response. Each private send method opens a message on the client's link
 * layer, writes profile byte 1, a message id, the 16-bit sequence id and then any payload fields,
 * finalizes the message, and releases the link layer in a finally block. The public Send methods
 * check the client and forward to these. HandleMessage reverses the layout: it reads the profile
 * and message id, fills the matching message class in the same field order, and passes it to the
 * handler, logging a warning for unknown pairs or refused messages.
 */
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;
using static Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization;

namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// Auto-generated parser for <see cref="AccessoryInfo"/> protocol
    /// </summary>
    public static class AccessoryInfo
    {
        // --- internal implementation functions
        static void _SendAccInfoReq(ILinkLayerClient ctrl, ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));
            // The size 4 is the whole message: profile (1) + message id (1) + sequence id (2).
            // Once WriteBegin returns, WriteEnd must run, which the finally block guarantees even
            // when a write throws.
            IStreamWriter w = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                // Profile 1 and message id 1 together identify this message; HandleMessage
                // dispatches on exactly this pair.
                Network.WriteUInt8(w, 1);
                Network.WriteUInt8(w, 1);
                // HandleMessage reads the sequence id with ReadUInt16 straight after the two
                // header bytes, so both sides must keep this position.
                Network.WriteUInt16(w, sequenceId);

                // FinalizeMessage is reached only when every field was written; if a write throws,
                // only WriteEnd runs.
                w.FinalizeMessage();
            }
            finally
            {
                // Releases the link layer on both the success and the exception path.
                ctrl.LinkLayer.WriteEnd();
            }
        }
        static void _SendAccDescrReq(ILinkLayerClient ctrl, ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));
            IStreamWriter w = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(w, 1);
                // Message id 17 separates the description request from the info request; the
                // 4-byte layout is otherwise the same.
                Network.WriteUInt8(w, 17);
                Network.WriteUInt16(w, sequenceId);

                w.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        static void _SendAccInfoRsp(ILinkLayerClient ctrl, ushort sequenceId, byte status, byte[] baseType, byte[] baseVersion, byte[] uniqueID, byte[] ownType, byte[] ownVersion)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));
            // 245 = 5 header bytes (profile, id, sequence id, status) + 60 + 40 + 40 + 60 + 40 for
            // the five fixed-length arrays.
            IStreamWriter w = ctrl.LinkLayer.WriteBegin(ctrl, 245);
            try
            {
                Network.WriteUInt8(w, 1);
                Network.WriteUInt8(w, 2);
                Network.WriteUInt16(w, sequenceId);
                Network.WriteUInt8(w, status);
                // Each array is written as a fixed block of the stated length. HandleMessage reads
                // back the same lengths in the same order, so changing any length or order here
                // requires the same change in the reader.
                CreateFixedArrayWriter<byte>(60, Network.WriteUInt8)(w, baseType);
                CreateFixedArrayWriter<byte>(40, Network.WriteUInt8)(w, baseVersion);
                CreateFixedArrayWriter<byte>(40, Network.WriteUInt8)(w, uniqueID);
                CreateFixedArrayWriter<byte>(60, Network.WriteUInt8)(w, ownType);
                CreateFixedArrayWriter<byte>(40, Network.WriteUInt8)(w, ownVersion);

                w.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        static void _SendAccDescrRsp(ILinkLayerClient ctrl, ushort sequenceId, byte status, byte[] baseType, byte[] baseVersion, byte[] uniqueID, byte[] ownType, byte[] ownVersion, byte[] hardwareId, byte[] serialNumberCustom, byte[] spareVersion, byte flags)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));
            // 366 = 245 (the info response layout) + 3 × 40 (hardwareId, serialNumberCustom,
            // spareVersion) + 1 flags byte.
            IStreamWriter w = ctrl.LinkLayer.WriteBegin(ctrl, 366);
            try
            {
                Network.WriteUInt8(w, 1);
                // Message id 18 marks the description response. Its first six fields have the same
                // layout as message id 2, followed by three more arrays and flags.
                Network.WriteUInt8(w, 18);
                Network.WriteUInt16(w, sequenceId);
                Network.WriteUInt8(w, status);
                CreateFixedArrayWriter<byte>(60, Network.WriteUInt8)(w, baseType);
                CreateFixedArrayWriter<byte>(40, Network.WriteUInt8)(w, baseVersion);
                CreateFixedArrayWriter<byte>(40, Network.WriteUInt8)(w, uniqueID);
                CreateFixedArrayWriter<byte>(60, Network.WriteUInt8)(w, ownType);
                CreateFixedArrayWriter<byte>(40, Network.WriteUInt8)(w, ownVersion);
                CreateFixedArrayWriter<byte>(40, Network.WriteUInt8)(w, hardwareId);
                CreateFixedArrayWriter<byte>(40, Network.WriteUInt8)(w, serialNumberCustom);
                CreateFixedArrayWriter<byte>(40, Network.WriteUInt8)(w, spareVersion);
                // flags is the final single byte and is read last by HandleMessage.
                Network.WriteUInt8(w, flags);

                w.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        // --- public wrapper stub functions
        /// <summary>
        /// Send RPC AccessoryInfoReq()
        /// </summary>
        public static void SendAccInfoReq(ILinkLayerClient ctrl,
              ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));
            _SendAccInfoReq(ctrl, sequenceId);
        }
        /// <summary>
        /// Send RPC AccessoryInfoReq()
        /// </summary>
        public static void SendAccDescrReq(ILinkLayerClient ctrl,
              ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));
            _SendAccDescrReq(ctrl, sequenceId);
        }
        /// <summary>
        /// Send RPC AccessoryInfoRsp(uint8[60] baseType, uint8[40] baseVersion, uint8[40] uniqueID, uint8[60] ownType, uint8[40] ownVersion)
        /// </summary>
        public static void SendAccInfoRsp(ILinkLayerClient ctrl,
              ushort sequenceId,
              byte status,
              byte[] baseType,
              byte[] baseVersion,
              byte[] uniqueID,
              byte[] ownType,
              byte[] ownVersion)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));
            _SendAccInfoRsp(ctrl, sequenceId, status, baseType, baseVersion, uniqueID, ownType, ownVersion);
        }
        /// <summary>
        /// Send RPC AccessoryInfoRsp(uint8[60] baseType, uint8[40] baseVersion, uint8[40] uniqueID, uint8[60] ownType, uint8[40] ownVersion, uint8[40] hardwareId, uint8[40] serialNumberCustom, uint8[40] spareVersion, uint8 flags)
        /// </summary>
        public static void SendAccDescrRsp(ILinkLayerClient ctrl,
              ushort sequenceId,
              byte status,
              byte[] baseType,
              byte[] baseVersion,
              byte[] uniqueID,
              byte[] ownType,
              byte[] ownVersion,
              byte[] hardwareId,
              byte[] serialNumberCustom,
              byte[] spareVersion,
              byte flags)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));
            _SendAccDescrRsp(ctrl, sequenceId, status, baseType, baseVersion, uniqueID, ownType, ownVersion, hardwareId, serialNumberCustom, spareVersion, flags);
        }

        // --- message handler
        /// <summary>
        /// Handle AccessoryInfo_V09 message generated with PapiVersionID.AccessoryInfo_V09
        /// </summary>
        public static void HandleMessage(IAccessoryInfoMessageHandler handler, IStreamReader stream, ILog log)
        {
            Guard.ArgumentNotNull(handler, nameof(handler));
            Guard.ArgumentNotNull(stream, nameof(stream));
            Guard.ArgumentNotNull(log, nameof(log));
            // These two reads use up the header, so each branch below starts reading at the
            // sequence id.
            byte profile = Network.ReadUInt8(stream);
            byte msgId = Network.ReadUInt8(stream);

            bool processOk;
            // Each branch checks both profile and message id. A known message id under any other
            // profile falls through to the unknown-message warning.
            if (profile == 1 && msgId == 1)
            {
                var msgRpc = new AccInfoReq();
                // Sequence id is the only payload of the two request messages, matching the 4-byte
                // size used when sending them.
                msgRpc.sequenceId = Network.ReadUInt16(stream);
                processOk = handler.TryHandleAccInfoReq(msgRpc);
            }
            else if (profile == 1 && msgId == 17)
            {
                var msgRpc = new AccDescrReq();
                msgRpc.sequenceId = Network.ReadUInt16(stream);
                processOk = handler.TryHandleAccDescrReq(msgRpc);
            }
            else if (profile == 1 && msgId == 2)
            {
                var msgRpc = new AccInfoRsp();
                msgRpc.sequenceId = Network.ReadUInt16(stream);
                msgRpc.status = Network.ReadUInt8(stream);
                // These reads mirror the writes in _SendAccInfoRsp. A mismatched length would
                // shift every later field.
                msgRpc.baseType = CreateFixedArrayReader(60, Network.ReadUInt8)(stream);
                msgRpc.baseVersion = CreateFixedArrayReader(40, Network.ReadUInt8)(stream);
                msgRpc.uniqueID = CreateFixedArrayReader(40, Network.ReadUInt8)(stream);
                msgRpc.ownType = CreateFixedArrayReader(60, Network.ReadUInt8)(stream);
                msgRpc.ownVersion = CreateFixedArrayReader(40, Network.ReadUInt8)(stream);
                processOk = handler.TryHandleAccInfoRsp(msgRpc);
            }
            else if (profile == 1 && msgId == 18)
            {
                var msgRpc = new AccDescrRsp();
                msgRpc.sequenceId = Network.ReadUInt16(stream);
                msgRpc.status = Network.ReadUInt8(stream);
                msgRpc.baseType = CreateFixedArrayReader(60, Network.ReadUInt8)(stream);
                msgRpc.baseVersion = CreateFixedArrayReader(40, Network.ReadUInt8)(stream);
                msgRpc.uniqueID = CreateFixedArrayReader(40, Network.ReadUInt8)(stream);
                msgRpc.ownType = CreateFixedArrayReader(60, Network.ReadUInt8)(stream);
                msgRpc.ownVersion = CreateFixedArrayReader(40, Network.ReadUInt8)(stream);
                msgRpc.hardwareId = CreateFixedArrayReader(40, Network.ReadUInt8)(stream);
                msgRpc.serialNumberCustom = CreateFixedArrayReader(40, Network.ReadUInt8)(stream);
                msgRpc.spareVersion = CreateFixedArrayReader(40, Network.ReadUInt8)(stream);
                // Reading flags last matches its position after spareVersion in _SendAccDescrRsp.
                msgRpc.flags = Network.ReadUInt8(stream);
                processOk = handler.TryHandleAccDescrRsp(msgRpc);
            }
            else
            {
                // For an unknown pair, the rest of the stream is left unread, the handler is not
                // called, and the method returns after logging.
                HeaderDescriptorBuilder header = new HeaderDescriptorBuilder();
                header.Add("profile", profile);
                header.Add("msgId", msgId);

                log.WarnFormat("ignoring AccessoryInfo protocol message ({0}) because we don't know how to parse", header.ToString());
                return;
            }

            // processOk is false when the handler's TryHandle method refuses the message. The
            // payload has already been read, so the only effect is this warning.
            if (!processOk)
            {
                HeaderDescriptorBuilder header = new HeaderDescriptorBuilder();
                header.Add("profile", profile);
                header.Add("msgId", msgId);
                log.WarnFormat("ignoring AccessoryInfo protocol spurious message ({0})", header.ToString());
            }
        }
        /// <summary>
        /// Plain field holder for message id 1, created and filled by HandleMessage before it is
        /// handed to the handler.
        /// </summary>
        public class AccInfoReq
        {
            public ushort sequenceId;
        }

        public class AccDescrReq
        {
            public ushort sequenceId;
        }

        /// <summary>
        /// Field holder for message id 2. Each array field holds whatever the fixed-length reader
        /// returned for its slot: 60 bytes for the type fields and 40 for the others.
        /// </summary>
        public class AccInfoRsp
        {
            public ushort sequenceId;
            public byte status;
            public byte[] baseType;
            public byte[] baseVersion;
            public byte[] uniqueID;
            public byte[] ownType;
            public byte[] ownVersion;
        }

        /// <summary>
        /// Field holder for message id 18. It repeats the info response fields and adds three
        /// 40-byte arrays and a flags byte.
        /// </summary>
        public class AccDescrRsp
        {
            public ushort sequenceId;
            public byte status;
            public byte[] baseType;
            public byte[] baseVersion;
            public byte[] uniqueID;
            public byte[] ownType;
            public byte[] ownVersion;
            public byte[] hardwareId;
            public byte[] serialNumberCustom;
            public byte[] spareVersion;
            public byte flags;
        }
    }
}
