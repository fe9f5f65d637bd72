/*
 * Encodes and decodes the fourteen messages of the EngBluetooth protocol: seven requests and their
 * seven responses, sent over a link-layer client. Each public Send method checks its client and
 * forwards to a private twin. The twin opens a write on the client's link layer with an exact byte
 * count, then writes a one-byte message id, a two-byte sequence id and the payload fields, and
 * finalizes the message. It ends the write in a finally block. HandleMessage reads the same
 * layouts back into the nested message classes and passes them to an IEngBluetoothMessageHandler.
 * It logs a warning for ids it cannot parse and for messages the handler declines.
 */
using System;

namespace Norlebex.Wap.Papi.Protocols
{
    #region Libraries

    using Network = Norlebex.Wap.Papi.LinkLayer.Network;
    using BaseTypesSerialization = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization;
    using HeaderDescriptorBuilder = Norlebex.Wap.Papi.Protocols.Common.HeaderDescriptorBuilder;
    using ILinkLayerClient = Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient;
    using IStreamReader = Norlebex.Wap.Papi.LinkLayer.IStreamReader;
    using IStreamWriter = Norlebex.Wap.Papi.LinkLayer.IStreamWriter;
    using ILog = Norlebex.Wap.Papi.Lib.ILog;

    #endregion

    /// <summary>
    /// Requests carry odd message ids and each response uses the next even id; for example
    /// GetPsKeyReq is 3 and GetPsKeyRsp is 4. The senders and the HandleMessage switch must agree
    /// on these numbers and on field order, because nothing on the wire names a field.
    /// </summary>
    public static class EngBluetooth
    {
        /// <summary>
        /// Sends the eng setpskeyreq message.
        /// </summary>
        private static void _SendSetPsKeyReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte id, Byte[] data)
        {
            // A null data array throws at data.Length on the next line. That happens before
            // WriteBegin, so the try block is never entered and no write is left open.
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // The declared size must equal the bytes written below. The 4 covers message id (1),
            // sequence id (2) and key id (1), and the array adds one count byte plus its contents.
            // For a 16-byte data array the total is 4 + 1 + 16 = 21.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, (UInt32)(4/*header*/ + (1/*array-length */ + data.Length)));
            // WriteEnd sits in finally, so a failure while writing fields still releases the write
            // begun above.
            try
            {

                // Message id 1 is the value HandleMessage switches on; changing it here needs the
                // same change in that case label.
                Network.WriteUInt8(stream, 1); // message-Id

                Network.WriteUInt16(stream, sequenceId);
                Network.WriteUInt8(stream, id);
                // Both delegates are WriteUInt8 with byte type arguments, so the count prefix and
                // each element go out as single bytes. This matches the one length byte counted in
                // the declared size.
                BaseTypesSerialization.CreateDynamicArrayWriter<byte, byte>(Network.WriteUInt8, Network.WriteUInt8)(stream, data);
                // FinalizeMessage runs only if every field was written; if a write throws, the
                // message is ended without being finalized.
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }



        /// <summary>
        /// Sends the eng getpskeyreq message.
        /// </summary>
        private static void _SendGetPsKeyReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte id, Byte length)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 5 bytes: message id, two-byte sequence id, key id and the requested length.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try
            {

                Network.WriteUInt8(stream, 3); // message-Id

                Network.WriteUInt16(stream, sequenceId);
                Network.WriteUInt8(stream, id);
                // length is a Byte, so one request can ask for 0 to 255.
                Network.WriteUInt8(stream, length);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }



