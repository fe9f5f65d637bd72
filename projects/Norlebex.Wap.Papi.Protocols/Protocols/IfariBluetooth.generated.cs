/*
 * Encodes and decodes the six messages of the IfariBluetooth protocol: three requests with IDs 1,
 * 3 and 5, and their responses with the next even IDs 2, 4 and 6. Each private _Send* method
 * reserves an exactly sized message with WriteBegin and writes a one-byte message ID, the 16-bit
 * sequence ID and the payload. It then releases the writer in a finally block, and the public
 * Send* methods check ctrl and forward to these writers. HandleMessage reads the ID first and
 * rebuilds the matching message object field by field, in the order the fields were written. It
 * then passes the object to an IIfariBluetoothMessageHandler.
 */
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;
namespace Norlebex.Wap.Papi.Protocols {
    public static class IfariBluetooth {
        /// <summary>
        /// The size is 1 + 2 + 1 + 1 = 5 bytes: message ID, sequence ID and one byte for each of
        /// the two booleans.
        /// </summary>
        private static void _SendEnableTestModeReq(ILinkLayerClient ctrl, ushort sequenceId, bool enabled, bool reset) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // The size passed to WriteBegin is the sum of the fields written below, so adding or
            // changing a field means updating this sum as well.
            IStreamWriter writer = ctrl.LinkLayer.WriteBegin(ctrl, 1 + 2 + 1 + 1);
            try {
                writer.WriteUInt8(1);
                writer.WriteUInt16(sequenceId);
                writer.WriteBool(enabled);
                writer.WriteBool(reset);
                writer.FinalizeMessage();
            }
            finally {
                // WriteEnd is in finally so that it follows every WriteBegin, even when a write or
                // FinalizeMessage throws.
                ctrl.LinkLayer.WriteEnd();
            }
        }
        private static void _SendClearPairingTableReq(ILinkLayerClient ctrl, ushort sequenceId) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter writer = ctrl.LinkLayer.WriteBegin(ctrl, 1 + 2);
            try {
                writer.WriteUInt8(3);
                writer.WriteUInt16(sequenceId);
                writer.FinalizeMessage();
            }
            finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        private static void _SendAddToPairingTableReq(ILinkLayerClient ctrl, ushort sequenceId, byte[] entry) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // The array writer is built on each call from two byte writers. The size calculation
            // below counts one prefix byte plus one byte per element.
            var seqEntrySerializer = BaseTypesSerialization.CreateDynamicArrayWriter<byte, byte>(LinkLayer.Network.WriteUInt8, LinkLayer.Network.WriteUInt8);
            // entry must not be null, because its Length is read here before anything is written.
            // Example: a 6-byte entry gives 1 + 2 + (1 + 6) = 10 bytes.
            IStreamWriter writer = ctrl.LinkLayer.WriteBegin(ctrl, (uint)(1 + 2 + (sizeof(byte) + entry.Length)));
            try {
                writer.WriteUInt8(5);
                writer.WriteUInt16(sequenceId);
                seqEntrySerializer(writer, entry);
                writer.FinalizeMessage();
            }
            finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// All three responses share one 4-byte layout, 1 + 2 + 1: message ID, sequence ID and
        /// ExecuteResult as one byte. Only the message ID differs (2, 4, 6).
        /// </summary>
        private static void _SendEnableTestModeRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter writer = ctrl.LinkLayer.WriteBegin(ctrl, 1 + 2 + 1);
            try {
                writer.WriteUInt8(2);
                writer.WriteUInt16(sequenceId);
                writer.WriteEnum8(executeResult);
                writer.FinalizeMessage();
            }
            finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        private static void _SendClearPairingTableRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter writer = ctrl.LinkLayer.WriteBegin(ctrl, 1 + 2 + 1);
            try {
                writer.WriteUInt8(4);
                writer.WriteUInt16(sequenceId);
                writer.WriteEnum8(executeResult);
                writer.FinalizeMessage();
            }
            finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        private static void _SendAddToPairingTableRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter writer = ctrl.LinkLayer.WriteBegin(ctrl, 1 + 2 + 1);
            try {
                writer.WriteUInt8(6);
                writer.WriteUInt16(sequenceId);
                writer.WriteEnum8(executeResult);
                writer.FinalizeMessage();
            }
            finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// The public entry points repeat the ctrl check and forward their arguments unchanged to
        /// the private writers.
        /// </summary>
        public static void SendEnableTestModeReq(ILinkLayerClient ctrl, ushort sequenceId, bool enabled, bool reset) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendEnableTestModeReq(ctrl, sequenceId, enabled, reset);
        }
        public static void SendClearPairingTableReq(ILinkLayerClient ctrl, ushort sequenceId) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendClearPairingTableReq(ctrl, sequenceId);
        }
        public static void SendAddToPairingTableReq(ILinkLayerClient ctrl, ushort sequenceId, byte[] entry) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendAddToPairingTableReq(ctrl, sequenceId, entry);
        }
        public static void SendEnableTestModeRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendEnableTestModeRsp(ctrl, sequenceId, executeResult);
        }
        public static void SendClearPairingTableRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendClearPairingTableRsp(ctrl, sequenceId, executeResult);
        }
        public static void SendAddToPairingTableRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendAddToPairingTableRsp(ctrl, sequenceId, executeResult);
        }
        public static void HandleMessage(IIfariBluetoothMessageHandler handler, IStreamReader stream, ILog log) {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");
            // The message ID selects the decoder, and the remaining fields are read in the order
            // the matching _Send* method wrote them.
            var msgId = stream.ReadUInt8();
            bool handled;
            switch (msgId) {
                case 1: {
                        var msg = new EnableTestModeReq();
                        msg.sequenceId = stream.ReadUInt16();
                        msg.enabled = stream.ReadBool();
                        msg.reset = stream.ReadBool();
                        handled = handler.TryHandleEnableTestModeReq(msg);
                        break;
                    }
                case 3: {
                        var msg = new ClearPairingTableReq();
                        msg.sequenceId = stream.ReadUInt16();
                        handled = handler.TryHandleClearPairingTableReq(msg);
                        break;
                    }
                case 5: {
                        var msg = new AddToPairingTableReq();
                        // This reader mirrors the writer in _SendAddToPairingTableReq, so both
                        // must use the same prefix and element types.
                        var seqEntryDeserializer = BaseTypesSerialization.CreateDynamicArrayReader<byte, byte>(LinkLayer.Network.ReadUInt8, LinkLayer.Network.ReadUInt8);
                        msg.sequenceId = stream.ReadUInt16();
                        msg.entry = seqEntryDeserializer(stream);
                        handled = handler.TryHandleAddToPairingTableReq(msg);
                        break;
                    }
                case 2: {
                        var msg = new EnableTestModeRsp();
                        msg.sequenceId = stream.ReadUInt16();
                        msg.executeResult = stream.ReadEnum8<ExecuteResult>();
                        handled = handler.TryHandleEnableTestModeRsp(msg);
                        break;
                    }
                case 4: {
                        var msg = new ClearPairingTableRsp();
                        msg.sequenceId = stream.ReadUInt16();
                        msg.executeResult = stream.ReadEnum8<ExecuteResult>();
                        handled = handler.TryHandleClearPairingTableRsp(msg);
                        break;
                    }
                case 6: {
                        var msg = new AddToPairingTableRsp();
                        msg.sequenceId = stream.ReadUInt16();
                        msg.executeResult = stream.ReadEnum8<ExecuteResult>();
                        handled = handler.TryHandleAddToPairingTableRsp(msg);
                        break;
                    }
                // An unknown ID is logged as a warning and the method returns at once. The rest of
                // the stream is not read and the handler is not called.
                default:
                    var receivedHeaderDescriptor = new HeaderDescriptorBuilder();
                    receivedHeaderDescriptor.Add("msgId", msgId);
                    log.WarnFormat("ignoring IfariBluetooth protocol message ({0}) because we don't know how to parse", receivedHeaderDescriptor.ToString());
                    return;
            }
            // When the handler returns false, the message is only logged as spurious by its ID.
            if (!handled) {
                var receivedHeaderDescriptor = new HeaderDescriptorBuilder();
                receivedHeaderDescriptor.Add("msgId", msgId);
                log.WarnFormat("ignoring IfariBluetooth protocol spurious message ({0})", receivedHeaderDescriptor.ToString());
            }
        }
        /// <summary>
        /// Written and read as one byte through WriteEnum8 and ReadEnum8, so these numbers are the
        /// wire values and renumbering them changes the protocol.
        /// </summary>
        public enum ExecuteResult : byte
        {
            OK = 0,
            UnsupportedRequest = 1,
            ProcessingError = 2,
            ParameterValueOutOfRange = 3,
            BluecoreCommunicationProblem = 4,
            InvalidPsKeySize = 6,
            PairingTableFull = 7,
        }
        /// <summary>
        /// Plain field holders filled by HandleMessage; every message class carries the sequenceId
        /// read right after the message ID.
        /// </summary>
        public class EnableTestModeReq
        {
            public ushort sequenceId;
            public bool enabled;
            public bool reset;
        }
        public class ClearPairingTableReq
        {
            public ushort sequenceId;
        }
        public class AddToPairingTableReq
        {
            public ushort sequenceId;
            public byte[] entry;
        }
        public class EnableTestModeRsp
        {
            public ushort sequenceId;
            public ExecuteResult executeResult;
        }
        public class ClearPairingTableRsp
        {
            public ushort sequenceId;
            public ExecuteResult executeResult;
        }
        public class AddToPairingTableRsp
        {
            public ushort sequenceId;
            public ExecuteResult executeResult;
        }
    }
}
