/*
 * Encodes and decodes the IfariWipro messages: three requests (enable test mode, continuous wave
 * transmit, high bandwidth ping) and one response to each. Every message starts with a one-byte
 * message id, followed by a two-byte sequence id and then its own fields. The Send methods write a
 * message through the client's link layer, between WriteBegin and WriteEnd. HandleMessage reads
 * the id, rebuilds the matching message class and hands it to an IIfariWiproMessageHandler.
 * Request ids are odd and each response id is its request id plus one (0x01/0x02, 0x03/0x04,
 * 0x05/0x06). The field order in each Send method must match the read order in HandleMessage.
 */
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;


namespace Norlebex.Wap.Papi.Protocols
{
    public static class IfariWipro
    {
        public class EnableTestModeReq
        {
            /// <summary>
            /// Echoed back in the response so the requester can match the reply to this request;
            /// IfariWiproMaster fills it from its id generator.
            /// </summary>
            public ushort sequenceId;
            public bool enabled;
            public bool reset;
        }

        public class ContinuousWaveTxReq
        {
            public ushort sequenceId;
            public bool enable;
        }

        public class HighBandwidthPingReq
        {
            public ushort sequenceId;
            /// <summary>
            /// Sent and read as a single byte, so the count ranges from 0 to 255.
            /// </summary>
            public byte noOfRepetitions;
        }

        public class EnableTestModeRsp
        {
            public ushort sequenceId;
            /// <summary>
            /// Carried on the wire as one byte, written with WriteEnum8 and read with ReadEnum8.
            /// </summary>
            public IfariWipro.ExecuteResult executeResult;
        }

        public class ContinuousWaveTxRsp
        {
            public ushort sequenceId;
            public IfariWipro.ExecuteResult executeResult;
        }

        public class HighBandwidthPingRsp
        {
            public ushort sequenceId;
            public IfariWipro.ExecuteResult executeResult;
            /// <summary>
            /// Written as an extra field after executeResult, so this response is one byte longer
            /// than the other two.
            /// </summary>
            public bool success;
        }

        /// <summary>
        /// Outcome code carried in every response; the byte base lets WriteEnum8 and ReadEnum8
        /// store it in one byte, with OK as 0.
        /// </summary>
        public enum ExecuteResult : byte
        {
            OK = 0,
            UnsupportedRequest = 1,
            ProcessingError = 2,
            ParameterValueOutOfRange = 3,
            UnableSettingNetworkMode = 4,
            RxTimeout = 5,
            RxDataInvalid = 6,
            HIBAN1RxTxProblem = 7,
            TuningModeProblem = 8
        }

        public enum ServiceId : byte
        {
            None = 0x00,
            HiBinauralAudio = 0x20,
            CrossBiCross = 0x24,
            LegacyEasyFmAudio = 0x2F,
            LegacyEasyAudio = 0x30,
            A2DP = 0x28,
            Fm = 0x2D,
            Plug = 0x32,
            Hfp = 0x37,
            LegacyBinauralPhone = 0x38,
            HiBinauralPhone = 0x3C,
            MyPhone = 0x40,
            Fitting = 0x60,
            CommandLoop = 0x70
        }


