/*
 * Public entry points of the Config protocol. The Send methods check the link-layer client and
 * pass their arguments to the private encoders in the other part of this partial class.
 * HandleMessage decodes one incoming message: it reads a one-byte message ID, reads the fields in
 * the same order the encoders write them, fills one of the nested message classes and calls the
 * matching TryHandle method. Unknown IDs, and messages the handler declines, are only logged as
 * warnings.
 */
using System;
using System.Runtime.CompilerServices;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    
    public static partial class Config
    {
        /// <summary>
        /// Sends ReadItemReq
        /// </summary>
        public static void SendReadItemReq(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            UInt16 groupId,
            UInt16 itemId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            
            // The private encoder writes message ID 1 followed by the three 16-bit fields, 7 bytes
            // in all.
            _SendReadItemReq(ctrl, sequenceId, groupId, itemId);
        }


        /// <summary>
        /// Sends WriteBeginReq
        /// </summary>
        public static void SendWriteBeginReq(
            ILinkLayerClient ctrl,
            UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            
            _SendWriteBeginReq(ctrl, sequenceId);
        }


        /// <summary>
        /// Sends WriteItemReq
        /// </summary>
        public static void SendWriteItemReq(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            UInt16 groupId,
            UInt16 itemId,
            byte[] value)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            
            // value must be non-null, because the encoder reads value.Length to size the message
            // before writing.
            _SendWriteItemReq(ctrl, sequenceId, groupId, itemId, value);
        }


        /// <summary>
        /// Sends WriteEndReq
        /// </summary>
        public static void SendWriteEndReq(
            ILinkLayerClient ctrl,
            UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            
            _SendWriteEndReq(ctrl, sequenceId);
        }


        /// <summary>
        /// Sends ReadItemRsp
        /// </summary>
        public static void SendReadItemRsp(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            ReadResult result,
            byte[] value)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            
            // Encoded as message ID 2, with the result as one byte and value behind a 32-bit
            // length prefix.
            _SendReadItemRsp(ctrl, sequenceId, result, value);
        }


        /// <summary>
        /// Sends WriteBeginRsp
        /// </summary>
        public static void SendWriteBeginRsp(
            ILinkLayerClient ctrl,
            UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            
            _SendWriteBeginRsp(ctrl, sequenceId);
        }


        /// <summary>
        /// Sends WriteItemRsp
        /// </summary>
        public static void SendWriteItemRsp(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            WriteResult result)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            
            _SendWriteItemRsp(ctrl, sequenceId, result);
        }


        /// <summary>
        /// Sends WriteEndRsp
        /// </summary>
        public static void SendWriteEndRsp(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            WriteEndResult result)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            
            _SendWriteEndRsp(ctrl, sequenceId, result);
        }


        public static void HandleMessage(IConfigMessageHandler handler, IStreamReader stream, ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");

            // IDs come in pairs: each request uses an odd ID and its response the next even one,
            // such as ReadItemReq 1 and ReadItemRsp 2. A new message needs a new case here and a
            // matching encoder.
            byte msgId = Network.ReadUInt8(stream);
            bool handled;

            switch (msgId)
            {
                case 1:
                    {
                        ReadItemReq data = new ReadItemReq();

                        // Fields must be read in exactly the order the encoder writes them; a
                        // mismatch shifts every later field.
                        data.sequenceId = Network.ReadUInt16(stream);
                        data.groupId = Network.ReadUInt16(stream);
                        data.itemId = Network.ReadUInt16(stream);

                        handled = handler.TryHandleReadItemReq(data);
                    }
                    break;

                case 5:
                    {
                        WriteBeginReq data = new WriteBeginReq();

                        data.sequenceId = Network.ReadUInt16(stream);

                        handled = handler.TryHandleWriteBeginReq(data);
                    }
                    break;

                case 3:
                    {
                        WriteItemReq data = new WriteItemReq();

                        data.sequenceId = Network.ReadUInt16(stream);
                        data.groupId = Network.ReadUInt16(stream);
                        data.itemId = Network.ReadUInt16(stream);
                        // A 32-bit length comes first, then that many bytes, each read with
                        // ReadUInt8. This matches the 4 + value.Length bytes the encoder reserves.
                        data.value = BaseTypesSerialization.CreateDynamicArrayReader(
                            Network.ReadUInt32,
                            Network.ReadUInt8
                            )(stream);

                        handled = handler.TryHandleWriteItemReq(data);
                    }
                    break;

                case 7:
                    {
                        WriteEndReq data = new WriteEndReq();

                        data.sequenceId = Network.ReadUInt16(stream);

                        handled = handler.TryHandleWriteEndReq(data);
                    }
                    break;

                case 2:
                    {
                        ReadItemRsp data = new ReadItemRsp();

                        data.sequenceId = Network.ReadUInt16(stream);
                        // Enum values travel as one byte, matching the byte-backed enums declared
                        // in the protocol part.
                        data.result = BaseTypesSerialization.ReadEnum8<ReadResult>(stream);
                        data.value = BaseTypesSerialization.CreateDynamicArrayReader(
                            Network.ReadUInt32,
                            Network.ReadUInt8
                            )(stream);

                        handled = handler.TryHandleReadItemRsp(data);
                    }
                    break;

                case 6:
                    {
                        WriteBeginRsp data = new WriteBeginRsp();

                        data.sequenceId = Network.ReadUInt16(stream);

                        handled = handler.TryHandleWriteBeginRsp(data);
                    }
                    break;

                case 4:
                    {
                        WriteItemRsp data = new WriteItemRsp();

                        data.sequenceId = Network.ReadUInt16(stream);
                        data.result = BaseTypesSerialization.ReadEnum8<WriteResult>(stream);

                        handled = handler.TryHandleWriteItemRsp(data);
                    }
                    break;

                case 8:
                    {
                        WriteEndRsp data = new WriteEndRsp();

                        data.sequenceId = Network.ReadUInt16(stream);
                        data.result = BaseTypesSerialization.ReadEnum8<WriteEndResult>(stream);

                        handled = handler.TryHandleWriteEndRsp(data);
                    }
                    break;


                default:
                    // Returning here skips the unhandled warning below and leaves any payload
                    // bytes of the unknown message unread.
                    log.WarnFormat("ignoring Config protocol message ({0}) because we don't know how to parse",
                        new HeaderDescriptorBuilder() {{"msgId", msgId}}.ToString());

                    return;
            }

            // Every known case sets handled after calling the handler, so false here means the
            // handler declined the message; only a warning follows.
            if (!handled)
                log.WarnFormat("ignoring Config protocol spurious message ({0})",
                        new HeaderDescriptorBuilder() { { "msgId", msgId } }.ToString());
        }

        /// <summary>
        /// Plain field containers that HandleMessage fills in wire order. Each one carries the
        /// sequence ID that RequestQueue uses to find the waiting request.
        /// </summary>
        public class ReadItemReq
        {
            public UInt16 sequenceId;
            public UInt16 groupId;
            public UInt16 itemId;
        }

        public class WriteBeginReq
        {
            public UInt16 sequenceId;
        }

        public class WriteItemReq
        {
            public UInt16 sequenceId;
            public UInt16 groupId;
            public UInt16 itemId;
            public byte[] value;
        }

        public class WriteEndReq
        {
            public UInt16 sequenceId;
        }

        public class ReadItemRsp
        {
            public UInt16 sequenceId;
            public ReadResult result;
            public byte[] value;
        }

        public class WriteBeginRsp
        {
            public UInt16 sequenceId;
        }

        public class WriteItemRsp
        {
            public UInt16 sequenceId;
            public WriteResult result;
        }

        public class WriteEndRsp
        {
            public UInt16 sequenceId;
            /// <summary>
            /// Filled from the single result byte that follows the sequence ID.
            /// </summary>
            public WriteEndResult result;
        }
    }
}
