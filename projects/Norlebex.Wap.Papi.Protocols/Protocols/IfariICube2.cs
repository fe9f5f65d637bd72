/*
 * Defines the IfariICube2 wire protocol: byte-backed enums, six message classes, a writer for each
 * message and a decoder for received bytes. Every message starts with a one-byte id, then a 16-bit
 * sequenceId, then its fields. Requests use ids 1, 3 and 5, and each response uses its request's
 * id plus one. Writers open a link-layer write sized to the exact message, write the fields,
 * finalize the message and close the write in a finally block. HandleMessage rebuilds messages in
 * the same field order and offers each one to an IIfariICube2MessageHandler.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using System;
    using Norlebex.Wap.Papi.LinkLayer;
    using Norlebex.Wap.Papi.Lib;
    using Norlebex.Wap.Papi.Protocols.Common;

    public static class IfariICube2
    {
        /// <summary>
        /// All enums are byte-backed, matching the single byte that WriteEnum8 and ReadEnum8 use
        /// for each enum on the wire.
        /// </summary>
        public enum ButtonId : byte
        {
            Power=0x0,
            Home=0x8,
            Func=0x10,
        }
        public enum Color : byte
        {
            Black=0x0,
            Red=0x1,
            Green=0x2,
            Orange=0x3,
        }
        public enum ExecuteResult : byte
        {
            OK=0x0,
            UnsupportedRequest=0x1,
            ProcessingError=0x2,
            ParameterValueOutOfRange=0x3,
        }
        public enum LedId : byte
        {
            Middle=0x0,
            Left=0x1,
            right=0x2,
        }
        /// <summary>
        /// The message classes are plain field holders filled by HandleMessage. Their sequenceId
        /// links a response to the request it answers.
        /// </summary>
        public class EnableButtonTestModeReq
        {
            public UInt16 sequenceId;
            public Boolean enable;
        }
        public class GetButtonPressStateReq
        {
            public UInt16 sequenceId;
            public IfariICube2.ButtonId buttonId;
        }
        public class LedTestReq
        {
            public UInt16 sequenceId;
            public Boolean enable;
            public IfariICube2.LedId ledId;
            /// <summary>
            /// This is a raw byte from 0 to 255, and nothing in this file checks its range.
            /// </summary>
            public Byte brightness;
            public IfariICube2.Color color;
        }
        public class EnableButtonTestModeRsp
        {
            public UInt16 sequenceId;
            public IfariICube2.ExecuteResult executeResult;
        }
        public class GetButtonPressStateRsp
        {
            public UInt16 sequenceId;
            public IfariICube2.ExecuteResult executeResult;
            public Boolean pressed;
        }
        public class LedTestRsp
        {
            public UInt16 sequenceId;
            public IfariICube2.ExecuteResult executeResult;
        }

        /// <summary>
        /// The private writers hold the byte layout, and the public Send methods below only check
        /// ctrl and forward to them.
        /// </summary>
        private static void _SendEnableButtonTestModeReq(ILinkLayerClient ctrl, UInt16 sequenceId, Boolean enable)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // The size of 4 is the id (1) plus sequenceId (2) plus enable (1). It counts a bool as
            // one byte, as the other sizes in this file also do.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4u);
            try
            {
                // Id 1 must match the branch in HandleMessage that parses EnableButtonTestModeReq.
                Network.WriteUInt8(stream, 1);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteBool(stream, enable);
                stream.FinalizeMessage();
            }
            finally
            {
                // WriteEnd is in finally so the write opened by WriteBegin is closed even when a
                // field write or FinalizeMessage throws.
                ctrl.LinkLayer.WriteEnd();
            }
        }
        private static void _SendGetButtonPressStateReq(ILinkLayerClient ctrl, UInt16 sequenceId, IfariICube2.ButtonId buttonId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // This uses the same 4-byte layout as EnableButtonTestModeReq, with buttonId in place
            // of enable.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4u);
            try
            {
                Network.WriteUInt8(stream, 3);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8<ButtonId>(stream, buttonId);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        private static void _SendLedTestReq(ILinkLayerClient ctrl, UInt16 sequenceId, Boolean enable, IfariICube2.LedId ledId, Byte brightness, IfariICube2.Color color)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // The size of 7 is the id (1) plus sequenceId (2) plus enable, ledId, brightness and
            // color at 1 byte each.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 7u);
            try
            {
                // HandleMessage reads the fields in this order (enable, ledId, brightness, color).
                // Changing the order on one side only would misparse every later field.
                Network.WriteUInt8(stream, 5);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteBool(stream, enable);
                BaseTypesSerialization.WriteEnum8<LedId>(stream, ledId);
                Network.WriteUInt8(stream, brightness);
                BaseTypesSerialization.WriteEnum8<Color>(stream, color);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        private static void _SendEnableButtonTestModeRsp(ILinkLayerClient ctrl, UInt16 sequenceId, IfariICube2.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4u);
            try
            {
                // Response id 2 answers request id 1. The sequenceId is echoed from the request,
                // not generated here.
                Network.WriteUInt8(stream, 2);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8<ExecuteResult>(stream, executeResult);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        private static void _SendGetButtonPressStateRsp(ILinkLayerClient ctrl, UInt16 sequenceId, IfariICube2.ExecuteResult executeResult, Boolean pressed)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // The size of 5 is the id (1) plus sequenceId (2) plus executeResult (1) plus pressed
            // (1).
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5u);
            try
            {
                Network.WriteUInt8(stream, 4);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8<ExecuteResult>(stream, executeResult);
                BaseTypesSerialization.WriteBool(stream, pressed);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        private static void _SendLedTestRsp(ILinkLayerClient ctrl, UInt16 sequenceId, IfariICube2.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4u);
            try
            {
                // Id 6 answers LedTestReq (id 5). Only executeResult follows the sequenceId, so
                // the size is 4, like the other short responses.
                Network.WriteUInt8(stream, 6);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8<ExecuteResult>(stream, executeResult);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        ///<summary>
        ///EnableButtonTestModeReq Message.
        ///Message with id 1 is used to send EnableButtonTestModeReq
        ///</summary>
        public static void SendEnableButtonTestModeReq(ILinkLayerClient ctrl, UInt16 sequenceId, Boolean enable)
        {
            // A null ctrl is rejected here and again in the private writer.
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendEnableButtonTestModeReq(ctrl, sequenceId, enable);
        }


        ///<summary>
        ///GetButtonPressStateReq Message.
        ///Message with id 3 is used to send GetButtonPressStateReq
        ///</summary>
        public static void SendGetButtonPressStateReq(ILinkLayerClient ctrl, UInt16 sequenceId, IfariICube2.ButtonId buttonId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetButtonPressStateReq(ctrl, sequenceId, buttonId);
        }


        ///<summary>
        ///LedTestReq Message.
        ///Message with id 5 is used to send LedTestReq
        ///</summary>
        public static void SendLedTestReq(ILinkLayerClient ctrl, UInt16 sequenceId, Boolean enable, IfariICube2.LedId ledId, Byte brightness, IfariICube2.Color color)
        {
            // Arguments are forwarded as given, and no field is validated before writing.
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendLedTestReq(ctrl, sequenceId, enable, ledId, brightness, color);
        }


        ///<summary>
        ///EnableButtonTestModeRsp Message.
        ///Message with id 2 is used to send EnableButtonTestModeRsp
        ///</summary>
        public static void SendEnableButtonTestModeRsp(ILinkLayerClient ctrl, UInt16 sequenceId, IfariICube2.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendEnableButtonTestModeRsp(ctrl, sequenceId, executeResult);
        }


        ///<summary>
        ///GetButtonPressStateRsp Message.
        ///Message with id 4 is used to send GetButtonPressStateRsp
        ///</summary>
        public static void SendGetButtonPressStateRsp(ILinkLayerClient ctrl, UInt16 sequenceId, IfariICube2.ExecuteResult executeResult, Boolean pressed)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetButtonPressStateRsp(ctrl, sequenceId, executeResult, pressed);
        }


        ///<summary>
        ///LedTestRsp Message.
        ///Message with id 6 is used to send LedTestRsp
        ///</summary>
        public static void SendLedTestRsp(ILinkLayerClient ctrl, UInt16 sequenceId, IfariICube2.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendLedTestRsp(ctrl, sequenceId, executeResult);
        }


        /// <summary>
        /// Reads one message per call. The id byte selects a branch, which reads the remaining
        /// fields in the writer's order and calls the matching TryHandle method. A false return is
        /// logged as a spurious message together with its id.
        /// </summary>
        public static void HandleMessage(IIfariICube2MessageHandler handler, IStreamReader stream, ILog log)
        {
            // log must be non-null even when no warning ends up being written.
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");
            // For example, id byte 05 followed by the sequenceId and then 01 00 FF 02 selects the
            // LedTestReq branch. It yields enable read from 01, ledId Middle, brightness 255 and
            // color Green.
            var msgId = Network.ReadUInt8(stream);
            if(1 == msgId)
            {
                var msg = new EnableButtonTestModeReq();
                msg.sequenceId=Network.ReadUInt16(stream);
                msg.enable=BaseTypesSerialization.ReadBool(stream);
                // A false result means the handler doesn't accept this message in its role. The
                // message is then dropped with a warning rather than an error.
                var processed = handler.TryHandleEnableButtonTestModeReq(msg);
                if (!processed)
                {
                    var id = new HeaderDescriptorBuilder();
                    id.Add("msgId", msgId);
                    log.WarnFormat("ignoring IfariICube2 protocol spurious message ({0})", id.ToString());
                }
            }
            else if(3 == msgId)
            {
                var msg = new GetButtonPressStateReq();
                msg.sequenceId=Network.ReadUInt16(stream);
                msg.buttonId=BaseTypesSerialization.ReadEnum8<ButtonId>(stream);
                var processed = handler.TryHandleGetButtonPressStateReq(msg);
                if (!processed)
                {
                    var id = new HeaderDescriptorBuilder();
                    id.Add("msgId", msgId);
                    log.WarnFormat("ignoring IfariICube2 protocol spurious message ({0})", id.ToString());
                }
            }
            else if(5 == msgId)
            {
                var msg = new LedTestReq();
                msg.sequenceId=Network.ReadUInt16(stream);
                msg.enable=BaseTypesSerialization.ReadBool(stream);
                msg.ledId=BaseTypesSerialization.ReadEnum8<LedId>(stream);
                msg.brightness=Network.ReadUInt8(stream);
                msg.color=BaseTypesSerialization.ReadEnum8<Color>(stream);
                var processed = handler.TryHandleLedTestReq(msg);
                if (!processed)
                {
                    var id = new HeaderDescriptorBuilder();
                    id.Add("msgId", msgId);
                    log.WarnFormat("ignoring IfariICube2 protocol spurious message ({0})", id.ToString());
                }
            }
            else if(2 == msgId)
            {
                // Response branches mirror the request branches. The decoder doesn't check that
                // the sequenceId belongs to any sent request and leaves that to the handler.
                var msg = new EnableButtonTestModeRsp();
                msg.sequenceId=Network.ReadUInt16(stream);
                msg.executeResult=BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                var processed = handler.TryHandleEnableButtonTestModeRsp(msg);
                if (!processed)
                {
                    var id = new HeaderDescriptorBuilder();
                    id.Add("msgId", msgId);
                    log.WarnFormat("ignoring IfariICube2 protocol spurious message ({0})", id.ToString());
                }
            }
            else if(4 == msgId)
            {
                var msg = new GetButtonPressStateRsp();
                msg.sequenceId=Network.ReadUInt16(stream);
                msg.executeResult=BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                // pressed is read last, after executeResult, matching the order in
                // _SendGetButtonPressStateRsp.
                msg.pressed=BaseTypesSerialization.ReadBool(stream);
                var processed = handler.TryHandleGetButtonPressStateRsp(msg);
                if (!processed)
                {
                    var id = new HeaderDescriptorBuilder();
                    id.Add("msgId", msgId);
                    log.WarnFormat("ignoring IfariICube2 protocol spurious message ({0})", id.ToString());
                }
            }
            else if(6 == msgId)
            {
                var msg = new LedTestRsp();
                msg.sequenceId=Network.ReadUInt16(stream);
                msg.executeResult=BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                var processed = handler.TryHandleLedTestRsp(msg);
                if (!processed)
                {
                    var id = new HeaderDescriptorBuilder();
                    id.Add("msgId", msgId);
                    log.WarnFormat("ignoring IfariICube2 protocol spurious message ({0})", id.ToString());
                }
            }
            else
            {
                // For an unknown id only the id byte has been read, so any remaining bytes of this
                // message stay unread in the stream.
                var id = new HeaderDescriptorBuilder();
                id.Add("msgId", msgId);
                log.WarnFormat("ignoring IfariICube2 protocol message ({0}) because we don't know how to parse", id.ToString());
            }
        }
    }
}
