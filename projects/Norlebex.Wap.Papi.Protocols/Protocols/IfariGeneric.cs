/*
 * Encodes and decodes the IfariGeneric messages: three requests and their three replies, each
 * carried as a one-byte message id, a two-byte sequence id and a fixed payload. Each sender opens
 * a stream on the client's link layer with the exact total length, writes the fields in order,
 * finalizes the message and releases the writer in a finally block. HandleMessage reads the id
 * byte, rebuilds the matching message object in the same field order and passes it to the
 * handler's TryHandle method. It logs a warning for unknown ids or refused messages. Request ids
 * are odd, and each reply uses its request's id plus one.
 */
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Lib;

namespace Norlebex.Wap.Papi.Protocols
{
    public static class IfariGeneric
    {
        /// <summary>
        /// The message classes are plain field holders; HandleMessage fills them in wire order, and
        /// the Send methods take the same values as arguments.
        /// </summary>
        public class GetProductionDataReq
        {
            public ushort sequenceId;
        }

        public class SetProductionDataReq
        {
            public ushort sequenceId;
            /// <summary>
            /// Always 20 bytes on the wire, written and read as a fixed-length array.
            /// </summary>
            public byte[] productionData;
        }

        public class SetConfigSimulateUsbPluggedReq
        {
            public ushort sequenceId;
            public bool simulatePlugged;
        }

        public class GetProductionDataRsp
        {
            public ushort sequenceId;
            /// <summary>
            /// Travels as a single byte through WriteEnum8 and ReadEnum8.
            /// </summary>
            public IfariGeneric.ExecuteResult executeResult;
            public byte[] productionData;
        }

        public class SetProductionDataRsp
        {
            public ushort sequenceId;
            public IfariGeneric.ExecuteResult executeResult;
        }

        public class SetConfigSimulateUsbPluggedRsp
        {
            public ushort sequenceId;
            public IfariGeneric.ExecuteResult executeResult;
        }

        /// <summary>
        /// Backed by byte so that WriteEnum8 and ReadEnum8 move it as one byte; OK is zero.
        /// </summary>
        public enum ExecuteResult : byte
        {
            OK = 0x00,
            UnsupportedRequest = 0x01,
            ProcessingError = 0x02,
            ParameterValueOutOfRange = 0x03,
            ConfigReadError = 0x04,
            ConfigWriteError = 0x05,
        }



        /// <summary>
        /// Builds the 3-byte request, which has no payload after the sequence id.
        /// </summary>
        private static void _SendGetProductionDataReq(
                ILinkLayerClient ctrl,
                ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // The declared length matches the bytes written below: 1 id byte + 2 sequence bytes =
            // 3.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, /*total stream length*/ 3u);
            try
            {
                Network.WriteUInt8(stream, /*msg id*/ 1);
                Network.WriteUInt16(stream, sequenceId);
                // If a write throws, FinalizeMessage is skipped but WriteEnd still runs in
                // finally, so the link-layer writer is released either way.
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        private static void _SendSetProductionDataReq(
                ILinkLayerClient ctrl,
                ushort sequenceId, byte[] productionData)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 23 = 1 id byte + 2 sequence bytes + 20 production-data bytes.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, /*total stream length*/ 23u);
            try
            {
                Network.WriteUInt8(stream, /*msg id*/ 3);
                Network.WriteUInt16(stream, sequenceId);
                // CreateFixedArrayWriter builds a writer for exactly 20 elements, each written as
                // one byte, and it is applied to stream and productionData at once.
                BaseTypesSerialization.CreateFixedArrayWriter<byte>(20u, (s, v) => Network.WriteUInt8(s, v))(stream, productionData);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        private static void _SendSetConfigSimulateUsbPluggedReq(
                ILinkLayerClient ctrl,
                ushort sequenceId, bool simulatePlugged)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 4 = 1 id byte + 2 sequence bytes + 1 for the flag, so this length assumes WriteBool
            // writes a single byte.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, /*total stream length*/ 4u);
            try
            {
                Network.WriteUInt8(stream, /*msg id*/ 5);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteBool(stream, simulatePlugged);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        private static void _SendGetProductionDataRsp(
                ILinkLayerClient ctrl,
                ushort sequenceId, IfariGeneric.ExecuteResult executeResult, byte[] productionData)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 24 = 1 id + 2 sequence + 1 result + 20 data. The result comes before the data, and
            // HandleMessage reads them in that order.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, /*total stream length*/ 24u);
            try
            {
                Network.WriteUInt8(stream, /*msg id*/ 2);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, executeResult);
                BaseTypesSerialization.CreateFixedArrayWriter<byte>(20u, (s, v) => Network.WriteUInt8(s, v))(stream, productionData);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        private static void _SendSetProductionDataRsp(
                ILinkLayerClient ctrl,
                ushort sequenceId, IfariGeneric.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 4 = 1 id + 2 sequence + 1 result byte, with no further payload.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, /*total stream length*/ 4u);
            try
            {
                Network.WriteUInt8(stream, /*msg id*/ 4);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, executeResult);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        private static void _SendSetConfigSimulateUsbPluggedRsp(
                ILinkLayerClient ctrl,
                ushort sequenceId, IfariGeneric.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, /*total stream length*/ 4u);
            try
            {
                // Id 6 answers request id 5, following the pattern of request id plus one.
                Network.WriteUInt8(stream, /*msg id*/ 6);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, executeResult);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }



        /// <summary>
        /// The public senders repeat the null check and delegate to the private writers, which do
        /// all the encoding.
        /// </summary>
        public static void SendGetProductionDataReq(
                ILinkLayerClient ctrl,
                ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetProductionDataReq(ctrl, sequenceId);
        }

        public static void SendSetProductionDataReq(
                ILinkLayerClient ctrl,
                ushort sequenceId, byte[] productionData)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSetProductionDataReq(ctrl, sequenceId, productionData);
        }

        public static void SendSetConfigSimulateUsbPluggedReq(
                ILinkLayerClient ctrl,
                ushort sequenceId, bool simulatePlugged)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSetConfigSimulateUsbPluggedReq(ctrl, sequenceId, simulatePlugged);
        }

