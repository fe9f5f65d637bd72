/*
 * Encodes and decodes the Fitting protocol messages sent over a link-layer client. Each public
 * Send method checks the client and hands its fields to a private writer. That writer reserves an
 * exact byte size with WriteBegin, writes a one-byte message id, the sequence id and the fields in
 * a fixed order, finalizes the message, and releases the writer with WriteEnd in a finally block.
 * The two list messages carry a byte payload described by Data and are split into fragments that
 * each fit the client's MaxMsgSize. HandleMessage does the reverse: it reads the id, rebuilds the
 * matching message class field by field in the writer's order, and passes it to the handler,
 * logging ids it cannot parse and messages the handler declines.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Protocols;

#region schemas/Fitting.cs


namespace Norlebex.Wap.Papi.Protocols
{
    public static class Fitting
    {
        /// <summary>
        /// Describes a byte payload and a window into it: Length is the whole payload size,
        /// Iterator is the offset where the current fragment starts, and IteratorLength is that
        /// fragment's byte count. When sending, Elements is indexed by absolute offset, so it must
        /// hold the whole payload. When received, Elements holds only the one fragment, while
        /// Iterator keeps that fragment's absolute start.
        /// </summary>
        public class Data
        {
            public uint Length { get; set; }
            public uint Iterator { get; set; }
            public uint IteratorLength { get; set; }
            public byte[] Elements { get; set; }

            /// <summary>
            /// Wraps a complete payload. Length is taken from the array, and the window stays empty
            /// until a list Send method sets it.
            /// </summary>
            public Data(byte[] elements)
            {
                Guard.ArgumentNotNull(elements, "elements");
                Iterator = 0;
                IteratorLength = 0;
                Elements = elements;
                Length = (uint)elements.Length;
            }
            /// <summary>
            /// Allocates Elements for one fragment only (iteratorLength bytes), while Length
            /// records the total; the window fields are stored as given.
            /// </summary>
            public Data(uint length, uint iterator, uint iteratorLength)
            {
                Iterator = iterator;
                IteratorLength = iteratorLength;
                Elements = new byte[iteratorLength];
                Length = length;
            }
        }
        /// <summary>
        /// Serialized as a single byte by WriteEnum8 and read back by ReadEnum8; the defined values
        /// run from 0 to 2.
        /// </summary>
        public enum ErrorType: byte
        {
            OK = 0,
            FittingDeviceSwitchedOff,
            NeckloopOpen,
        }

        /// <summary>
        /// In each message class the fields are listed in the order they follow the message id on
        /// the wire.
        /// </summary>
        public class OrderRequestStartReq
        {
            public UInt16 sequenceId;
            public byte sequenceNumber;
            public uint requestLength;
            public uint maxConfirmLength;
        }
        public class OrderConfirmStartReq
        {
            public UInt16 sequenceId;
            public byte status;
            public byte sequenceNumber;
            public uint confirmLength;
        }
        public class OrderRequestStartRsp
        {
            public UInt16 sequenceId;
            public bool accept;
        }
        public class OrderConfirmStartRsp
        {
            public UInt16 sequenceId;
            public bool accept;
        }
        public class OrderRequestStartV2Ind
        {
            public UInt16 sequenceId;
            public byte sequenceNumber;
            public uint requestLength;
            public uint maxConfirmLength;
        }
        /// <summary>
        /// Exposes the payload window through IListMessage&lt;byte&gt;. TotalLength, FragmentStart
        /// and FragmentData map to data's Length, Iterator and Elements, and setting FragmentData
        /// replaces data.Elements. data must be assigned before any of these members is used.
        /// </summary>
        public class OrderRequestInd: IListMessage<byte>
        {
            public UInt16 sequenceId;
            public Data data; 
      
      
            uint IListMessage<byte>.TotalLength
            {
                get { return data.Length; }
            }
            uint IListMessage<byte>.FragmentStart
            {
                get { return data.Iterator; }
            }
            byte[] IListMessage<byte>.FragmentData
            {
                get { return data.Elements; }
                set { data.Elements = value; }
            }
        }
        public class OrderConfirmStartV2Ind
        {
            public UInt16 sequenceId;
            public byte status;
            public byte sequenceNumber;
            public uint confirmLength;
        }
        public class OrderConfirmInd: IListMessage<byte>
        {
            public UInt16 sequenceId;
            public Data data; 
      
      
            uint IListMessage<byte>.TotalLength
            {
                get { return data.Length; }
            }
            uint IListMessage<byte>.FragmentStart
            {
                get { return data.Iterator; }
            }
            byte[] IListMessage<byte>.FragmentData
            {
                get { return data.Elements; }
                set { data.Elements = value; }
            }
        }
        /// <summary>
        /// The size reserved for this message allows one byte ahead of the nodes for the array's
        /// count. InstrumentLostP3Ind has the same layout under a different message id.
        /// </summary>
        public class InstrumentLostInd
        {
            public UInt16 sequenceId;
            public byte[] nodes;
        }
        public class InstrumentLostP3Ind
        {
            public UInt16 sequenceId;
            public byte[] nodes;
        }
        /// <summary>
        /// value is carried as one plain byte after errorType and is not interpreted in this code.
        /// </summary>
        public class FittingDeviceErrorInd
        {
            public UInt16 sequenceId;
            public ErrorType errorType;
            public byte value;
        }

        /// <summary>
        /// Reserves 12 bytes: id 1 (1 byte), sequenceId (2), sequenceNumber (1), requestLength (4)
        /// and maxConfirmLength (4). The reserved size has to match what is written. Changing a
        /// field therefore means changing this count and the matching case in HandleMessage as
        /// well.
        /// </summary>
        private static void _SendOrderRequestStartReq(ILinkLayerClient ctrl, UInt16 sequenceId, byte sequenceNumber, uint requestLength, uint maxConfirmLength)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 12);
            try {
                Network.WriteUInt8(stream, 1);
                Network.WriteUInt16(stream, sequenceId);
                Network.WriteUInt8(stream, sequenceNumber);
                Network.WriteUInt32(stream, requestLength);
                Network.WriteUInt32(stream, maxConfirmLength);
                // FinalizeMessage is reached only when every write succeeds. If a write throws,
                // the finally block still calls WriteEnd, so the link layer's writer is released
                // either way.
                stream.FinalizeMessage();
            }
            finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Reserves 9 bytes: id 4, sequenceId (2), status (1), sequenceNumber (1) and confirmLength
        /// (4).
        /// </summary>
        private static void _SendOrderConfirmStartReq(ILinkLayerClient ctrl, UInt16 sequenceId, byte status,
                                              byte sequenceNumber, uint confirmLength)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 9);
            try {
                Network.WriteUInt8(stream, 4);
                Network.WriteUInt16(stream, sequenceId);
                Network.WriteUInt8(stream, status);
                Network.WriteUInt8(stream, sequenceNumber);
                Network.WriteUInt32(stream, confirmLength);
                stream.FinalizeMessage();
            }
            finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Reserves 4 bytes: id 2, sequenceId (2) and one byte for accept.
        /// </summary>
        private static void _SendOrderRequestStartRsp(ILinkLayerClient ctrl, UInt16 sequenceId, bool accept)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try {
                Network.WriteUInt8(stream, 2);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteBool(stream, accept);
                stream.FinalizeMessage();
            }
            finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Same 4-byte layout as the request-start response; only the id, 5, tells them apart.
        /// </summary>
        private static void _SendOrderConfirmStartRsp(ILinkLayerClient ctrl, UInt16 sequenceId, bool accept)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try {
                Network.WriteUInt8(stream, 5);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteBool(stream, accept);
                stream.FinalizeMessage();
            }
            finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Same 12-byte layout as OrderRequestStartReq, sent under id 17.
        /// </summary>
        private static void _SendOrderRequestStartV2Ind(ILinkLayerClient ctrl, UInt16 sequenceId,
                                                byte sequenceNumber, uint requestLength, uint maxConfirmLength)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 12);
            try {
                Network.WriteUInt8(stream, 17);
                Network.WriteUInt16(stream, sequenceId);
                Network.WriteUInt8(stream, sequenceNumber);
                Network.WriteUInt32(stream, requestLength);
                Network.WriteUInt32(stream, maxConfirmLength);
                stream.FinalizeMessage();
            }
            finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Writes one fragment: 15 header bytes plus IteratorLength payload bytes. The header is id
        /// 3, sequenceId, then Length, Iterator and IteratorLength at 4 bytes each. Bytes are taken
        /// from Elements starting at Iterator, so Iterator 25 with IteratorLength 10 sends
        /// Elements[25] through Elements[34].
        /// </summary>
        private static void _SendOrderRequestInd(ILinkLayerClient ctrl, UInt16 sequenceId, Data data)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 15+data.IteratorLength);
            try {
                Network.WriteUInt8(stream, 3);
                Network.WriteUInt16(stream, sequenceId);
                // This check sits inside the try, after WriteBegin, so a null Elements still
                // releases the writer through WriteEnd.
                Guard.ArgumentNotNull(data.Elements, "data.Elements");

                Network.WriteUInt32(stream, data.Length);
                Network.WriteUInt32(stream, data.Iterator);
                Network.WriteUInt32(stream, data.IteratorLength);
                for(uint i=0; i<data.IteratorLength; i++)
                {
                    Network.WriteUInt8(stream, data.Elements[data.Iterator + i]);
                }
                stream.FinalizeMessage();
            }
            finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Same 9-byte layout as OrderConfirmStartReq, sent under id 18.
        /// </summary>
        private static void _SendOrderConfirmStartV2Ind(ILinkLayerClient ctrl, UInt16 sequenceId,
                                                byte status, byte sequenceNumber, uint confirmLength)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 9);
            try {
                Network.WriteUInt8(stream, 18);
                Network.WriteUInt16(stream, sequenceId);
                Network.WriteUInt8(stream, status);
                Network.WriteUInt8(stream, sequenceNumber);
                Network.WriteUInt32(stream, confirmLength);
                stream.FinalizeMessage();
            }
            finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Same fragment layout and 15-byte header as _SendOrderRequestInd, sent under id 6.
        /// </summary>
        private static void _SendOrderConfirmInd(ILinkLayerClient ctrl, UInt16 sequenceId, Data data)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 15+data.IteratorLength);
            try {
                Network.WriteUInt8(stream, 6);
                Network.WriteUInt16(stream, sequenceId);
                Guard.ArgumentNotNull(data.Elements, "data.Elements");

                Network.WriteUInt32(stream, data.Length);
                Network.WriteUInt32(stream, data.Iterator);
                Network.WriteUInt32(stream, data.IteratorLength);
                for(uint i=0; i<data.IteratorLength; i++)
                {
                    Network.WriteUInt8(stream, data.Elements[data.Iterator + i]);
                }
                stream.FinalizeMessage();
            }
            finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        private static void _SendInstrumentLostInd(ILinkLayerClient ctrl, UInt16 sequenceId, byte[] nodes)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // Reserves 3 header bytes, one byte for the array's count and one byte per node, so 4
            // nodes reserve 8 bytes. nodes is dereferenced here, before WriteBegin and the try, so
            // it must not be null.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, (uint)(3 + (1 + (nodes).Length)));
            try {
                Network.WriteUInt8(stream, 7);
                Network.WriteUInt16(stream, sequenceId);
                var Writer_nodes = BaseTypesSerialization.CreateDynamicArrayWriter<byte, byte>(Network.WriteUInt8, Network.WriteUInt8);
                Writer_nodes(stream, nodes);
                stream.FinalizeMessage();
            }
            finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Identical to _SendInstrumentLostInd except for the message id, 8.
        /// </summary>
        private static void _SendInstrumentLostP3Ind(ILinkLayerClient ctrl, UInt16 sequenceId, byte[] nodes)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, (uint)(3 + (1 + (nodes).Length)));
            try {
                Network.WriteUInt8(stream, 8);
                Network.WriteUInt16(stream, sequenceId);
                var Writer_nodes = BaseTypesSerialization.CreateDynamicArrayWriter<byte, byte>(Network.WriteUInt8, Network.WriteUInt8);
                Writer_nodes(stream, nodes);
                stream.FinalizeMessage();
            }
            finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Reserves 5 bytes: id 9, sequenceId (2), errorType as one byte, and value.
        /// </summary>
        private static void _SendFittingDeviceErrorInd(ILinkLayerClient ctrl, UInt16 sequenceId, ErrorType errorType, byte value)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try {
                Network.WriteUInt8(stream, 9);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, errorType);
                Network.WriteUInt8(stream, value);
                stream.FinalizeMessage();
            }
            finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// FittingChannel.cs C# stub implementation sending a OrderRequestStartReq message
        /// </summary>
        public static void SendOrderRequestStartReq(ILinkLayerClient ctrl, UInt16 sequenceId, byte sequenceNumber, uint requestLength, uint maxConfirmLength)
        {
            // Every public Send that does not fragment repeats the private writer's null check and
            // then delegates with its arguments unchanged.
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendOrderRequestStartReq(ctrl, sequenceId, sequenceNumber, requestLength, maxConfirmLength);
        } 
       /// <summary>
        /// FittingChannel.cs C# stub implementation sending a OrderConfirmStartReq message
        /// </summary>
        public static void SendOrderConfirmStartReq(ILinkLayerClient ctrl, UInt16 sequenceId, byte status, byte sequenceNumber, uint confirmLength)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendOrderConfirmStartReq(ctrl, sequenceId, status, sequenceNumber, confirmLength);
        } 
       /// <summary>
        /// FittingChannel.cs C# stub implementation sending a OrderRequestStartRsp message
        /// </summary>
        public static void SendOrderRequestStartRsp(ILinkLayerClient ctrl, UInt16 sequenceId, bool accept)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendOrderRequestStartRsp(ctrl, sequenceId, accept);
        } 
       /// <summary>
        /// FittingChannel.cs C# stub implementation sending a OrderConfirmStartRsp message
        /// </summary>
        public static void SendOrderConfirmStartRsp(ILinkLayerClient ctrl, UInt16 sequenceId, bool accept)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendOrderConfirmStartRsp(ctrl, sequenceId, accept);
        } 
       /// <summary>
        /// FittingChannel.cs C# stub implementation sending a OrderRequestStartV2Ind message
        /// </summary>
        public static void SendOrderRequestStartV2Ind(ILinkLayerClient ctrl, UInt16 sequenceId, byte sequenceNumber, uint requestLength, uint maxConfirmLength)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendOrderRequestStartV2Ind(ctrl, sequenceId, sequenceNumber, requestLength, maxConfirmLength);
        } 
       /// <summary>
        /// FittingChannel.cs C# stub implementation sending a OrderRequestInd message
        /// </summary>
        public static void SendOrderRequestInd(ILinkLayerClient ctrl, UInt16 sequenceId, Data data)
        {
            // data must not be null, because its Length is read below without a check.
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // msg and data are the same object, so the loop changes the caller's Data. After the
            // call, Iterator and IteratorLength describe the last fragment sent.
            var msg = data;
            // Each fragment needs 15 header bytes, so 16 is the minimum that carries one payload
            // byte. This check also keeps the divisor below from being zero.
            if(ctrl.MaxMsgSize < 16)
            {
                throw new ArgumentException("Remote buffer too small for sending list message.");
            }
            // Gives the payload bytes per fragment; dividing by 1 leaves the count in one-byte
            // elements. MaxMsgSize 40 gives 25.
            var maxListMessageSize = (ctrl.MaxMsgSize - 15) / 1;
            // With Length 60 and 25 bytes per fragment: fragments = 2, remainder = 10,
            // numberOfMessages = 3. A Length of 0 gives no messages, so nothing is sent.
            var fragments = (msg.Length / maxListMessageSize);
             var remainder = (msg.Length % maxListMessageSize);
            var numberOfMessages = fragments + (remainder > 0 ? 1 : 0);

            // A full fragment is sent only when i < fragments, and then Length is at least the
            // per-fragment limit, so in that case this value equals maxListMessageSize.
            var maxMessageSize = maxListMessageSize < msg.Length ? maxListMessageSize : msg.Length;
    
            // Additional iterators of first and last messages
            msg.IteratorLength = 0;
            // Starting both window fields at 0 makes the first pass set Iterator to 0.
            msg.Iterator = 0;
            for(uint i = 0; i < numberOfMessages; ++i)
            {
                // Each fragment starts where the previous one ended. For 60 bytes at 25 per
                // fragment, the windows (Iterator, IteratorLength) are (0,25), (25,25) and
                // (50,10).
                msg.Iterator = msg.Iterator + msg.IteratorLength;
                msg.IteratorLength = (i < fragments) ? maxMessageSize : remainder;
                // Fragments go out in increasing offset order. If one send throws, the rest are
                // not sent and data's window stays on the failing fragment.
                _SendOrderRequestInd(ctrl, sequenceId, data);
            }
        } 
       /// <summary>
        /// FittingChannel.cs C# stub implementation sending a OrderConfirmStartV2Ind message
        /// </summary>
        public static void SendOrderConfirmStartV2Ind(ILinkLayerClient ctrl, UInt16 sequenceId, byte status, byte sequenceNumber, uint confirmLength)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendOrderConfirmStartV2Ind(ctrl, sequenceId, status, sequenceNumber, confirmLength);
        } 
       /// <summary>
        /// FittingChannel.cs C# stub implementation sending a OrderConfirmInd message
        /// </summary>
        public static void SendOrderConfirmInd(ILinkLayerClient ctrl, UInt16 sequenceId, Data data)
        {
            // Same fragmentation as SendOrderRequestInd, except each fragment is written as an
            // OrderConfirmInd with id 6.
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var msg = data;
            if(ctrl.MaxMsgSize < 16)
            {
                throw new ArgumentException("Remote buffer too small for sending list message.");
            }
            var maxListMessageSize = (ctrl.MaxMsgSize - 15) / 1;
            var fragments = (msg.Length / maxListMessageSize);
             var remainder = (msg.Length % maxListMessageSize);
            var numberOfMessages = fragments + (remainder > 0 ? 1 : 0);

            var maxMessageSize = maxListMessageSize < msg.Length ? maxListMessageSize : msg.Length;
    
            // Additional iterators of first and last messages
            msg.IteratorLength = 0;
            msg.Iterator = 0;
            for(uint i = 0; i < numberOfMessages; ++i)
            {
                msg.Iterator = msg.Iterator + msg.IteratorLength;
                msg.IteratorLength = (i < fragments) ? maxMessageSize : remainder;
                _SendOrderConfirmInd(ctrl, sequenceId, data);
            }
        } 
       /// <summary>
        /// FittingChannel.cs C# stub implementation sending a InstrumentLostInd message
        /// </summary>
        public static void SendInstrumentLostInd(ILinkLayerClient ctrl, UInt16 sequenceId, byte[] nodes)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendInstrumentLostInd(ctrl, sequenceId, nodes);
        } 
       /// <summary>
        /// FittingChannel.cs C# stub implementation sending a InstrumentLostP3Ind message
        /// </summary>
        public static void SendInstrumentLostP3Ind(ILinkLayerClient ctrl, UInt16 sequenceId, byte[] nodes)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendInstrumentLostP3Ind(ctrl, sequenceId, nodes);
        } 
       /// <summary>
        /// FittingChannel.cs C# stub implementation sending a FittingDeviceErrorInd message
        /// </summary>
        public static void SendFittingDeviceErrorInd(ILinkLayerClient ctrl, UInt16 sequenceId, ErrorType errorType, byte value)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendFittingDeviceErrorInd(ctrl, sequenceId, errorType, value);
        } 

        /// <summary>
        /// Reads exactly length bytes, one at a time, in wire order; a length of 0 gives an empty
        /// array.
        /// </summary>
        private static byte[] ReadFragmentData(IStreamReader stream, uint length)
        {
            var elements = new List<byte>();
            for(uint i = 0; i < length; ++i)
            {
                elements.Add(Network.ReadUInt8(stream));
            }
            return elements.ToArray();
        }

            /// <summary>
        /// FittingChannel.cs C# stub implementation parsing a message stream
        /// </summary>
        public static void HandleMessage(IFittingMessageHandler handler, IStreamReader stream, Norlebex.Wap.Papi.Lib.ILog log)
        {
            // Assumes the stream is positioned at the message id. Each case reads fields in the
            // same order its writer wrote them, so a case and its writer must change together.
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");
            byte msgId = Network.ReadUInt8(stream);
            // Every case that parses a message assigns this; the default case returns before it is
            // read.
            bool messageWasHandled;

            // Ids 1 and 2 are request start and its response, 4 and 5 are confirm start and its
            // response, 3 and 6 are the fragmented lists, 7 to 9 are the remaining indications,
            // and 17 and 18 are the V2 start indications.
            switch (msgId)
            {
                case 1:
                {
                    var msg = new OrderRequestStartReq();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.sequenceNumber = Network.ReadUInt8(stream);
                    msg.requestLength = Network.ReadUInt32(stream);
                    msg.maxConfirmLength = Network.ReadUInt32(stream);
                    messageWasHandled = handler.TryHandleOrderRequestStartReq(msg);
                }
                break;

                case 4:
                {
                    var msg = new OrderConfirmStartReq();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.status = Network.ReadUInt8(stream);
                    msg.sequenceNumber = Network.ReadUInt8(stream);
                    msg.confirmLength = Network.ReadUInt32(stream);
                    messageWasHandled = handler.TryHandleOrderConfirmStartReq(msg);
                }
                break;

                case 2:
                {
                    var msg = new OrderRequestStartRsp();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.accept = BaseTypesSerialization.ReadBool(stream);
                    messageWasHandled = handler.TryHandleOrderRequestStartRsp(msg);
                }
                break;

                case 5:
                {
                    var msg = new OrderConfirmStartRsp();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.accept = BaseTypesSerialization.ReadBool(stream);
                    messageWasHandled = handler.TryHandleOrderConfirmStartRsp(msg);
                }
                break;

                case 17:
                {
                    var msg = new OrderRequestStartV2Ind();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.sequenceNumber = Network.ReadUInt8(stream);
                    msg.requestLength = Network.ReadUInt32(stream);
                    msg.maxConfirmLength = Network.ReadUInt32(stream);
                    messageWasHandled = handler.TryHandleOrderRequestStartV2Ind(msg);
                }
                break;

                case 3:
                {
                    var msg = new OrderRequestInd();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    // Receive side of a fragment: the total length, start offset and fragment
                    // length are read first, followed by fragmentLength payload bytes.
                    var totalLength = Network.ReadUInt32(stream);
                    var fragmentStart = Network.ReadUInt32(stream);
                    var fragmentLength = Network.ReadUInt32(stream);
                    var fragmentData = ReadFragmentData(stream, fragmentLength);
                    // The Data constructor sets Length to the fragment size and the window to 0,
                    // so the wire values then overwrite them. Elements holds only this fragment,
                    // and Elements[0] sits at absolute offset fragmentStart.
                    msg.data = new Fitting.Data(fragmentData);
                    msg.data.Length = totalLength;
                    msg.data.Iterator = fragmentStart;
                    msg.data.IteratorLength = fragmentLength;
                    messageWasHandled = handler.TryHandleOrderRequestInd(msg);
                }
                break;

                case 18:
                {
                    var msg = new OrderConfirmStartV2Ind();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.status = Network.ReadUInt8(stream);
                    msg.sequenceNumber = Network.ReadUInt8(stream);
                    msg.confirmLength = Network.ReadUInt32(stream);
                    messageWasHandled = handler.TryHandleOrderConfirmStartV2Ind(msg);
                }
                break;

                case 6:
                {
                    // Parsed the same way as case 3.
                    var msg = new OrderConfirmInd();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    var totalLength = Network.ReadUInt32(stream);
                    var fragmentStart = Network.ReadUInt32(stream);
                    var fragmentLength = Network.ReadUInt32(stream);
                    var fragmentData = ReadFragmentData(stream, fragmentLength);
                    msg.data = new Fitting.Data(fragmentData);
                    msg.data.Length = totalLength;
                    msg.data.Iterator = fragmentStart;
                    msg.data.IteratorLength = fragmentLength;
                    messageWasHandled = handler.TryHandleOrderConfirmInd(msg);
                }
                break;

                case 7:
                {
                    var msg = new InstrumentLostInd();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    // The reader uses the byte reader for both the count and the elements,
                    // mirroring the writer in _SendInstrumentLostInd.
                    msg.nodes = BaseTypesSerialization.CreateDynamicArrayReader(Network.ReadUInt8, Network.ReadUInt8)(stream);
                    messageWasHandled = handler.TryHandleInstrumentLostInd(msg);
                }
                break;

                case 8:
                {
                    var msg = new InstrumentLostP3Ind();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.nodes = BaseTypesSerialization.CreateDynamicArrayReader(Network.ReadUInt8, Network.ReadUInt8)(stream);
                    messageWasHandled = handler.TryHandleInstrumentLostP3Ind(msg);
                }
                break;

                case 9:
                {
                    var msg = new FittingDeviceErrorInd();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    // Reads the one-byte enum that WriteEnum8 produced on the sending side.
                    msg.errorType = BaseTypesSerialization.ReadEnum8<ErrorType>(stream);
                    msg.value = Network.ReadUInt8(stream);
                    messageWasHandled = handler.TryHandleFittingDeviceErrorInd(msg);
                }
                break;

                // For an unknown id, a warning is logged and the method returns at once. The rest
                // of the message is left unread and the handler is not called.
                default:
                {
                    var stringBuilder = new HeaderDescriptorBuilder();
                    stringBuilder.Add("msgId", msgId);
                    log.WarnFormat("ignoring Fitting protocol message ({0}) because we don't know how to parse", stringBuilder.ToString());
                }
                return;
            }

            // A parsed message that the handler declines by returning false is only logged as a
            // warning; it is not raised as an error.
            if(!messageWasHandled)
            {
                var stringBuilder = new HeaderDescriptorBuilder();
                stringBuilder.Add("msgId", msgId);
                log.WarnFormat("ignoring Fitting protocol spurious message ({0})", stringBuilder.ToString());
            }
        }

    } // class Fitting
} // namespace Norlebex.Wap.Papi.Protocols

#endregion