        /// <summary>
        /// Sends the eng startpairingmodereq message.
        /// </summary>
        private static void _SendStartPairingModeReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte[] alternativePinUtf8)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // Here 3 covers only message id and sequence id, since the array follows the header
            // directly. An empty PIN array gives 3 + 1 + 0 = 4 bytes. A null one throws on this
            // line before any write begins.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, (UInt32)(3/*header*/ + (1/*array-length */ + alternativePinUtf8.Length)));
            try
            {

                Network.WriteUInt8(stream, 5); // message-Id

                Network.WriteUInt16(stream, sequenceId);
                // The bytes are written as given, with no text conversion, so encoding the PIN is
                // left to the caller.
                BaseTypesSerialization.CreateDynamicArrayWriter<byte, byte>(Network.WriteUInt8, Network.WriteUInt8)(stream, alternativePinUtf8);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }



        /// <summary>
        /// Sends the eng ispairingmodeactivereq message.
        /// </summary>
        private static void _SendIsPairingModeActiveReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // Header-only request: 1 byte of message id plus 2 bytes of sequence id make the 3.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {

                Network.WriteUInt8(stream, 7); // message-Id

                Network.WriteUInt16(stream, sequenceId);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }



        /// <summary>
        /// Sends the eng getbcfeaturelevelreq message.
        /// </summary>
        private static void _SendGetBcFeatureLevelReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // Header-only like the pairing-mode query, told apart by message id 9.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {

                Network.WriteUInt8(stream, 9); // message-Id

                Network.WriteUInt16(stream, sequenceId);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }



        /// <summary>
        /// Sends the eng setbcfeaturelevelreq message.
        /// </summary>
        private static void _SendSetBcFeatureLevelReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte featureLevel)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 4 = 3 header bytes + the one-byte feature level.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {

                Network.WriteUInt8(stream, 11); // message-Id

                Network.WriteUInt16(stream, sequenceId);
                Network.WriteUInt8(stream, featureLevel);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }



        /// <summary>
        /// Sends the eng stoppairingmodereq message.
        /// </summary>
        private static void _SendStopPairingModeReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // Header-only request with message id 13.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {

                Network.WriteUInt8(stream, 13); // message-Id

                Network.WriteUInt16(stream, sequenceId);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }



        /// <summary>
        /// Sends the eng setpskeyrsp message.
        /// </summary>
        private static void _SendSetPsKeyRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 4 = 3 header bytes + one byte for the ExecuteResult.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {

                Network.WriteUInt8(stream, 2); // message-Id

                Network.WriteUInt16(stream, sequenceId);
                // WriteEnum8 writes the enum's byte value; for example ParameterValueOutOfRange
                // goes out as 3.
                BaseTypesSerialization.WriteEnum8<ExecuteResult>(stream, executeResult);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }



        /// <summary>
        /// Sends the eng getpskeyrsp message.
        /// </summary>
        private static void _SendGetPsKeyRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, Byte[] data)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // Here the 4 counts message id, sequence id and the ExecuteResult byte. With 8 data
            // bytes the size is 4 + 1 + 8 = 13. The array is written whatever executeResult is, so
            // a response with nothing to return needs an empty array, not null.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, (UInt32)(4/*header*/ + (1/*array-length */ + data.Length)));
            try
            {

                Network.WriteUInt8(stream, 4); // message-Id

                Network.WriteUInt16(stream, sequenceId);
                // ExecuteResult comes before the data array, the order the case 4 branch of
                // HandleMessage reads back.
                BaseTypesSerialization.WriteEnum8<ExecuteResult>(stream, executeResult);
                BaseTypesSerialization.CreateDynamicArrayWriter<byte, byte>(Network.WriteUInt8, Network.WriteUInt8)(stream, data);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }



        /// <summary>
        /// Sends the eng startpairingmoderesp message.
        /// </summary>
        private static void _SendStartPairingModeRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, Result result)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 5 = 3 header bytes + ExecuteResult byte + Result byte.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try
            {

                Network.WriteUInt8(stream, 6); // message-Id

                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8<ExecuteResult>(stream, executeResult);
                // Result is a second one-byte enum after ExecuteResult; Success is 0 and the other
                // defined value is 1.
                BaseTypesSerialization.WriteEnum8<Result>(stream, result);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }



        /// <summary>
        /// Sends the eng ispairingmodeactiveresp message.
        /// </summary>
        private static void _SendIsPairingModeActiveRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, Boolean result)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 5 counts the boolean as one byte, so WriteBool must write one byte for the size to
            // hold.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try
            {

                Network.WriteUInt8(stream, 8); // message-Id

                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8<ExecuteResult>(stream, executeResult);
                BaseTypesSerialization.WriteBool(stream, result);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }



        /// <summary>
        /// Sends the eng getbcfeaturelevelrsp message.
        /// </summary>
        private static void _SendGetBcFeatureLevelRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, Byte featureLevel)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 5 = header, ExecuteResult byte and the one-byte feature level.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try
            {

                Network.WriteUInt8(stream, 10); // message-Id

                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8<ExecuteResult>(stream, executeResult);
                // The feature level is copied through as a raw byte, with no range check.
                Network.WriteUInt8(stream, featureLevel);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }



        /// <summary>
        /// Sends the eng setbcfeaturelevelrsp message.
        /// </summary>
        private static void _SendSetBcFeatureLevelRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 4 = header plus ExecuteResult; this response has no other payload.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {

                Network.WriteUInt8(stream, 12); // message-Id

                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8<ExecuteResult>(stream, executeResult);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }



        /// <summary>
        /// Sends the eng stoppairingmoderesp message.
        /// </summary>
        private static void _SendStopPairingModeRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, Result result)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // Same layout as the start-pairing response, told apart only by message id 14.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try
            {

                Network.WriteUInt8(stream, 14); // message-Id

                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8<ExecuteResult>(stream, executeResult);
                BaseTypesSerialization.WriteEnum8<Result>(stream, result);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }



        /// <summary>
        /// Each public sender checks ctrl, then forwards its arguments unchanged to the private
        /// twin, which checks ctrl again before use.
        /// </summary>
        public static void SendSetPsKeyReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte id, Byte[] data)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSetPsKeyReq(ctrl, sequenceId, id, data);
        }



        public static void SendGetPsKeyReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte id, Byte length)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetPsKeyReq(ctrl, sequenceId, id, length);
        }



        /// <summary>
        /// alternativePinUtf8 must be non-null; an empty array sends a single zero count byte.
        /// </summary>
        public static void SendStartPairingModeReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte[] alternativePinUtf8)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendStartPairingModeReq(ctrl, sequenceId, alternativePinUtf8);
        }



        public static void SendIsPairingModeActiveReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendIsPairingModeActiveReq(ctrl, sequenceId);
        }



        public static void SendGetBcFeatureLevelReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetBcFeatureLevelReq(ctrl, sequenceId);
        }



        /// <summary>
        /// featureLevel is sent as one byte and is not range-checked here.
        /// </summary>
        public static void SendSetBcFeatureLevelReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte featureLevel)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSetBcFeatureLevelReq(ctrl, sequenceId, featureLevel);
        }



        public static void SendStopPairingModeReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendStopPairingModeReq(ctrl, sequenceId);
        }



        public static void SendSetPsKeyRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSetPsKeyRsp(ctrl, sequenceId, executeResult);
        }



        /// <summary>
        /// data must be non-null even when executeResult reports a failure.
        /// </summary>
        public static void SendGetPsKeyRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, Byte[] data)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetPsKeyRsp(ctrl, sequenceId, executeResult, data);
        }



        public static void SendStartPairingModeRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, Result result)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendStartPairingModeRsp(ctrl, sequenceId, executeResult, result);
        }



        public static void SendIsPairingModeActiveRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, Boolean result)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendIsPairingModeActiveRsp(ctrl, sequenceId, executeResult, result);
        }



        public static void SendGetBcFeatureLevelRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, Byte featureLevel)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetBcFeatureLevelRsp(ctrl, sequenceId, executeResult, featureLevel);
        }



        public static void SendSetBcFeatureLevelRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSetBcFeatureLevelRsp(ctrl, sequenceId, executeResult);
        }



        public static void SendStopPairingModeRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, Result result)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendStopPairingModeRsp(ctrl, sequenceId, executeResult, result);
        }



        /// <summary>
        /// Parses an incoming eng bluetooth message and passes it to the handler.
        /// </summary>
        public static void HandleMessage(IEngBluetoothMessageHandler handler, IStreamReader stream, ILog log)
        {
            // All three arguments are checked before any byte is read, so a null argument throws
            // without consuming anything from the stream.
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");

            // The first byte selects the layout; the remaining bytes are read only inside the
            // matching case.
            var msgId = Network.ReadUInt8(stream); // message-Id
            // Every case that reaches the check below assigns handled; the default case returns
            // instead, which satisfies definite assignment.
            bool handled;

            switch (msgId)
            {
                // Request cases come first with odd ids 1 to 13; the response cases that follow
                // use even ids 2 to 14.
                case 1:
                {
                    var msg = new SetPsKeyReq();
                    // Fields are read in exactly the order _SendSetPsKeyReq writes them;
                    // reordering either side shifts every later field.
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.id = Network.ReadUInt8(stream);
                    // The reader mirrors the writer: a one-byte count, then that many single-byte
                    // elements.
                    msg.data = BaseTypesSerialization.CreateDynamicArrayReader<byte, byte>(Network.ReadUInt8, Network.ReadUInt8)(stream);
                    // A false return means the handler did not take this message, which leads to
                    // the spurious-message warning after the switch.
                    handled = handler.TryHandleSetPsKeyReq(msg);
                    break;
                }
                case 3:
                {
                    var msg = new GetPsKeyReq();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.id = Network.ReadUInt8(stream);
                    msg.length = Network.ReadUInt8(stream);
                    handled = handler.TryHandleGetPsKeyReq(msg);
                    break;
                }
                case 5:
                {
                    var msg = new StartPairingModeReq();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    // The PIN bytes are stored as read, with no text decoding.
                    msg.alternativePinUtf8 = BaseTypesSerialization.CreateDynamicArrayReader<byte, byte>(Network.ReadUInt8, Network.ReadUInt8)(stream);
                    handled = handler.TryHandleStartPairingModeReq(msg);
                    break;
                }
                case 7:
                {
                    var msg = new IsPairingModeActiveReq();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    handled = handler.TryHandleIsPairingModeActiveReq(msg);
                    break;
                }
                case 9:
                {
                    var msg = new GetBcFeatureLevelReq();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    handled = handler.TryHandleGetBcFeatureLevelReq(msg);
                    break;
                }
                case 11:
                {
                    var msg = new SetBcFeatureLevelReq();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.featureLevel = Network.ReadUInt8(stream);
                    handled = handler.TryHandleSetBcFeatureLevelReq(msg);
                    break;
                }
                case 13:
                {
                    var msg = new StopPairingModeReq();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    handled = handler.TryHandleStopPairingModeReq(msg);
                    break;
                }
                case 2:
                {
                    var msg = new SetPsKeyRsp();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    // ReadEnum8 turns the next byte into an ExecuteResult.
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                    handled = handler.TryHandleSetPsKeyRsp(msg);
                    break;
                }
                case 4:
                {
                    var msg = new GetPsKeyRsp();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                    // The data array follows the ExecuteResult byte, matching _SendGetPsKeyRsp.
                    msg.data = BaseTypesSerialization.CreateDynamicArrayReader<byte, byte>(Network.ReadUInt8, Network.ReadUInt8)(stream);
                    handled = handler.TryHandleGetPsKeyRsp(msg);
                    break;
                }
                case 6:
                {
                    var msg = new StartPairingModeRsp();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                    // Result is read after ExecuteResult, in the same order the start-pairing
                    // response writes them.
                    msg.result = BaseTypesSerialization.ReadEnum8<Result>(stream);
                    handled = handler.TryHandleStartPairingModeRsp(msg);
                    break;
                }
                case 8:
                {
                    var msg = new IsPairingModeActiveRsp();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                    // ReadBool consumes the single boolean byte that WriteBool wrote in
                    // _SendIsPairingModeActiveRsp.
                    msg.result = BaseTypesSerialization.ReadBool(stream);
                    handled = handler.TryHandleIsPairingModeActiveRsp(msg);
                    break;
                }
                case 10:
                {
                    var msg = new GetBcFeatureLevelRsp();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                    msg.featureLevel = Network.ReadUInt8(stream);
                    handled = handler.TryHandleGetBcFeatureLevelRsp(msg);
                    break;
                }
                case 12:
                {
                    var msg = new SetBcFeatureLevelRsp();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                    handled = handler.TryHandleSetBcFeatureLevelRsp(msg);
                    break;
                }
                case 14:
                {
                    var msg = new StopPairingModeRsp();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                    msg.result = BaseTypesSerialization.ReadEnum8<Result>(stream);
                    handled = handler.TryHandleStopPairingModeRsp(msg);
                    break;
                }
                // An unknown id, such as 0 or 15, is logged and the method returns without reading
                // further. Any bytes left in that message are not consumed here.
                default:
                {
                    // The builder holds the id as a named value, and its ToString output is placed
                    // in the warning text.
                    var header = new HeaderDescriptorBuilder();
                    header.Add("msgId", (object)msgId);
                    log.WarnFormat("ignoring EngBluetooth protocol message ({0}) because we don't know how to parse", new object[] { header.ToString() });
                    return;
                }
            }

            // Reached only after a known id was fully parsed. A handler returning false produces a
            // warning rather than an exception, and nothing else is done with the message.
            if (!handled)
            {
                var header = new HeaderDescriptorBuilder();
                header.Add("msgId", (object)msgId);
                log.WarnFormat("ignoring EngBluetooth protocol spurious message ({0})", new object[] { header.ToString() });
            }
        }



        /// <summary>
        /// The message classes are plain mutable field holders filled by HandleMessage; their
        /// fields are declared in wire order.
        /// </summary>
        public class SetPsKeyReq
        {
            public UInt16 sequenceId;
            public Byte id;
            /// <summary>
            /// The bytes that followed the one-byte count on the wire.
            /// </summary>
            public Byte[] data;
        }



        public class GetPsKeyReq
        {
            public UInt16 sequenceId;
            public Byte id;
            /// <summary>
            /// Requested byte count, from 0 to 255.
            /// </summary>
            public Byte length;
        }



        public class StartPairingModeReq
        {
            public UInt16 sequenceId;
            /// <summary>
            /// Raw PIN bytes, not decoded to text.
            /// </summary>
            public Byte[] alternativePinUtf8;
        }



        public class IsPairingModeActiveReq
        {
            public UInt16 sequenceId;
        }



        public class GetBcFeatureLevelReq
        {
            public UInt16 sequenceId;
        }



        public class SetBcFeatureLevelReq
        {
            public UInt16 sequenceId;
            public Byte featureLevel;
        }



        public class StopPairingModeReq
        {
            public UInt16 sequenceId;
        }



        public class SetPsKeyRsp
        {
            /// <summary>
            /// sequenceId is stored as read; nothing in this class matches it against a request
            /// that was sent.
            /// </summary>
            public UInt16 sequenceId;
            public ExecuteResult executeResult;
        }



        public class GetPsKeyRsp
        {
            public UInt16 sequenceId;
            public ExecuteResult executeResult;
            /// <summary>
            /// Present even when executeResult is not OK, because the array is always on the wire.
            /// </summary>
            public Byte[] data;
        }



        public class StartPairingModeRsp
        {
            public UInt16 sequenceId;
            public ExecuteResult executeResult;
            public Result result;
        }



        public class IsPairingModeActiveRsp
        {
            public UInt16 sequenceId;
            public ExecuteResult executeResult;
            /// <summary>
            /// Boolean read by ReadBool, following executeResult on the wire.
            /// </summary>
            public Boolean result;
        }



        public class GetBcFeatureLevelRsp
        {
            public UInt16 sequenceId;
            public ExecuteResult executeResult;
            /// <summary>
            /// Raw feature-level byte, read after executeResult.
            /// </summary>
            public Byte featureLevel;
        }



        public class SetBcFeatureLevelRsp
        {
            public UInt16 sequenceId;
            public ExecuteResult executeResult;
        }



        public class StopPairingModeRsp
        {
            public UInt16 sequenceId;
            public ExecuteResult executeResult;
            public Result result;
        }



        /// <summary>
        /// Byte-backed so that WriteEnum8 and ReadEnum8 map each member to one wire byte; values 0
        /// to 3 are defined.
        /// </summary>
        public enum ExecuteResult : byte
        {
            OK = 0,
            UnsupportedRequest = 1,
            ProcessingError = 2,
            ParameterValueOutOfRange = 3,
        }



        /// <summary>
        /// Byte-backed status carried after ExecuteResult in the start and stop pairing-mode
        /// responses; values 0 and 1 are defined.
        /// </summary>
        public enum Result : byte
        {
            Success = 0,
            DeviceTurndedOff = 1,
        }
    }
}