        public static void SendGetProductionDataRsp(
                ILinkLayerClient ctrl,
                ushort sequenceId, IfariGeneric.ExecuteResult executeResult, byte[] productionData)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetProductionDataRsp(ctrl, sequenceId, executeResult, productionData);
        }

        public static void SendSetProductionDataRsp(
                ILinkLayerClient ctrl,
                ushort sequenceId, IfariGeneric.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSetProductionDataRsp(ctrl, sequenceId, executeResult);
        }

        public static void SendSetConfigSimulateUsbPluggedRsp(
                ILinkLayerClient ctrl,
                ushort sequenceId, IfariGeneric.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSetConfigSimulateUsbPluggedRsp(ctrl, sequenceId, executeResult);
        }



        /// <summary>
        /// Reads the id first, and everything after it depends on which case matches, so the stream
        /// must be positioned at the start of a message.
        /// </summary>
        public static void HandleMessage(IIfariGenericMessageHandler handler, IStreamReader stream, ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");
            var msgId = Network.ReadUInt8(stream);
            // Starts as true; every known case overwrites it with the handler's answer, and the
            // unknown-id path returns before it is checked.
            var handlerAccepted = true;
            switch (msgId)
            {
             // Each case reads fields in exactly the order the matching sender writes them. For
             // example, id 3 reads 2 sequence bytes and then 20 data bytes, matching the 23-byte
             // write.
             case /*msg id*/        1:
                  {
                        IfariGeneric.GetProductionDataReq msg = new IfariGeneric.GetProductionDataReq();
                        msg.sequenceId = Network.ReadUInt16(stream);
                        handlerAccepted = handler.TryHandleGetProductionDataReq(msg);
                        break;
                  }
             case /*msg id*/        3:
                  {
                        IfariGeneric.SetProductionDataReq msg = new IfariGeneric.SetProductionDataReq();
                        msg.sequenceId = Network.ReadUInt16(stream);
                    // The reader consumes 20 elements of one byte each, matching the sender's
                    // fixed array length.
                    msg.productionData = BaseTypesSerialization.CreateFixedArrayReader(20u, s => Network.ReadUInt8(s))(stream);
                        handlerAccepted = handler.TryHandleSetProductionDataReq(msg);
                        break;
                  }
             case /*msg id*/        5:
                  {
                        IfariGeneric.SetConfigSimulateUsbPluggedReq msg = new IfariGeneric.SetConfigSimulateUsbPluggedReq();
                        msg.sequenceId = Network.ReadUInt16(stream);
                    // One flag byte follows the sequence id, matching the 4-byte request written
                    // by _SendSetConfigSimulateUsbPluggedReq.
                    msg.simulatePlugged = BaseTypesSerialization.ReadBool(stream);
                        handlerAccepted = handler.TryHandleSetConfigSimulateUsbPluggedReq(msg);
                        break;
                  }
             case /*msg id*/        2:
                  {
                        IfariGeneric.GetProductionDataRsp msg = new IfariGeneric.GetProductionDataRsp();
                        msg.sequenceId = Network.ReadUInt16(stream);
                    // The result byte is read before the data array, in the order
                    // _SendGetProductionDataRsp writes them.
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<IfariGeneric.ExecuteResult>(stream);
                    msg.productionData = BaseTypesSerialization.CreateFixedArrayReader(20u, s => Network.ReadUInt8(s))(stream);
                        handlerAccepted = handler.TryHandleGetProductionDataRsp(msg);
                        break;
                  }
             case /*msg id*/        4:
                  {
                        IfariGeneric.SetProductionDataRsp msg = new IfariGeneric.SetProductionDataRsp();
                        msg.sequenceId = Network.ReadUInt16(stream);
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<IfariGeneric.ExecuteResult>(stream);
                        handlerAccepted = handler.TryHandleSetProductionDataRsp(msg);
                        break;
                  }
             case /*msg id*/        6:
                  {
                        IfariGeneric.SetConfigSimulateUsbPluggedRsp msg = new IfariGeneric.SetConfigSimulateUsbPluggedRsp();
                        msg.sequenceId = Network.ReadUInt16(stream);
                    // The 4-byte replies for ids 4 and 6 carry only the result after the sequence
                    // id.
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<IfariGeneric.ExecuteResult>(stream);
                        handlerAccepted = handler.TryHandleSetConfigSimulateUsbPluggedRsp(msg);
                        break;
                  }
              // Unknown ids are logged and the method returns at once, so any remaining bytes are
              // left unread and no handler is called.
              default:
                  {
                        var descriptor = new HeaderDescriptorBuilder();
                        descriptor.Add("msgId", msgId);
                        log.WarnFormat("ignoring IfariGeneric protocol message ({0}) because we don't know how to parse",
                                descriptor.ToString());
                        return;
                  }
            }
            // A false from the handler means the message was parsed but not taken by this side; it
            // is only logged with its id, and no exception is raised.
            if (!handlerAccepted)
            {
                var descriptor = new HeaderDescriptorBuilder();
                descriptor.Add("msgId", msgId);
                log.WarnFormat("ignoring IfariGeneric protocol spurious message ({0})", descriptor.ToString());
            }
        }
    }
}
