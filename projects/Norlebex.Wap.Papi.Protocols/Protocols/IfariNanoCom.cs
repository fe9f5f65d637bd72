/*
 * Defines the IfariNanoCom message set and moves it to and from the link layer. There are three
 * request/response pairs, and each has a one-byte message id on the wire: requests are 1, 3 and 5,
 * and their responses are 2, 4 and 6. The id is followed by a two-byte sequence id and then the
 * message fields. Each Send method opens a write on the client's link layer, writes the id and
 * fields in a fixed order, finalizes the message and then closes the write. HandleMessage reverses
 * this: it reads the id, fills the matching message class by reading fields in the same order, and
 * gives it to a handler whose boolean result decides whether a warning is logged.
 */
using System;

namespace Norlebex.Wap.Papi.Protocols
{
    public static class IfariNanoCom
    {
        public enum LedId : byte
        {
            Status = 0,
        }
        /// <summary>
        /// Serialized with WriteEnum8/ReadEnum8, so the byte on the wire is the listed number as it
        /// stands.
        /// </summary>
        public enum ButtonId : byte
        {
            Power = 0,
            Main = 1,
            VolUp = 2,
            VolDn = 4,
        }
        /// <summary>
        /// Carried as one byte in every response, right after the sequence id.
        /// </summary>
        public enum ExecuteResult : byte
        {
            OK = 0,
            UnsupportedRequest = 1,
            ProcessingError = 2,
            ParameterValueOutOfRange = 3,
        }
        /// <summary>
        /// Written as one byte after the enable flag in LedTestReq.
        /// </summary>
        public enum Color : byte
        {
            Black = 0,
            Red = 1,
            Green = 2,
            Orange = 3,
            Blue = 4,
            Violet = 5,
            Cyan = 6,
            White = 7,
        }

        /// <summary>
        /// Carried as message id 1: the sequence id, then the enable flag.
        /// </summary>
        public class EnableButtonTestModeReq
        {
            public UInt16 sequenceId;
            public bool enable;
        }

        public class GetButtonPressStateReq
        {
            public UInt16 sequenceId;
            public ButtonId buttonId;
        }

        public class LedTestReq
        {
            public UInt16 sequenceId;
            public bool enable;
            public Color color;
        }

        /// <summary>
        /// The master matches each response to its pending request by sequenceId, so a response
        /// must carry the request's value.
        /// </summary>
        public class EnableButtonTestModeRsp
        {
            public UInt16 sequenceId;
            public ExecuteResult executeResult;
        }

        public class GetButtonPressStateRsp
        {
            public UInt16 sequenceId;
            public ExecuteResult executeResult;
            public bool pressed;
        }

