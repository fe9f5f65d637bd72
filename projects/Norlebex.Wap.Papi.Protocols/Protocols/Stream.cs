/*
 * Serializes and parses the Stream protocol's seven messages over a link-layer client. Each
 * private _Send method opens a message of a precomputed byte length with WriteBegin, writes a
 * one-byte message id, a 16-bit sequence id and the fields, finalizes it, and calls WriteEnd in a
 * finally block. The public Send methods wrap them. The two list-carrying ones split a list into
 * fragments that fit the client's MaxMsgSize, moving the list's Iterator and IteratorLength before
 * each fragment is written. HandleMessage reads the id, rebuilds the matching message class and
 * passes it to the handler, logging ids it cannot parse or that the handler declines.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;


namespace Norlebex.Wap.Papi.Protocols
{
    public static class Stream
    {


        public class GetSupportedTypesReq
        {

            public ushort sequenceId;

        }

        public class StartReq
        {

            public ushort sequenceId;

            public Stream.StreamType type;

        }

        public class StopReq
        {

            public ushort sequenceId;

            public Stream.StreamType type;

        }

        /// <summary>
        /// Exposes the list as a fragment through IListMessage: TotalLength is the whole list's
        /// length, FragmentStart its Iterator, and FragmentData the Elements array, which the
        /// setter replaces.
        /// </summary>
        public class GetSupportedTypesRsp : IListMessage<Stream.StreamType>
        {

            public ushort sequenceId;

            public Stream.StreamTypeList streamTypes;

            uint IListMessage<Stream.StreamType>.TotalLength
            {
                get
                {
                    return this.streamTypes.Length;
                }
            }

            uint IListMessage<Stream.StreamType>.FragmentStart
            {
                get
                {
                    return this.streamTypes.Iterator;
                }
            }

            Stream.StreamType[] IListMessage<Stream.StreamType>.FragmentData
            {
                get
                {
                    return this.streamTypes.Elements;
                }
                set
                {
                    this.streamTypes.Elements = value;
                }
            }

        }

        public class StartRsp
        {

            public ushort sequenceId;

            public Stream.StreamStartStatus status;

        }

        public class StopRsp
        {

            public ushort sequenceId;

        }

        /// <summary>
        /// Exposes the byte payload as a fragment through IListMessage, the same way
        /// GetSupportedTypesRsp exposes its type list, but with 32-bit lengths and offsets.
        /// </summary>
        public class DataInd : IListMessage<byte>
        {

            public ushort sequenceId;

            public Stream.StreamType type;

            public Stream.Data data;

            uint IListMessage<byte>.TotalLength
            {
                get
                {
                    return this.data.Length;
                }
            }

            uint IListMessage<byte>.FragmentStart
            {
                get
                {
                    return this.data.Iterator;
                }
            }

            byte[] IListMessage<byte>.FragmentData
            {
                get
                {
                    return this.data.Elements;
                }
                set
                {
                    this.data.Elements = value;
                }
            }

        }

        /// <summary>
        /// Writes message id 0 followed by the sequence id.
        /// </summary>
        private static void _SendGetSupportedTypesReq(ILinkLayerClient ctrl, ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");


            // The declared length of 3 is one id byte plus two sequence bytes; it must match what
            // is written before FinalizeMessage.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 3U);
            // WriteEnd sits in finally so the WriteBegin/WriteEnd pairing holds even when a write
            // or FinalizeMessage throws.
            try
            {
                Network.WriteUInt8(stream, 0);
                Network.WriteUInt16(stream, sequenceId);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Writes message id 2, the sequence id and the stream type as a 16-bit enum, 5 bytes in
        /// all.
        /// </summary>
        private static void _SendStartReq(ILinkLayerClient ctrl, ushort sequenceId, Stream.StreamType type)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");


            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 5U);
            try
            {
                Network.WriteUInt8(stream, 2);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum16<Stream.StreamType>(stream, type);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Same layout as StartReq but with message id 4.
        /// </summary>
        private static void _SendStopReq(ILinkLayerClient ctrl, ushort sequenceId, Stream.StreamType type)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");


            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 5U);
            try
            {
                Network.WriteUInt8(stream, 4);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum16<Stream.StreamType>(stream, type);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Writes one fragment of the list: only the IteratorLength elements starting at
        /// Elements[Iterator], together with the full length and the fragment position, so the
        /// receiver can place it.
        /// </summary>
        private static void _SendGetSupportedTypesRsp(ILinkLayerClient ctrl, ushort sequenceId, Stream.StreamTypeList streamTypes)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");


            // The 9 fixed bytes are the id byte, the sequence id and three 16-bit fields (total
            // length, iterator, iterator length), followed by 2 bytes per type. For example, 6
            // elements declare 9 + 12 = 21 bytes.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 9U + streamTypes.IteratorLength * 2U);
            try
            {
                Network.WriteUInt8(stream, 1);
                Network.WriteUInt16(stream, sequenceId);
                // Elements is checked inside the try, after WriteBegin, so WriteEnd still runs if
                // the check throws.
                Guard.ArgumentNotNull(streamTypes.Elements, "streamTypes.Elements");
                Network.WriteUInt16(stream, streamTypes.Length);
                Network.WriteUInt16(stream, streamTypes.Iterator);
                Network.WriteUInt16(stream, streamTypes.IteratorLength);
                for (ushort _i = 0; _i < streamTypes.IteratorLength; _i++)
                {
                    // Indexes from Iterator, so Iterator + IteratorLength must not exceed the
                    // Elements array length.
                    BaseTypesSerialization.WriteEnum16<Stream.StreamType>(stream, streamTypes.Elements[streamTypes.Iterator + _i]);
                }
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Writes message id 3, the sequence id and the start status as an 8-bit enum, 4 bytes in
        /// all.
        /// </summary>
        private static void _SendStartRsp(ILinkLayerClient ctrl, ushort sequenceId, Stream.StreamStartStatus status)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");


            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4U);
            try
            {
                Network.WriteUInt8(stream, 3);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8<Stream.StreamStartStatus>(stream, status);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Writes message id 5 and the sequence id, 3 bytes.
        /// </summary>
        private static void _SendStopRsp(ILinkLayerClient ctrl, ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");


            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 3U);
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

        /// <summary>
        /// Writes one DataInd fragment: id 6, sequence id, 16-bit type, then 32-bit total length,
        /// offset and fragment length, followed by the fragment's bytes.
        /// </summary>
        private static void _SendDataInd(ILinkLayerClient ctrl, ushort sequenceId, Stream.StreamType type, Stream.Data data)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");


            // The 17 fixed bytes are 1 for the id, 2 for the sequence id, 2 for the type and 3 × 4
            // for the length fields, plus one byte per payload byte. A 100-byte fragment declares
            // 117.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 17U + data.IteratorLength);
            try
            {
                Network.WriteUInt8(stream, 6);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum16<Stream.StreamType>(stream, type);
                Guard.ArgumentNotNull(data.Elements, "data.Elements");
                Network.WriteUInt32(stream, data.Length);
                Network.WriteUInt32(stream, data.Iterator);
                Network.WriteUInt32(stream, data.IteratorLength);
                for (uint _i = 0; _i < data.IteratorLength; _i++)
                {
                    // Reads Elements[Iterator .. Iterator + IteratorLength - 1], so the fragment
                    // must lie inside the array.
                    Network.WriteUInt8(stream, data.Elements[data.Iterator + _i]);
                }
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Send a message to Controller to get the list of streaming types supported.
        /// 
        /// There are two possible responses: the GetSupportedTypesRsp message and the standard 
        /// UINT8 Rsp with Failure in case the message could not be handled AND the response can not be sent in the GetSupportedTypesRsp. 
        /// I.e., failures can but not must be returned in this Rsp message!
        /// 
        /// Since version: 1
        /// </summary>
        /// <seealso cref="SafeController"/>
        public static void SendGetSupportedTypesReq(ILinkLayerClient ctrl, ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetSupportedTypesReq(ctrl, sequenceId);
        }

        /// <summary>
        /// Send message to controller to start the given streaming type. Only one streaming type can be started at a time.
        /// 
        /// There are two possible responses: the StartRsp message and the standard 
        /// UINT8 Rsp with Failure in case the message could not be handled AND the response can not be sent in the StartRsp. 
        /// I.e., failures can but not must be returned in this Rsp message!
        /// 
        /// Since version: 1
        /// </summary>
        /// <seealso cref="SafeController"/>
        public static void SendStartReq(ILinkLayerClient ctrl, ushort sequenceId, Stream.StreamType type)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendStartReq(ctrl, sequenceId, type);
        }

        /// <summary>
        /// Send a message to Controller to stop the given streaming type. 
        /// 
        /// There are two possible responses: the StopRsp message and the standard 
        /// UINT8 Rsp with Failure in case the message could not be handled AND the response can not be sent in the StopRsp. 
        /// I.e., failures can but not must be returned in this Rsp message!
        /// 
        /// Some standard failures defined here:
        /// - For failure 'bad_state' the controller is not in streaming mode or is not streaming the given type.
        /// 
        /// Since version: 1
        /// </summary>
        /// <seealso cref="SafeController"/>
        public static void SendStopReq(ILinkLayerClient ctrl, ushort sequenceId, Stream.StreamType type)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendStopReq(ctrl, sequenceId, type);
        }

        /// <summary>
        /// Send response for the GetSupportedTypesReq Req. 
        /// The response will contain the types supported by the controller.
        /// 
        /// Since version: 1
        /// </summary>
        /// <seealso cref="SafeController"/>
        public static void SendGetSupportedTypesRsp(ILinkLayerClient ctrl, ushort sequenceId, Stream.StreamTypeList streamTypes)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // StreamTypeList is a class, so _list is the caller's object. The Iterator and
            // IteratorLength changes below are seen by _SendGetSupportedTypesRsp, which is given
            // streamTypes, and they stay on the caller's list after return.
            Stream.StreamTypeList _list = streamTypes;
            // 11 is the 9-byte fixed part plus room for one 2-byte element. A smaller MaxMsgSize
            // would give a fragment size of zero and a division by zero below.
            if (ctrl.MaxMsgSize < 11)
            {
                throw new ArgumentException("Remote buffer too small for sending list message.");
            }
            // Elements per fragment. With MaxMsgSize 21: (21 - 9) / 2 = 6.
            uint _maxMsgPayloadLength = (ctrl.MaxMsgSize - 9U) / 2;
            // For 14 types and 6 per fragment: 2 full fragments, a remainder of 2, and 3 messages.
            ushort _numFullMessages = (ushort)(_list.Length / _maxMsgPayloadLength);
            ushort _remainingLength = (ushort)(_list.Length % _maxMsgPayloadLength);
            // An empty list still yields one message, carrying zero elements, so the requester
            // gets a response.
            ushort _numMessages = (ushort)(_numFullMessages + ((_remainingLength > 0 || _list.Length == 0) ? (1) : (0)));
            // Fragment size for full fragments. It is used only when i < _numFullMessages, which
            // implies the list is at least as long as the maximum.
            ushort _IteratorLength = (ushort)((_maxMsgPayloadLength < _list.Length) ? (_maxMsgPayloadLength) : (_list.Length));
            // Resetting both to 0 makes the first loop pass start at offset 0.
            _list.IteratorLength = 0;
            _list.Iterator = 0;
            for (ushort i = 0; i < _numMessages; i++)
            {
                // Each pass advances by the previous fragment's length. For 14 types at 6 per
                // fragment, the fragments are offset 0 length 6, offset 6 length 6, and offset 12
                // length 2.
                _list.Iterator = (ushort)(_list.Iterator + _list.IteratorLength);
                // Full fragments come first. The last pass takes the remainder, which is 0 for an
                // empty list.
                _list.IteratorLength = (i < _numFullMessages) ? (_IteratorLength) : (_remainingLength);
                _SendGetSupportedTypesRsp(ctrl, sequenceId, streamTypes);
            }
        }

        /// <summary>
        /// Controller send this message to the remote host to inform about the start status.
        /// 
        /// Since version: 0
        /// </summary>
        /// <seealso cref="SafeController"/>
        public static void SendStartRsp(ILinkLayerClient ctrl, ushort sequenceId, Stream.StreamStartStatus status)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendStartRsp(ctrl, sequenceId, status);
        }

        /// <summary>
        /// Response to the StopReq to inform a successful call.
        /// 
        /// Since version: 1
        /// </summary>
        /// <seealso cref="SafeController"/>
        public static void SendStopRsp(ILinkLayerClient ctrl, ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendStopRsp(ctrl, sequenceId);
        }

        /// <summary>
        /// The controller sends this message when data on the streaming channel arrives.
        /// 
        /// Since version: 1
        /// </summary>
        /// <seealso cref="SafeController"/>
        public static void SendDataInd(ILinkLayerClient ctrl, ushort sequenceId, Stream.StreamType type, Stream.Data data)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            Stream.Data _list = data;
            // 18 is the 17-byte fixed part plus one payload byte. Below that the fragment size
            // would be zero and the division would fail.
            if (ctrl.MaxMsgSize < 18)
            {
                throw new ArgumentException("Remote buffer too small for sending list message.");
            }
            // Payload bytes per fragment, one byte per element. MaxMsgSize 117 gives 100.
            uint _maxMsgPayloadLength = (ctrl.MaxMsgSize - 17U) / 1;
            uint _numFullMessages = _list.Length / _maxMsgPayloadLength;
            uint _remainingLength = _list.Length % _maxMsgPayloadLength;
            // Unlike the type list, there is no extra message when Length is 0, so empty data
            // produces zero DataInd messages. 250 bytes at 100 per fragment give 2 full messages
            // plus one of 50, at offsets 0, 100 and 200.
            uint _numMessages = ((uint)(_numFullMessages)) + ((_remainingLength > 0) ? (1U) : (0U));
            uint _IteratorLength = (_maxMsgPayloadLength < _list.Length) ? (_maxMsgPayloadLength) : (_list.Length);
            // Data is a class, so these updates land on the caller's object, which _SendDataInd
            // also receives as data.
            _list.IteratorLength = 0;
            _list.Iterator = 0;
            for (uint i = 0; i < _numMessages; i++)
            {
                _list.Iterator = _list.Iterator + _list.IteratorLength;
                _list.IteratorLength = (i < _numFullMessages) ? (_IteratorLength) : (_remainingLength);
                _SendDataInd(ctrl, sequenceId, type, data);
            }
        }

        /// <summary>
        /// Parses one Stream protocol message. The first byte selects the message class, the
        /// remaining fields are read in the same order the _Send methods write them, and the result
        /// goes to the matching TryHandle method on the handler. A false return means the handler
        /// did not accept it.
        /// </summary>
        public static void HandleMessage(IStreamMessageHandler handler, IStreamReader stream, Lib.ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");


            // The message id is consumed before dispatch, so each branch starts reading at the
            // sequence id.
            byte msgId = Network.ReadUInt8(stream);
            bool found;
            if (msgId == 0)
            {
                GetSupportedTypesReq msg = new GetSupportedTypesReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                found = handler.TryHandleGetSupportedTypesReq(msg);
            }
            else
                if (msgId == 2)
                {
                    StartReq msg = new StartReq();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.type = BaseTypesSerialization.ReadEnum16<Stream.StreamType>(stream);
                    found = handler.TryHandleStartReq(msg);
                }
                else
                    if (msgId == 4)
                    {
                        StopReq msg = new StopReq();
                        msg.sequenceId = Network.ReadUInt16(stream);
                        msg.type = BaseTypesSerialization.ReadEnum16<Stream.StreamType>(stream);
                        found = handler.TryHandleStopReq(msg);
                    }
                    else
                        if (msgId == 1)
                        {
                            GetSupportedTypesRsp msg = new GetSupportedTypesRsp();
                            msg.sequenceId = Network.ReadUInt16(stream);
                            ushort _totalLength = Network.ReadUInt16(stream);
                            ushort _iterator = Network.ReadUInt16(stream);
                            ushort _iteratorLength = Network.ReadUInt16(stream);
                            // This constructor allocates only IteratorLength elements. The
                            // received fragment lives at index 0 of Elements, while Iterator keeps
                            // its offset within the whole list.
                            msg.streamTypes = new Stream.StreamTypeList(_totalLength, _iterator, _iteratorLength);
                            for (ushort _i = 0; _i < msg.streamTypes.IteratorLength; _i++)
                            {
                                // Stored from index 0, not from Iterator, because Elements holds
                                // just this fragment.
                                msg.streamTypes.Elements[_i] = (Stream.StreamType)(BaseTypesSerialization.ReadEnum16<Stream.StreamType>(stream));
                            }
                            found = handler.TryHandleGetSupportedTypesRsp(msg);
                        }
                        else
                            if (msgId == 3)
                            {
                                StartRsp msg = new StartRsp();
                                msg.sequenceId = Network.ReadUInt16(stream);
                                msg.status = BaseTypesSerialization.ReadEnum8<Stream.StreamStartStatus>(stream);
                                found = handler.TryHandleStartRsp(msg);
                            }
                            else
                                if (msgId == 5)
                                {
                                    StopRsp msg = new StopRsp();
                                    msg.sequenceId = Network.ReadUInt16(stream);
                                    found = handler.TryHandleStopRsp(msg);
                                }
                                else
                                    if (msgId == 6)
                                    {
                                        DataInd msg = new DataInd();
                                        msg.sequenceId = Network.ReadUInt16(stream);
                                        msg.type = BaseTypesSerialization.ReadEnum16<Stream.StreamType>(stream);
                                        // Fields arrive in the order _SendDataInd writes them:
                                        // total length, offset, then fragment length.
                                        uint _totalLength = Network.ReadUInt32(stream);
                                        uint _iterator = Network.ReadUInt32(stream);
                                        uint _iteratorLength = Network.ReadUInt32(stream);
                                        List<byte> _elements = new List<byte>();
                                        for (uint _i = 0; _i < _iteratorLength; _i++)
                                        {
                                            _elements.Add((byte)(Network.ReadUInt8(stream)));
                                        }
                                        // The Data(byte[]) constructor sets Length to the fragment
                                        // size and zeroes the offsets, so the three assignments
                                        // below restore the values read from the wire.
                                        msg.data = new Stream.Data(_elements.ToArray());
                                        msg.data.Length = _totalLength;
                                        msg.data.Iterator = _iterator;
                                        msg.data.IteratorLength = _iteratorLength;
                                        found = handler.TryHandleDataInd(msg);
                                    }
                                    else
                                    {
                                        // For an unknown id the rest of the message is left
                                        // unread, and the method returns before the found check,
                                        // which is why found needs no value here.
                                        HeaderDescriptorBuilder sb = new HeaderDescriptorBuilder();
                                        sb.Add("msgId", msgId);
                                        log.WarnFormat("ignoring Stream protocol message ({0}) because we don't know how to parse", sb.ToString());
                                        return;
                                    }
            // found is false when a known message was parsed but the handler returned false; it is
            // logged as spurious and dropped.
            if (!found)
            {
                HeaderDescriptorBuilder sb = new HeaderDescriptorBuilder();
                sb.Add("msgId", msgId);
                log.WarnFormat("ignoring Stream protocol spurious message ({0})", sb.ToString());
            }
        }

        /// <summary>
        /// Backed by byte, so it is sent as an 8-bit enum in StartRsp.
        /// </summary>
        public enum StreamStartStatus : byte
        {
            OK = 0,
            UnspecifiedError = 1,
            AlreadyRunning = 2,
            UnsupportedType = 3,
            WrongOperationMode = 4,
        }

        /// <summary>
        /// Backed by ushort and sent as a 16-bit enum in StartReq, StopReq, DataInd and the type
        /// list.
        /// </summary>
        public enum StreamType : ushort
        {
            ControllerTraceLog = 0,
            BluecoreDfuTunnel = 1,
            BluecoreRecoveryDfuTunnel = 2,
            BluecoreDspDebugChannel = 3,
            LoopBackChannel = 4,
        }

        /// <summary>
        /// Holds a list of stream types together with a window onto it: Length is the whole list's
        /// size, and Iterator and IteratorLength mark the fragment currently being sent or
        /// received.
        /// </summary>
        public class StreamTypeList
        {
            /// <summary>
            /// Sending side: wraps a full array with an empty window. Lengths above 65535 are
            /// rejected because Length and the wire fields are 16-bit.
            /// </summary>
            public StreamTypeList(Stream.StreamType[] elements)
            {
                Guard.ArgumentNotNull(elements, "elements");
                if (elements.Length > 65535)
                {
                    throw new ArgumentException(Format.Invariant("cannot handle array lengths larger than {0} (received: {1})", new object[] { (ushort)65535, elements.Length }));
                }
                this.Iterator = 0;
                this.IteratorLength = 0;
                this.Elements = elements;
                this.Length = (ushort)(elements.Length);
            }

            /// <summary>
            /// Receiving side: Elements is sized to the fragment only, while length records the
            /// whole list's size as received.
            /// </summary>
            public StreamTypeList(ushort length, ushort iterator, ushort iteratorLength)
            {
                this.Iterator = iterator;
                this.IteratorLength = iteratorLength;
                this.Elements = new Stream.StreamType[iteratorLength];
                this.Length = length;
            }

            public ushort Length
            {
                get; set;
            }

            public ushort Iterator
            {
                get; set;
            }

            public ushort IteratorLength
            {
                get; set;
            }

            public Stream.StreamType[] Elements
            {
                get; set;
            }
        }

        /// <summary>
        /// Holds a byte payload with the same window scheme as StreamTypeList, but with 32-bit
        /// lengths and offsets.
        /// </summary>
        public class Data
        {
            /// <summary>
            /// Sending side: Length comes from the array and the window starts empty; SendDataInd
            /// then moves the window.
            /// </summary>
            public Data(byte[] elements)
            {
                Guard.ArgumentNotNull(elements, "elements");
                this.Iterator = 0;
                this.IteratorLength = 0;
                this.Elements = elements;
                this.Length = (uint)(elements.Length);
            }

            /// <summary>
            /// Allocates only iteratorLength bytes; length is recorded separately as the whole
            /// payload's size.
            /// </summary>
            public Data(uint length, uint iterator, uint iteratorLength)
            {
                this.Iterator = iterator;
                this.IteratorLength = iteratorLength;
                this.Elements = new byte[iteratorLength];
                this.Length = length;
            }

            public uint Length
            {
                get; set;
            }

            public uint Iterator
            {
                get; set;
            }

            public uint IteratorLength
            {
                get; set;
            }

            public byte[] Elements
            {
                get; set;
            }
        }
    }
}
