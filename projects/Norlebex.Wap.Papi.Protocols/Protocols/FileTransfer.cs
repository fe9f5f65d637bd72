/*
 * Encodes and decodes the messages of a file-transfer protocol carried over a link layer: four
 * request/response pairs (supported file types, start, finish, pending status) plus a fragment
 * indication. Each public Send method checks its client and calls a private writer. That writer
 * reserves a fixed-size buffer with WriteBegin, writes a one-byte message id and then the fields
 * in order, finalizes the message, and calls WriteEnd in a finally block. HandleMessage reads the
 * same id byte, rebuilds the matching message object field by field in the writer's order, and
 * passes it to an IFileTransferMessageHandler. The supported-file-types response is the only list
 * message, and it is split into as many messages as the peer's maximum message size requires.
 */
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Norlebex.Wap.Papi.Protocols
{
    public static class FileTransfer
    {
        /// <summary>
        /// Values travel as 2-byte fields through WriteEnum16 and ReadEnum16, which matches the
        /// UInt16 underlying type.
        /// </summary>
        public enum FileType : UInt16
        {
            Bootloader = 1,
            Application = 2,
            DefaultConfig = 3,
            DefaultConfigPart = 4,
            HIBANFirmware = 5,
            HIBAN2Firmware = 6,
        }
        /// <summary>
        /// The status enums are byte-based and go on the wire as single bytes through WriteEnum8,
        /// and ReadEnum8 maps them back.
        /// </summary>
        public enum StartTransferStatus : byte
        {
            Ok = 0,
            UnknownFileType = 1,
            StartRejected = 2,
        }
        public enum FinishTransferStatus : byte
        {
            Ok = 0,
            NoTransferPending = 1,
            TransferIncomplete = 2,
            TransferCorrupt = 3,
            CommitWriteError = 4,
        }
        public enum PendingTransferStatus : byte
        {
            NoTransferPending = 0,
            WaitingForFragments = 1,
            WaitingForCompletionRequest = 2,
        }
        public enum GetSupportedFileTypesStatus : byte
        {
            Ok = 0,
            Overflow = 1,
        }
        /// <summary>
        /// Holds either a whole list or one received slice of it. Length is the item count of the
        /// full list, Iterator is the list index of the slice's first item, and IteratorLength is
        /// the number of items in the slice.
        /// </summary>
        public class FileTypeList
        {
            public UInt16 Length { get; set; }
            public UInt16 Iterator { get; set; }
            public UInt16 IteratorLength { get; set; }
            public FileType[] Elements { get; set; }
            public FileTypeList(FileType[] elements)
            {
                Guard.ArgumentNotNull(elements, "elements");
                // Length is UInt16, so without this check the cast below would truncate; for
                // example, 65 536 items would wrap to a Length of 0.
                if (elements.Length > UInt16.MaxValue)
                {
                    throw new ArgumentException(Format.Invariant("cannot handle array lengths larger than {0} (received: {1})", UInt16.MaxValue, elements.Length));
                }
                Iterator = 0;
                IteratorLength = 0;
                Elements = elements;
                Length = (UInt16)elements.Length;
            }
            /// <summary>
            /// Used when decoding. Elements holds only the received slice, so Elements[0] stands
            /// for list position Iterator, not position 0.
            /// </summary>
            public FileTypeList(UInt16 length, UInt16 iterator, UInt16 iteratorLength)
            {
                Iterator = iterator;
                IteratorLength = iteratorLength;
                Elements = new FileType[iteratorLength];
                Length = length;
            }
        }

        /// <summary>
        /// Plain field containers for the messages. In every message, sequenceId is written right
        /// after the id byte.
        /// </summary>
        public class GetSupportedFileTypesReq
        {
            public UInt16 sequenceId;
        }
        public class StartTransferReq
        {
            public UInt16 sequenceId;
            public UInt32 size;
            public FileType type;
        }
        public class FinishTransferReq
        {
            public UInt16 sequenceId;
        }
        public class GetPendingTransferStatusReq
        {
            public UInt16 sequenceId;
        }
        /// <summary>
        /// Implements IListMessage so list handling can read the total count, the slice start and
        /// the slice items. On a decoded message, FragmentData is the Elements array built by
        /// HandleMessage, which holds only the current slice.
        /// </summary>
        public class GetSupportedFileTypesRsp : IListMessage<FileType>
        {
            public UInt16 sequenceId;
            public GetSupportedFileTypesStatus status;
            public FileTypeList fileTypes;


            uint IListMessage<FileType>.TotalLength
            {
                get { return fileTypes.Length; }
            }

            uint IListMessage<FileType>.FragmentStart
            {
                get { return fileTypes.Iterator; }
            }

            FileType[] IListMessage<FileType>.FragmentData
            {
                get
                {
                    return fileTypes.Elements;
                }
                set
                {
                    fileTypes.Elements = value;
                }
            }
        }

        public class StartTransferRsp
        {
            public UInt16 sequenceId;
            public StartTransferStatus status;
            public UInt32 finishTransferProcessingTimeMs;
        }
        public class FinishTransferRsp
        {
            public UInt16 sequenceId;
            public FinishTransferStatus status;
        }
        public class GetPendingTransferStatusRsp
        {
            public UInt16 sequenceId;
            public PendingTransferStatus status;
            public UInt32 lastProcessedFragment;
        }
        public class FragmentInd
        {
            public UInt16 sequenceId;
            public UInt32 sequenceNbr;
            public byte[] data;
        }

        /// <summary>
        /// Each private writer reserves exactly the bytes it writes; here the id byte plus the
        /// 2-byte sequence id gives 3. The try/finally ensures WriteEnd follows every WriteBegin,
        /// even if a write or FinalizeMessage throws.
        /// </summary>
        static void _SendGetSupportedFileTypesReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                Network.WriteUInt8(stream, 30);
                Network.WriteUInt16(stream, sequenceId);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        static void _SendStartTransferReq(ILinkLayerClient ctrl, UInt16 sequenceId, UInt32 size, FileType type)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // The 9 bytes are the id (1), sequence id (2), size (4) and file type (2).
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 9);
            try
            {
                Network.WriteUInt8(stream, 1);
                Network.WriteUInt16(stream, sequenceId);
                Network.WriteUInt32(stream, size);
                BaseTypesSerialization.WriteEnum16(stream, type);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        static void _SendFinishTransferReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // Uses the same 3-byte layout as the other requests; only the id byte differs.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                Network.WriteUInt8(stream, 5);
                Network.WriteUInt16(stream, sequenceId);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        static void _SendGetPendingTransferStatusReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                Network.WriteUInt8(stream, 3);
                Network.WriteUInt16(stream, sequenceId);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Writes one slice of the list, not the whole list. The items are taken from Elements
        /// starting at Iterator, so the caller must set Iterator and IteratorLength before each
        /// call.
        /// </summary>
        static void _SendGetSupportedFileTypesRsp(ILinkLayerClient ctrl, UInt16 sequenceId, GetSupportedFileTypesStatus status, FileTypeList fileTypes)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // Reserves 10 header bytes (id 1, sequence id 2, status 1, then Length, Iterator and
            // IteratorLength at 2 each) plus 2 bytes per item in the slice.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 10 + (uint)fileTypes.IteratorLength * 2);
            try
            {
                Network.WriteUInt8(stream, 31);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, status);
                Guard.ArgumentNotNull(fileTypes.Elements, "fileTypes.Elements");
                Network.WriteUInt16(stream, fileTypes.Length);
                Network.WriteUInt16(stream, fileTypes.Iterator);
                Network.WriteUInt16(stream, fileTypes.IteratorLength);
                for (UInt16 i = 0; i < fileTypes.IteratorLength; i++)
                {
                    BaseTypesSerialization.WriteEnum16(stream, fileTypes.Elements[fileTypes.Iterator + i]);
                }
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        static void _SendStartTransferRsp(ILinkLayerClient ctrl, UInt16 sequenceId, StartTransferStatus status, UInt32 finishTransferProcessingTimeMs)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // The 8 bytes are the id (1), sequence id (2), status (1) and processing time (4).
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 8);
            try
            {
                Network.WriteUInt8(stream, 2);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, status);
                Network.WriteUInt32(stream, finishTransferProcessingTimeMs);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        static void _SendFinishTransferRsp(ILinkLayerClient ctrl, UInt16 sequenceId, FinishTransferStatus status)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // The 4 bytes are the id, the 2-byte sequence id and the status.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(stream, 6);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, status);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        static void _SendGetPendingTransferStatusRsp(ILinkLayerClient ctrl, UInt16 sequenceId, PendingTransferStatus status, UInt32 lastProcessedFragment)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // Uses 8 bytes with the same layout as the start-transfer response: id, sequence id,
            // status, then a 4-byte fragment number.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 8);
            try
            {
                Network.WriteUInt8(stream, 4);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, status);
                Network.WriteUInt32(stream, lastProcessedFragment);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        static void _SendFragmentInd(ILinkLayerClient ctrl, UInt16 sequenceId, UInt32 sequenceNbr, byte[] data)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // The payload is written as a 4-byte count followed by the bytes. That gives 7 header
            // bytes (id 1, sequence id 2, sequence number 4), plus 4, plus data.Length; a 100-byte
            // fragment therefore reserves 111 bytes.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 7 + (4 + (uint)data.Length));
            try
            {
                Network.WriteUInt8(stream, 10);
                Network.WriteUInt16(stream, sequenceId);
                Network.WriteUInt32(stream, sequenceNbr);
                // Builds a writer for a UInt32 count prefix and UInt8 elements. HandleMessage
                // reads this back with the matching dynamic array reader.
                BaseTypesSerialization.CreateDynamicArrayWriter<uint, byte>(Network.WriteUInt32, Network.WriteUInt8)(stream, data);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Each public sender repeats the null check and then delegates to the private writer of
        /// the same name.
        /// </summary>
        public static void SendGetSupportedFileTypesReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetSupportedFileTypesReq(ctrl, sequenceId);
        }
        public static void SendStartTransferReq(ILinkLayerClient ctrl, UInt16 sequenceId, UInt32 size, FileType type)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendStartTransferReq(ctrl, sequenceId, size, type);
        }
        public static void SendFinishTransferReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendFinishTransferReq(ctrl, sequenceId);
        }
        public static void SendGetPendingTransferStatusReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetPendingTransferStatusReq(ctrl, sequenceId);
        }
        /// <summary>
        /// Splits the list into as many messages as the peer's MaxMsgSize allows and sends them in
        /// order, all under the same sequence id and status. It changes Iterator and IteratorLength
        /// on the caller's list, so after it returns they describe the last slice sent.
        /// </summary>
        public static void SendGetSupportedFileTypesRsp(ILinkLayerClient ctrl, UInt16 sequenceId, GetSupportedFileTypesStatus status, FileTypeList fileTypes)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var target = fileTypes;
            // A slice needs 10 header bytes plus 2 per item, so 12 is the smallest size that can
            // carry one item.
            if (ctrl.MaxMsgSize < 12)
            {
                throw new ArgumentException("Remote buffer too small for sending list message.");
            }
            // For example, a MaxMsgSize of 20 gives maxChunk 5. A list of 12 then gives chunkCount
            // 2, remainingLength 2, roundCount 3, and the slices (0,5), (5,5) and (10,2). A list
            // of 10 gives 2 rounds with no remainder.
            var maxChunk = (ctrl.MaxMsgSize - 10) / 2;
            ushort chunkCount = (ushort)(target.Length / maxChunk);
            ushort remainingLength = (ushort)(target.Length % maxChunk);
            // An empty list still gets one round, so the peer receives a message with Length 0 and
            // no items.
            ushort roundCount = (ushort)(chunkCount + (remainingLength > 0 || target.Length == 0 ? 1 : 0));
            // This value is used only in full rounds (round < chunkCount). Those rounds exist only
            // when Length is at least maxChunk, so the value equals maxChunk there.
            ushort bufferSize = (ushort)(maxChunk < target.Length ? maxChunk : target.Length);
            // Both values are reset to 0 because each round advances Iterator by the previous
            // IteratorLength; the reset makes the first slice start at index 0.
            target.IteratorLength = 0;
            target.Iterator = 0;

            for (ushort round = 0; round < roundCount; round++)
            {
                target.Iterator = (ushort)(target.Iterator + target.IteratorLength);
                target.IteratorLength = (ushort)(round < chunkCount ? bufferSize : remainingLength);
                // fileTypes and target are the same object, so the writer sees the slice that was
                // just set.
                _SendGetSupportedFileTypesRsp(ctrl, sequenceId, status, fileTypes);
            }
        }
        public static void SendStartTransferRsp(ILinkLayerClient ctrl, UInt16 sequenceId, StartTransferStatus status, UInt32 finishTransferProcessingTimeMs)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendStartTransferRsp(ctrl, sequenceId, status, finishTransferProcessingTimeMs);
        }
        public static void SendFinishTransferRsp(ILinkLayerClient ctrl, UInt16 sequenceId, FinishTransferStatus status)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendFinishTransferRsp(ctrl, sequenceId, status);
        }
        public static void SendGetPendingTransferStatusRsp(ILinkLayerClient ctrl, UInt16 sequenceId, PendingTransferStatus status, UInt32 lastProcessedFragment)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetPendingTransferStatusRsp(ctrl, sequenceId, status, lastProcessedFragment);
        }
        public static void SendFragmentInd(ILinkLayerClient ctrl, UInt16 sequenceId, UInt32 sequenceNbr, byte[] data)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendFragmentInd(ctrl, sequenceId, sequenceNbr, data);
        }

        /// <summary>
        /// Reads the one-byte message id and decodes the fields in the order the matching writer
        /// emitted them. It then calls the handler's TryHandle method for that message. An unknown
        /// id is logged and the rest of the message is left unread. A handler that returns false is
        /// logged as a spurious message. Both cases produce only a warning, not an exception.
        /// </summary>
        public static void HandleMessage(IFileTransferMessageHandler handler, IStreamReader stream, ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");
            byte msgId = Network.ReadUInt8(stream);
            bool handled;
            if (msgId == 30)
            {
                GetSupportedFileTypesReq param0 = new GetSupportedFileTypesReq();
                param0.sequenceId = Network.ReadUInt16(stream);
                handled = handler.TryHandleGetSupportedFileTypesReq(param0);
            }
            else if (msgId == 1)
            {
                StartTransferReq param1 = new StartTransferReq();
                param1.sequenceId = Network.ReadUInt16(stream);
                param1.size = Network.ReadUInt32(stream);
                param1.type = BaseTypesSerialization.ReadEnum16<FileType>(stream);
                handled = handler.TryHandleStartTransferReq(param1);
            }
            else if (msgId == 5)
            {
                FinishTransferReq param2 = new FinishTransferReq();
                param2.sequenceId = Network.ReadUInt16(stream);
                handled = handler.TryHandleFinishTransferReq(param2);
            }
            else if (msgId == 3)
            {
                GetPendingTransferStatusReq param3 = new GetPendingTransferStatusReq();
                param3.sequenceId = Network.ReadUInt16(stream);
                handled = handler.TryHandleGetPendingTransferStatusReq(param3);
            }
            else if (msgId == 31)
            {
                GetSupportedFileTypesRsp param4 = new GetSupportedFileTypesRsp();
                param4.sequenceId = Network.ReadUInt16(stream);
                param4.status = BaseTypesSerialization.ReadEnum8<GetSupportedFileTypesStatus>(stream);
                // The three list counters are read before the items. The loop then reads exactly
                // IteratorLength items into the slice array, and Length and Iterator tell the
                // handler where the slice sits in the full list.
                var length = Network.ReadUInt16(stream);
                var iterator = Network.ReadUInt16(stream);
                var iteratorLength = Network.ReadUInt16(stream);
                param4.fileTypes = new FileTypeList(length, iterator, iteratorLength);
                for (ushort i = 0; i < param4.fileTypes.IteratorLength; i++)
                {
                    param4.fileTypes.Elements[i] = BaseTypesSerialization.ReadEnum16<FileType>(stream);
                }
                handled = handler.TryHandleGetSupportedFileTypesRsp(param4);
            }
            else if (msgId == 2)
            {
                StartTransferRsp param5 = new StartTransferRsp();
                param5.sequenceId = Network.ReadUInt16(stream);
                param5.status = BaseTypesSerialization.ReadEnum8<StartTransferStatus>(stream);
                param5.finishTransferProcessingTimeMs = Network.ReadUInt32(stream);
                handled = handler.TryHandleStartTransferRsp(param5);
            }
            else if (msgId == 6)
            {
                FinishTransferRsp param6 = new FinishTransferRsp();
                param6.sequenceId = Network.ReadUInt16(stream);
                param6.status = BaseTypesSerialization.ReadEnum8<FinishTransferStatus>(stream);
                handled = handler.TryHandleFinishTransferRsp(param6);
            }
            else if (msgId == 4)
            {
                GetPendingTransferStatusRsp param7 = new GetPendingTransferStatusRsp();
                param7.sequenceId = Network.ReadUInt16(stream);
                param7.status = BaseTypesSerialization.ReadEnum8<PendingTransferStatus>(stream);
                param7.lastProcessedFragment = Network.ReadUInt32(stream);
                handled = handler.TryHandleGetPendingTransferStatusRsp(param7);
            }
            else if (msgId == 10)
            {
                FragmentInd param8 = new FragmentInd();
                param8.sequenceId = Network.ReadUInt16(stream);
                param8.sequenceNbr = Network.ReadUInt32(stream);
                // Reads a 4-byte count and then that many bytes, mirroring the writer in
                // _SendFragmentInd.
                param8.data = BaseTypesSerialization.CreateDynamicArrayReader<uint, byte>(Network.ReadUInt32, Network.ReadUInt8)(stream);
                handled = handler.TryHandleFragmentInd(param8);
            }
            else
            {
                // The message body is not consumed here, and the method returns right after
                // logging.
                var hb = new HeaderDescriptorBuilder();
                hb.Add("msgId", msgId);
                log.WarnFormat("ignoring FileTransfer protocol message ({0}) because we don't know how to parse", hb.ToString());
                return;
            }
            if (!handled)
            {
                var hb = new HeaderDescriptorBuilder();
                hb.Add("msgId", msgId);
                log.WarnFormat("ignoring FileTransfer protocol spurious message ({0})", hb.ToString());
            }
        }
    }
}