        public class LedTestRsp
        {
            public UInt16 sequenceId;
            public ExecuteResult executeResult;
        }
        /// <summary>
        /// Frames message id 1. The size 4 passed to WriteBegin is the id byte, plus the two-byte
        /// sequence id, plus one byte for the flag.
        /// </summary>
        static private void _SendEnableButtonTestModeReq(LinkLayer.ILinkLayerClient ctrl, UInt16 sequenceId, bool enable)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));

            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            // The try/finally pairs every WriteBegin with a WriteEnd, even when a field write or
            // FinalizeMessage throws. Every sender below follows the same shape.
            try
            {
                LinkLayer.Network.WriteUInt8(stream, 1);
                LinkLayer.Network.WriteUInt16(stream, sequenceId);
                Common.BaseTypesSerialization.WriteBool(stream, enable);

                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Message id 3. The size is 4: the id byte, the two-byte sequence id and the one-byte
        /// button id.
        /// </summary>
        static private void _SendGetButtonPressStateReq(LinkLayer.ILinkLayerClient ctrl, UInt16 sequenceId, ButtonId buttonId)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));

            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                LinkLayer.Network.WriteUInt8(stream, 3);
                LinkLayer.Network.WriteUInt16(stream, sequenceId);
                Common.BaseTypesSerialization.WriteEnum8<ButtonId>(stream, buttonId);

                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Message id 5 is the only request with two fields after the sequence id, so its size
        /// rises to 5: id (1), sequence id (2), flag (1) and color (1).
        /// </summary>
        static private void _SendLedTestReq(LinkLayer.ILinkLayerClient ctrl, UInt16 sequenceId, bool enable, Color color)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));

            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try
            {
                LinkLayer.Network.WriteUInt8(stream, 5);
                LinkLayer.Network.WriteUInt16(stream, sequenceId);
                Common.BaseTypesSerialization.WriteBool(stream, enable);
                Common.BaseTypesSerialization.WriteEnum8<Color>(stream, color);

                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// The answer to message id 1 goes out as id 2. The size 4 covers the id, the sequence id
        /// and the one-byte result.
        /// </summary>
        static private void _SendEnableButtonTestModeRsp(LinkLayer.ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));

            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                LinkLayer.Network.WriteUInt8(stream, 2);
                LinkLayer.Network.WriteUInt16(stream, sequenceId);
                Common.BaseTypesSerialization.WriteEnum8<ExecuteResult>(stream, executeResult);

                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Message id 4 writes the result and then the pressed flag, 5 bytes in all. HandleMessage
        /// reads the same fields in the same order.
        /// </summary>
        static private void _SendGetButtonPressStateRsp(LinkLayer.ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, bool pressed)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));

            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try
            {
                LinkLayer.Network.WriteUInt8(stream, 4);
                LinkLayer.Network.WriteUInt16(stream, sequenceId);
                Common.BaseTypesSerialization.WriteEnum8<ExecuteResult>(stream, executeResult);
                Common.BaseTypesSerialization.WriteBool(stream, pressed);

                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Message id 6 has the same layout as the id 2 response.
        /// </summary>
        static private void _SendLedTestRsp(LinkLayer.ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));

            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                LinkLayer.Network.WriteUInt8(stream, 6);
                LinkLayer.Network.WriteUInt16(stream, sequenceId);
                Common.BaseTypesSerialization.WriteEnum8<ExecuteResult>(stream, executeResult);

                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Each public entry point checks ctrl and forwards to a private writer. Master and Slave
        /// call these with themselves as the link-layer client.
        /// </summary>
        static public void SendEnableButtonTestModeReq(LinkLayer.ILinkLayerClient ctrl, UInt16 sequenceId, bool enable)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));
            _SendEnableButtonTestModeReq(ctrl, sequenceId, enable);
        }
        static public void SendGetButtonPressStateReq(LinkLayer.ILinkLayerClient ctrl, UInt16 sequenceId, ButtonId buttonId)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));
            _SendGetButtonPressStateReq(ctrl, sequenceId, buttonId);
        }
        static public void SendLedTestReq(LinkLayer.ILinkLayerClient ctrl, UInt16 sequenceId, bool enable, Color color)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));
            _SendLedTestReq(ctrl, sequenceId, enable, color);
        }

        static public void SendEnableButtonTestModeRsp(LinkLayer.ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));
            _SendEnableButtonTestModeRsp(ctrl, sequenceId, executeResult);
        }
        static public void SendGetButtonPressStateRsp(LinkLayer.ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, bool pressed)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));
            _SendGetButtonPressStateRsp(ctrl, sequenceId, executeResult, pressed);
        }
        static public void SendLedTestRsp(LinkLayer.ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, nameof(ctrl));
            _SendLedTestRsp(ctrl, sequenceId, executeResult);
        }

        /// <summary>
        /// Reads the one-byte id and parses that id's fields in exactly the order the matching
        /// sender wrote them. It then calls the handler's TryHandle method for that message type
        /// and keeps the result in handled.
        /// </summary>
        static public void HandleMessage(IIfariNanoComMessageHandler handler, LinkLayer.IStreamReader stream, Lib.ILog log)
        {
            Guard.ArgumentNotNull(handler, nameof(handler));
            Guard.ArgumentNotNull(stream, nameof(stream));
            Guard.ArgumentNotNull(log, nameof(log));

            var msgId = LinkLayer.Network.ReadUInt8(stream);
            bool handled;
            switch (msgId)
            {
                case 1:
                {
                    var msg = new EnableButtonTestModeReq();
                    msg.sequenceId = LinkLayer.Network.ReadUInt16(stream);
                    msg.enable = Common.BaseTypesSerialization.ReadBool(stream);
                    handled = handler.TryHandleEnableButtonTestModeReq(msg);
                    break;
                }
                case 3:
                {
                    var msg = new GetButtonPressStateReq();
                    msg.sequenceId = LinkLayer.Network.ReadUInt16(stream);
                    msg.buttonId = Common.BaseTypesSerialization.ReadEnum8<ButtonId>(stream);
                    handled = handler.TryHandleGetButtonPressStateReq(msg);
                    break;
                }
                case 5:
                {
                    var msg = new LedTestReq();
                    msg.sequenceId = LinkLayer.Network.ReadUInt16(stream);
                    msg.enable = Common.BaseTypesSerialization.ReadBool(stream);
                    msg.color = Common.BaseTypesSerialization.ReadEnum8<Color>(stream);
                    handled = handler.TryHandleLedTestReq(msg);
                    break;
                }
                case 2:
                {
                    var msg = new EnableButtonTestModeRsp();
                    msg.sequenceId = LinkLayer.Network.ReadUInt16(stream);
                    msg.executeResult = Common.BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                    handled = handler.TryHandleEnableButtonTestModeRsp(msg);
                    break;
                }
                case 4:
                {
                    var msg = new GetButtonPressStateRsp();
                    msg.sequenceId = LinkLayer.Network.ReadUInt16(stream);
                    msg.executeResult = Common.BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                    msg.pressed = Common.BaseTypesSerialization.ReadBool(stream);
                    handled = handler.TryHandleGetButtonPressStateRsp(msg);
                    break;
                }
                case 6:
                {
                    var msg = new LedTestRsp();
                    msg.sequenceId = LinkLayer.Network.ReadUInt16(stream);
                    msg.executeResult = Common.BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                    handled = handler.TryHandleLedTestRsp(msg);
                    break;
                }
                // An unknown id is logged as a warning, and the method returns without reading the
                // rest of the stream, which also skips the handled check below.
                default:
                {
                    var hbuilder = new Common.HeaderDescriptorBuilder();
                    hbuilder.Add("msgId", msgId);
                    log.WarnFormat("ignoring IfariNanoCom protocol message ({0}) because we don't know how to parse", hbuilder.ToString());
                    return;
                }
            }
            // A known message that the handler declines is logged as spurious. For example, the
            // master's request handlers return false, so a request reaching the master ends here.
            if (!handled)
            {
                var hbuilder = new Common.HeaderDescriptorBuilder();
                hbuilder.Add("msgId", msgId);
                log.WarnFormat("ignoring IfariNanoCom protocol spurious message ({0})", hbuilder.ToString());
            }
        }
    }
}
