/*
 * Encodes and decodes the 22 messages of a request/response protocol over a link layer. There are
 * eleven requests with odd ids from 0x1 to 0x15, and each is answered by a response whose id is
 * one higher. Each public Send method checks ctrl and hands off to a private twin. The twin
 * reserves an exact byte count with WriteBegin, writes the id byte, the 16-bit sequenceId and the
 * payload fields, calls FinalizeMessage, and releases the link layer with WriteEnd in a finally
 * block. HandleMessage does the reverse: it reads the id byte, fills the matching data container
 * by reading fields in the sender's order, and gives it to the handler's TryHandle method for that
 * type. Unknown ids and messages the handler declines are only logged as warnings.
 */
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Lib;

namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// Holds no fields, so every method works only on its arguments and calls for different ctrl
    /// objects share no state in this class.
    /// </summary>
    public static class EngGeneric
    {
        #region constants
        /// <summary>
        /// One-byte status carried by every response right after the sequenceId. The response sizes
        /// reserve exactly one byte for it (1 id + 2 sequenceId + 1 status = 4), so values must fit
        /// in a byte. The numeric value is what WriteEnum8 and ReadEnum8 move, so existing numbers
        /// must not change.
        /// </summary>
        public enum ExecuteResult : byte
        {
            OK = 0,
            UnsupportedRequest = 1,
            ProcessingError = 2,
            ParameterValueOutOfRange = 3,
        }

        /// <summary>
        /// One-byte value sent only in SimulateUsbConnectionStateReq, between the sequenceId and
        /// the 32-bit timeoutS. Its numeric values go on the wire through WriteEnum8, so they must
        /// stay as they are.
        /// </summary>
        public enum UsbConnectionState : byte
        {
            Normal = 0,
            Disconnected = 1,
            Connected = 2,
        }

        #endregion

        #region sending messages
        /// <summary>
        /// Writes id 0x1, the sequenceId, then traceLevel as a one-byte count followed by the
        /// bytes. The size is 3 for id and sequenceId, plus 1 for the count, plus the array length,
        /// so a 5-byte traceLevel reserves 3 + 1 + 5 = 9 bytes. A null traceLevel throws at
        /// traceLevel.Length before WriteBegin, so no WriteEnd is owed in that case.
        /// </summary>
        static void _SendSetTraceLevelReq(ILinkLayerClient ctrl, ushort sequenceId, byte[] traceLevel)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, (uint)(3 + (1 + (traceLevel.Length))));
            // Everything after a successful WriteBegin sits in this try, so a throwing write or
            // FinalizeMessage still reaches WriteEnd and the link layer is not left mid-message.
            try
            {
                Network.WriteUInt8(writer, (byte)(0x1));
                Network.WriteUInt16(writer, sequenceId);
                // The first type argument and first writer handle the count prefix and the second
                // handle the elements. Both are one byte here, which is the 1 + Length in the size
                // above.
                BaseTypesSerialization.CreateDynamicArrayWriter<byte, byte>(Network.WriteUInt8, Network.WriteUInt8)(writer, traceLevel);
                // The bytes written above add up exactly to the size given to WriteBegin. Keep the
                // two in step whenever a field is added, removed or resized.
                writer.FinalizeMessage();
            }
            finally
            {
                // WriteEnd comes after FinalizeMessage on the normal path. It pairs with the
                // WriteBegin above, so each opened write is closed once.
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Fixed 4 bytes: id 0x3 (1), sequenceId (2) and testModeNr (1).
        /// </summary>
        static void _SendSetTestmodeReq(ILinkLayerClient ctrl, ushort sequenceId, byte testModeNr)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(writer, (byte)(0x3));
                Network.WriteUInt16(writer, sequenceId);
                Network.WriteUInt8(writer, testModeNr);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Only id 0x5 and the sequenceId, 3 bytes in all, because this request has no payload.
        /// </summary>
        static void _SendGetTestmodeReq(ILinkLayerClient ctrl, ushort sequenceId)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                Network.WriteUInt8(writer, (byte)(0x5));
                Network.WriteUInt16(writer, sequenceId);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Same 3-byte shape as GetTestmodeReq; the two differ only by id, 0x7 here.
        /// </summary>
        static void _SendGetNrOfTestmodesReq(ILinkLayerClient ctrl, ushort sequenceId)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                Network.WriteUInt8(writer, (byte)(0x7));
                Network.WriteUInt16(writer, sequenceId);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// 13 bytes: id 1, sequenceId 2, memoryId 2, address 4 and length 4. Here length is a plain
        /// 32-bit field and not an array count, and no data follows it.
        /// </summary>
        static void _SendReadMemoryReq(ILinkLayerClient ctrl, ushort sequenceId, ushort memoryId, uint address, uint length)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 13);
            try
            {
                Network.WriteUInt8(writer, (byte)(0x9));
                Network.WriteUInt16(writer, sequenceId);
                Network.WriteUInt16(writer, memoryId);
                Network.WriteUInt32(writer, address);
                Network.WriteUInt32(writer, length);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// The 10-byte header is id 1, sequenceId 2, memoryId 2, address 4 and accessWidth 1. Then
        /// comes data with a 32-bit count, so 16 data bytes reserve 10 + 4 + 16 = 30. A null data
        /// throws at data.Length before WriteBegin.
        /// </summary>
        static void _SendWriteMemoryReq(ILinkLayerClient ctrl, ushort sequenceId, ushort memoryId, uint address, byte accessWidth, byte[] data)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, (uint)(10 + (4 + (data.Length))));
            try
            {
                Network.WriteUInt8(writer, (byte)(0xb));
                Network.WriteUInt16(writer, sequenceId);
                Network.WriteUInt16(writer, memoryId);
                Network.WriteUInt32(writer, address);
                Network.WriteUInt8(writer, accessWidth);
                // A uint count through WriteUInt32, then byte elements through WriteUInt8. The
                // reader for id 0xb must use the same pair or every later byte is misread.
                BaseTypesSerialization.CreateDynamicArrayWriter<uint, byte>(Network.WriteUInt32, Network.WriteUInt8)(writer, data);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Same layout as SetTraceLevelReq under id 0xd: a one-byte count, then the msg bytes. A
        /// 12-byte msg reserves 3 + 1 + 12 = 16 bytes. msg is raw bytes, so any text encoding is
        /// left to the caller.
        /// </summary>
        static void _SendPrintToDeviceLogReq(ILinkLayerClient ctrl, ushort sequenceId, byte[] msg)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, (uint)(3 + (1 + (msg.Length))));
            try
            {
                Network.WriteUInt8(writer, (byte)(0xd));
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.CreateDynamicArrayWriter<byte, byte>(Network.WriteUInt8, Network.WriteUInt8)(writer, msg);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// 4 bytes under id 0xf; the size counts the bool from WriteBool as one byte.
        /// </summary>
        static void _SendEnableSleepModeReq(ILinkLayerClient ctrl, ushort sequenceId, bool enable)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(writer, (byte)(0xf));
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteBool(writer, enable);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// 8 bytes under id 0x11: sequenceId 2, connectionState as one byte through WriteEnum8, and
        /// timeoutS as 4 bytes.
        /// </summary>
        static void _SendSimulateUsbConnectionStateReq(ILinkLayerClient ctrl, ushort sequenceId, UsbConnectionState connectionState, uint timeoutS)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 8);
            try
            {
                Network.WriteUInt8(writer, (byte)(0x11));
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteEnum8(writer, connectionState);
                Network.WriteUInt32(writer, timeoutS);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// 6 bytes under id 0x13: ledId, brightness and the on flag take one byte each after the
        /// 3-byte id and sequenceId.
        /// </summary>
        static void _SendLedDriverTestReq(ILinkLayerClient ctrl, ushort sequenceId, byte ledId, byte brightness, bool on)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 6);
            try
            {
                Network.WriteUInt8(writer, (byte)(0x13));
                Network.WriteUInt16(writer, sequenceId);
                Network.WriteUInt8(writer, ledId);
                Network.WriteUInt8(writer, brightness);
                BaseTypesSerialization.WriteBool(writer, on);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Same 4-byte shape as EnableSleepModeReq; the two differ only by id, 0x15 here.
        /// </summary>
        static void _SendEnableStopModeReq(ILinkLayerClient ctrl, ushort sequenceId, bool enable)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(writer, (byte)(0x15));
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteBool(writer, enable);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Status-only responses share one frame: id (request id + 1), sequenceId and the one-byte
        /// executeResult, 4 bytes in all. This one uses id 0x2.
        /// </summary>
        static void _SendSetTraceLevelRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(writer, (byte)(0x2));
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteEnum8(writer, executeResult);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// 4-byte status-only response under id 0x4, answering SetTestmodeReq at 0x3.
        /// </summary>
        static void _SendSetTestmodeRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(writer, (byte)(0x4));
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteEnum8(writer, executeResult);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// 5 bytes under id 0x6: the status byte, then testModeNr. testModeNr is written whatever
        /// executeResult holds, so the reader always finds both bytes.
        /// </summary>
        static void _SendGetTestmodeRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, byte testModeNr)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try
            {
                Network.WriteUInt8(writer, (byte)(0x6));
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteEnum8(writer, executeResult);
                Network.WriteUInt8(writer, testModeNr);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Same 5-byte shape as GetTestmodeRsp under id 0x8, carrying nrOfTestmodes after the
        /// status.
        /// </summary>
        static void _SendGetNrOfTestmodesRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, byte nrOfTestmodes)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try
            {
                Network.WriteUInt8(writer, (byte)(0x8));
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteEnum8(writer, executeResult);
                Network.WriteUInt8(writer, nrOfTestmodes);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Id 0xa: a 4-byte header (id, sequenceId, status), then data with a 32-bit count, so 100
        /// data bytes reserve 4 + 4 + 100 = 108. The array is written whatever executeResult holds,
        /// and a null data throws at data.Length before WriteBegin.
        /// </summary>
        static void _SendReadMemoryRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, byte[] data)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, (uint)(4 + (4 + (data.Length))));
            try
            {
                Network.WriteUInt8(writer, (byte)(0xa));
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteEnum8(writer, executeResult);
                BaseTypesSerialization.CreateDynamicArrayWriter<uint, byte>(Network.WriteUInt32, Network.WriteUInt8)(writer, data);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// 4-byte status-only response under id 0xc, answering WriteMemoryReq at 0xb.
        /// </summary>
        static void _SendWriteMemoryRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(writer, (byte)(0xc));
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteEnum8(writer, executeResult);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// 4-byte status-only response under id 0xe, answering PrintToDeviceLogReq at 0xd.
        /// </summary>
        static void _SendPrintToDeviceLogRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(writer, (byte)(0xe));
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteEnum8(writer, executeResult);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// 4-byte status-only response under id 0x10, answering EnableSleepModeReq at 0xf.
        /// </summary>
        static void _SendEnableSleepModeRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(writer, (byte)(0x10));
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteEnum8(writer, executeResult);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// 4-byte status-only response under id 0x12, answering SimulateUsbConnectionStateReq at
        /// 0x11.
        /// </summary>
        static void _SendSimulateUsbConnectionStateRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(writer, (byte)(0x12));
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteEnum8(writer, executeResult);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// 4-byte status-only response under id 0x14, answering LedDriverTestReq at 0x13.
        /// </summary>
        static void _SendLedDriverTestRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(writer, (byte)(0x14));
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteEnum8(writer, executeResult);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// 4-byte status-only response under id 0x16, the last id HandleMessage recognises.
        /// </summary>
        static void _SendEnableStopModeRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull( ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(writer, (byte)(0x16));
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteEnum8(writer, executeResult);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }


        /// <summary>
        /// Each public entry point checks ctrl and passes its arguments unchanged to the private
        /// twin, which runs the same check again. Array arguments are not checked on either path.
        /// </summary>
        public static void SendSetTraceLevelReq(ILinkLayerClient ctrl, ushort sequenceId, byte[] traceLevel)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSetTraceLevelReq(ctrl, sequenceId, traceLevel);
        }

        public static void SendSetTestmodeReq(ILinkLayerClient ctrl, ushort sequenceId, byte testModeNr)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSetTestmodeReq(ctrl, sequenceId, testModeNr);
        }

        public static void SendGetTestmodeReq(ILinkLayerClient ctrl, ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetTestmodeReq(ctrl, sequenceId);
        }

        public static void SendGetNrOfTestmodesReq(ILinkLayerClient ctrl, ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetNrOfTestmodesReq(ctrl, sequenceId);
        }

        /// <summary>
        /// Nothing in this class ties a reply to this call. The data arrives later as a
        /// ReadMemoryRsp at the handler, which can match it by the sequenceId chosen here.
        /// </summary>
        public static void SendReadMemoryReq(ILinkLayerClient ctrl, ushort sequenceId, ushort memoryId, uint address, uint length)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendReadMemoryReq(ctrl, sequenceId, memoryId, address, length);
        }

        /// <summary>
        /// accessWidth is sent exactly as given, and nothing here compares it with the length of
        /// data.
        /// </summary>
        public static void SendWriteMemoryReq(ILinkLayerClient ctrl, ushort sequenceId, ushort memoryId, uint address, byte accessWidth, byte[] data)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendWriteMemoryReq(ctrl, sequenceId, memoryId, address, accessWidth, data);
        }

        /// <summary>
        /// msg longer than the one-byte count can express is not checked here; the count width is
        /// fixed by the &lt;byte, byte&gt; writer in the twin.
        /// </summary>
        public static void SendPrintToDeviceLogReq(ILinkLayerClient ctrl, ushort sequenceId, byte[] msg)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendPrintToDeviceLogReq(ctrl, sequenceId, msg);
        }

        public static void SendEnableSleepModeReq(ILinkLayerClient ctrl, ushort sequenceId, bool enable)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendEnableSleepModeReq(ctrl, sequenceId, enable);
        }

        /// <summary>
        /// timeoutS goes on the wire unchanged as 32 bits, and no range check is made on it or on
        /// connectionState.
        /// </summary>
        public static void SendSimulateUsbConnectionStateReq(ILinkLayerClient ctrl, ushort sequenceId, UsbConnectionState connectionState, uint timeoutS)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSimulateUsbConnectionStateReq(ctrl, sequenceId, connectionState, timeoutS);
        }

        /// <summary>
        /// brightness and ledId are passed through as single bytes, and no range check is made
        /// here.
        /// </summary>
        public static void SendLedDriverTestReq(ILinkLayerClient ctrl, ushort sequenceId, byte ledId, byte brightness, bool on)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendLedDriverTestReq(ctrl, sequenceId, ledId, brightness, on);
        }

        public static void SendEnableStopModeReq(ILinkLayerClient ctrl, ushort sequenceId, bool enable)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendEnableStopModeReq(ctrl, sequenceId, enable);
        }

        /// <summary>
        /// Response senders take sequenceId as a parameter and nothing here copies it from a
        /// request, so a replier passes the value it received.
        /// </summary>
        public static void SendSetTraceLevelRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSetTraceLevelRsp(ctrl, sequenceId, executeResult);
        }

        public static void SendSetTestmodeRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSetTestmodeRsp(ctrl, sequenceId, executeResult);
        }

        public static void SendGetTestmodeRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, byte testModeNr)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetTestmodeRsp(ctrl, sequenceId, executeResult, testModeNr);
        }

        /// <summary>
        /// nrOfTestmodes is sent whatever executeResult holds; the receiver reads it
        /// unconditionally.
        /// </summary>
        public static void SendGetNrOfTestmodesRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, byte nrOfTestmodes)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetNrOfTestmodesRsp(ctrl, sequenceId, executeResult, nrOfTestmodes);
        }

        /// <summary>
        /// data is sent even with a failing executeResult, so pass an empty array when there is
        /// nothing to return, because null fails at data.Length.
        /// </summary>
        public static void SendReadMemoryRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, byte[] data)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendReadMemoryRsp(ctrl, sequenceId, executeResult, data);
        }

        public static void SendWriteMemoryRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendWriteMemoryRsp(ctrl, sequenceId, executeResult);
        }

        public static void SendPrintToDeviceLogRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendPrintToDeviceLogRsp(ctrl, sequenceId, executeResult);
        }

        public static void SendEnableSleepModeRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendEnableSleepModeRsp(ctrl, sequenceId, executeResult);
        }

        public static void SendSimulateUsbConnectionStateRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSimulateUsbConnectionStateRsp(ctrl, sequenceId, executeResult);
        }

        public static void SendLedDriverTestRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendLedDriverTestRsp(ctrl, sequenceId, executeResult);
        }

        /// <summary>
        /// Last of the eleven response senders, all of which share the check-then-delegate shape
        /// above.
        /// </summary>
        public static void SendEnableStopModeRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendEnableStopModeRsp(ctrl, sequenceId, executeResult);
        }


        #endregion


        #region message data containers
        /// <summary>
        /// Plain holders filled by HandleMessage, one per message id. The public fields mirror the
        /// wire fields in the order they are read.
        /// </summary>
        public class SetTraceLevelReq
        {
            public ushort sequenceId;
            /// <summary>
            /// Its length comes from the one-byte count read off the wire, so it holds 0 to 255
            /// bytes.
            /// </summary>
            public byte[] traceLevel;
        }

        public class SetTestmodeReq
        {
            public ushort sequenceId;
            public byte testModeNr;
        }

        public class GetTestmodeReq
        {
            public ushort sequenceId;
        }

        public class GetNrOfTestmodesReq
        {
            public ushort sequenceId;
        }

        public class ReadMemoryReq
        {
            public ushort sequenceId;
            public ushort memoryId;
            public uint address;
            /// <summary>
            /// A plain 32-bit field, distinct from the count prefix that sizes any array.
            /// </summary>
            public uint length;
        }

        public class WriteMemoryReq
        {
            public ushort sequenceId;
            public ushort memoryId;
            public uint address;
            public byte accessWidth;
            /// <summary>
            /// Read with a 32-bit count, so unlike traceLevel and msg its length is not capped at
            /// 255 by the prefix.
            /// </summary>
            public byte[] data;
        }

        public class PrintToDeviceLogReq
        {
            public ushort sequenceId;
            /// <summary>
            /// Holds the raw bytes as received, with no decoding to text.
            /// </summary>
            public byte[] msg;
        }

        public class EnableSleepModeReq
        {
            public ushort sequenceId;
            public bool enable;
        }

        public class SimulateUsbConnectionStateReq
        {
            public ushort sequenceId;
            /// <summary>
            /// Filled by ReadEnum8 from a single byte.
            /// </summary>
            public UsbConnectionState connectionState;
            public uint timeoutS;
        }

        public class LedDriverTestReq
        {
            public ushort sequenceId;
            public byte ledId;
            public byte brightness;
            public bool on;
        }

        public class EnableStopModeReq
        {
            public ushort sequenceId;
            public bool enable;
        }

        /// <summary>
        /// All response containers start with sequenceId and executeResult, matching the wire
        /// order.
        /// </summary>
        public class SetTraceLevelRsp
        {
            public ushort sequenceId;
            public ExecuteResult executeResult;
        }

        public class SetTestmodeRsp
        {
            public ushort sequenceId;
            public ExecuteResult executeResult;
        }

        public class GetTestmodeRsp
        {
            public ushort sequenceId;
            public ExecuteResult executeResult;
            /// <summary>
            /// Always filled, because the reader takes this byte after the status without looking
            /// at it.
            /// </summary>
            public byte testModeNr;
        }

        public class GetNrOfTestmodesRsp
        {
            public ushort sequenceId;
            public ExecuteResult executeResult;
            public byte nrOfTestmodes;
        }

        public class ReadMemoryRsp
        {
            public ushort sequenceId;
            public ExecuteResult executeResult;
            /// <summary>
            /// Always filled, whatever executeResult says, since the reader reads the array
            /// unconditionally.
            /// </summary>
            public byte[] data;
        }

        public class WriteMemoryRsp
        {
            public ushort sequenceId;
            public ExecuteResult executeResult;
        }

        public class PrintToDeviceLogRsp
        {
            public ushort sequenceId;
            public ExecuteResult executeResult;
        }

        public class EnableSleepModeRsp
        {
            public ushort sequenceId;
            public ExecuteResult executeResult;
        }

        public class SimulateUsbConnectionStateRsp
        {
            public ushort sequenceId;
            public ExecuteResult executeResult;
        }

        public class LedDriverTestRsp
        {
            public ushort sequenceId;
            public ExecuteResult executeResult;
        }

        public class EnableStopModeRsp
        {
            public ushort sequenceId;
            public ExecuteResult executeResult;
        }


        #endregion

        #region receiving messages
        /// <summary>
        /// Reads exactly one message. The id byte picks a branch, which builds the matching
        /// container, reads its fields in the order the private senders write them, and passes the
        /// container to the handler's TryHandle method for that type. A false return is logged as
        /// spurious. An unknown id is logged, and the method returns without reading more of the
        /// stream or calling the handler.
        /// </summary>
        public static void HandleMessage(IEngGenericMessageHandler handler, IStreamReader stream, ILog log)
        {
            Guard.ArgumentNotNull( handler, "handler");
            Guard.ArgumentNotNull( stream, "stream");
            Guard.ArgumentNotNull( log, "log");

            // The stream must start at the id byte, the first byte every sender writes. Each id
            // matches at most one branch, so the order of the tests does not matter.
            var msgId = Network.ReadUInt8(stream);
            // Set in every known-id branch; the unknown-id branch returns before the check below.
            bool processed;
            if (msgId == 0x1)
            {
                var msg = new SetTraceLevelReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                // A count byte, then that many bytes, mirroring the writer in
                // _SendSetTraceLevelReq.
                msg.traceLevel = BaseTypesSerialization.CreateDynamicArrayReader<byte, byte>(Network.ReadUInt8, Network.ReadUInt8)(stream);
                processed = handler.TryHandleSetTraceLevelReq(msg);
            }
            else if (msgId == 0x3)
            {
                var msg = new SetTestmodeReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.testModeNr = Network.ReadUInt8(stream);
                processed = handler.TryHandleSetTestmodeReq(msg);
            }
            else if (msgId == 0x5)
            {
                var msg = new GetTestmodeReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                processed = handler.TryHandleGetTestmodeReq(msg);
            }
            else if (msgId == 0x7)
            {
                var msg = new GetNrOfTestmodesReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                processed = handler.TryHandleGetNrOfTestmodesReq(msg);
            }
            else if (msgId == 0x9)
            {
                var msg = new ReadMemoryReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.memoryId = Network.ReadUInt16(stream);
                msg.address = Network.ReadUInt32(stream);
                msg.length = Network.ReadUInt32(stream);
                // The handler only sees the parameters; producing and sending a ReadMemoryRsp is
                // left to it.
                processed = handler.TryHandleReadMemoryReq(msg);
            }
            else if (msgId == 0xb)
            {
                var msg = new WriteMemoryReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.memoryId = Network.ReadUInt16(stream);
                msg.address = Network.ReadUInt32(stream);
                msg.accessWidth = Network.ReadUInt8(stream);
                // A 32-bit count here, matching the uint prefix in _SendWriteMemoryReq. Reading a
                // one-byte count instead would misparse every byte after it.
                msg.data = BaseTypesSerialization.CreateDynamicArrayReader<uint, byte>(Network.ReadUInt32, Network.ReadUInt8)(stream);
                processed = handler.TryHandleWriteMemoryReq(msg);
            }
            else if (msgId == 0xd)
            {
                var msg = new PrintToDeviceLogReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                // The same one-byte count as the trace level array, so msg holds at most 255
                // bytes.
                msg.msg = BaseTypesSerialization.CreateDynamicArrayReader<byte, byte>(Network.ReadUInt8, Network.ReadUInt8)(stream);
                processed = handler.TryHandlePrintToDeviceLogReq(msg);
            }
            else if (msgId == 0xf)
            {
                var msg = new EnableSleepModeReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.enable = BaseTypesSerialization.ReadBool(stream);
                processed = handler.TryHandleEnableSleepModeReq(msg);
            }
            else if (msgId == 0x11)
            {
                var msg = new SimulateUsbConnectionStateReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                // Reads one byte as UsbConnectionState, in step with WriteEnum8 in the sender.
                msg.connectionState = BaseTypesSerialization.ReadEnum8<UsbConnectionState>(stream);
                msg.timeoutS = Network.ReadUInt32(stream);
                processed = handler.TryHandleSimulateUsbConnectionStateReq(msg);
            }
            else if (msgId == 0x13)
            {
                var msg = new LedDriverTestReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.ledId = Network.ReadUInt8(stream);
                msg.brightness = Network.ReadUInt8(stream);
                // Read as the last byte of the 6-byte LedDriverTestReq frame.
                msg.on = BaseTypesSerialization.ReadBool(stream);
                processed = handler.TryHandleLedDriverTestReq(msg);
            }
            else if (msgId == 0x15)
            {
                var msg = new EnableStopModeReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.enable = BaseTypesSerialization.ReadBool(stream);
                processed = handler.TryHandleEnableStopModeReq(msg);
            }
            else if (msgId == 0x2)
            {
                var msg = new SetTraceLevelRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                // Status-only responses read just sequenceId and this byte, 3 bytes after the id.
                msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                processed = handler.TryHandleSetTraceLevelRsp(msg);
            }
            else if (msgId == 0x4)
            {
                var msg = new SetTestmodeRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                processed = handler.TryHandleSetTestmodeRsp(msg);
            }
            else if (msgId == 0x6)
            {
                var msg = new GetTestmodeRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                // Read unconditionally after the status, as the sender always writes it.
                msg.testModeNr = Network.ReadUInt8(stream);
                processed = handler.TryHandleGetTestmodeRsp(msg);
            }
            else if (msgId == 0x8)
            {
                var msg = new GetNrOfTestmodesRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                msg.nrOfTestmodes = Network.ReadUInt8(stream);
                processed = handler.TryHandleGetNrOfTestmodesRsp(msg);
            }
            else if (msgId == 0xa)
            {
                var msg = new ReadMemoryRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                // The array is read whatever executeResult holds, matching _SendReadMemoryRsp.
                msg.data = BaseTypesSerialization.CreateDynamicArrayReader<uint, byte>(Network.ReadUInt32, Network.ReadUInt8)(stream);
                processed = handler.TryHandleReadMemoryRsp(msg);
            }
            else if (msgId == 0xc)
            {
                var msg = new WriteMemoryRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                processed = handler.TryHandleWriteMemoryRsp(msg);
            }
            else if (msgId == 0xe)
            {
                var msg = new PrintToDeviceLogRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                processed = handler.TryHandlePrintToDeviceLogRsp(msg);
            }
            else if (msgId == 0x10)
            {
                var msg = new EnableSleepModeRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                processed = handler.TryHandleEnableSleepModeRsp(msg);
            }
            else if (msgId == 0x12)
            {
                var msg = new SimulateUsbConnectionStateRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                processed = handler.TryHandleSimulateUsbConnectionStateRsp(msg);
            }
            else if (msgId == 0x14)
            {
                var msg = new LedDriverTestRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                processed = handler.TryHandleLedDriverTestRsp(msg);
            }
            else if (msgId == 0x16)
            {
                var msg = new EnableStopModeRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                // Last recognised id; any other value falls through to the branch below.
                processed = handler.TryHandleEnableStopModeRsp(msg);
            }
            else
            {
                // Only the id is known for an unrecognised message, so it alone goes into the log
                // text.
                var builder = new HeaderDescriptorBuilder();
                builder.Add("msgId", msgId);
                log.WarnFormat("ignoring EngGeneric protocol message ({0}) because we don't know how to parse", builder.ToString());
                // Returning here skips the processed check below, so processed needs no value on
                // this path.
                return;
            }

            // A false result means the handler did not take this message, and it is dropped with a
            // warning only.
            if (!processed)
            {
                var builder = new HeaderDescriptorBuilder();
                builder.Add("msgId", msgId);
                log.WarnFormat("ignoring EngGeneric protocol spurious message ({0})", builder.ToString());
            }
        }
        #endregion
    }
}