        static void _SendEnableTestModeReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, bool enabled, bool reset)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // The length passed to WriteBegin matches the bytes written below if each bool takes
            // one byte: 1 id + 2 sequence + 1 enabled + 1 reset = 5. Keep it in step when fields
            // change.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            // The try/finally makes WriteEnd run even when a write or FinalizeMessage throws, so
            // every WriteBegin is closed.
            try
            {
                // HandleMessage tests for this id to rebuild an EnableTestModeReq.
                Network.WriteUInt8(stream, (byte)(0x01));
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteBool(stream, enabled);
                BaseTypesSerialization.WriteBool(stream, reset);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        static void _SendContinuousWaveTxReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, bool enable)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 4 = 1 id + 2 sequence + 1 enable, assuming a one-byte bool.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(stream, (byte)(0x03));
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteBool(stream, enable);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        static void _SendHighBandwidthPingReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId,
                                              byte noOfRepetitions)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 4 = 1 id + 2 sequence + 1 repetition count.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(stream, (byte)(0x05));
                Network.WriteUInt16(stream, sequenceId);
                Network.WriteUInt8(stream, noOfRepetitions);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        static void _SendEnableTestModeRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 4 = 1 id + 2 sequence + 1 result byte.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                // The response id is the request id plus one, so 0x01 is answered by 0x02.
                Network.WriteUInt8(stream, (byte)(0x02));
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, executeResult);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        static void _SendContinuousWaveTxRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(stream, (byte)(0x04));
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, executeResult);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        static void _SendHighBandwidthPingRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId,
                                              ExecuteResult executeResult, bool success)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 5 = 1 id + 2 sequence + 1 result + 1 success, assuming a one-byte bool.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try
            {
                Network.WriteUInt8(stream, (byte)(0x06));
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, executeResult);
                BaseTypesSerialization.WriteBool(stream, success);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Public entry points used by IfariWiproMaster and IfariWiproSlave, which pass themselves
        /// as ctrl. Each checks ctrl and forwards to the private writer of the same message.
        /// </summary>
        public static void SendEnableTestModeReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, bool enabled, bool reset)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendEnableTestModeReq(ctrl, sequenceId, enabled, reset);
        }

        public static void SendContinuousWaveTxReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, bool enable)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendContinuousWaveTxReq(ctrl, sequenceId, enable);
        }

        public static void SendHighBandwidthPingReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId,
                                                    byte noOfRepetitions)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendHighBandwidthPingReq(ctrl, sequenceId, noOfRepetitions);
        }

        /// <summary>
        /// Response senders take the sequenceId from the received request instead of generating
        /// one, so the master can pair the reply with its pending request.
        /// </summary>
        public static void SendEnableTestModeRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendEnableTestModeRsp(ctrl, sequenceId, executeResult);
        }

        public static void SendContinuousWaveTxRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendContinuousWaveTxRsp(ctrl, sequenceId, executeResult);
        }

        public static void SendHighBandwidthPingRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId,
                                                    ExecuteResult executeResult, bool success)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendHighBandwidthPingRsp(ctrl, sequenceId, executeResult, success);
        }



        public static void HandleMessage(IIfariWiproMessageHandler handler, Norlebex.Wap.Papi.LinkLayer.IStreamReader stream, Norlebex.Wap.Papi.Lib.ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");
            // The first byte selects the message; every branch then reads the fields in exactly
            // the order its Send method wrote them.
            var msgId = Network.ReadUInt8(stream);
            bool handled;
            if (msgId == (byte)(0x01))
            {
                var msg = new EnableTestModeReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.enabled = BaseTypesSerialization.ReadBool(stream);
                msg.reset = BaseTypesSerialization.ReadBool(stream);
                // The handler's return value becomes the handled flag; false leads to the
                // spurious-message warning below.
                handled = handler.TryHandleEnableTestModeReq(msg);
            }
            else if (msgId == (byte)(0x03))
            {
                var msg = new ContinuousWaveTxReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.enable = BaseTypesSerialization.ReadBool(stream);
                handled = handler.TryHandleContinuousWaveTxReq(msg);
            }
            else if (msgId == (byte)(0x05))
            {
                var msg = new HighBandwidthPingReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.noOfRepetitions = Network.ReadUInt8(stream);
                handled = handler.TryHandleHighBandwidthPingReq(msg);
            }
            else if (msgId == (byte)(0x02))
            {
                var msg = new EnableTestModeRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                handled = handler.TryHandleEnableTestModeRsp(msg);
            }
            else if (msgId == (byte)(0x04))
            {
                var msg = new ContinuousWaveTxRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                handled = handler.TryHandleContinuousWaveTxRsp(msg);
            }
            else if (msgId == (byte)(0x06))
            {
                var msg = new HighBandwidthPingRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                msg.success = BaseTypesSerialization.ReadBool(stream);
                handled = handler.TryHandleHighBandwidthPingRsp(msg);
            }
            else
            {
                // An unknown id is logged and dropped; the rest of the stream is left unread and
                // no handler is called.
                var builder = new HeaderDescriptorBuilder();
                builder.Add("msgId", msgId);
                log.WarnFormat("ignoring IfariWipro protocol message ({0}) because we don't know how to parse", builder.ToString());
                // Returning here skips the spurious check, so an unknown id produces one warning,
                // not two.
                return;
            }

            // Reached when the id was known but the handler declined it, for example a request
            // arriving at IfariWiproMaster, whose request handlers return false.
            if (!handled)
            {
                var builder = new HeaderDescriptorBuilder();
                builder.Add("msgId", msgId);
                log.WarnFormat("ignoring IfariWipro protocol spurious message ({0})", builder.ToString());
            }
        }
    }
}
