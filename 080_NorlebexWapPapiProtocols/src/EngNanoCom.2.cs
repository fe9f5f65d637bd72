/*
 * Implements the EngNanoCom wire protocol: byte-sized enums, four message classes, writers that
 * frame each message onto a link layer, and a parser that hands each incoming message to a
 * handler. Every message starts with a one-byte id from 1 to 4, then a ushort sequenceId, then
 * that message's own fields. Each _Send method writes its fields in the same order that the
 * matching HandleMessage case reads them. The public Send methods check their argument and then
 * call the internal writers. HandleMessage dispatches on the id byte to an
 * IEngNanoComMessageHandler, and it logs a warning when the handler declines the message or the id
 * is unknown.
 */
using System;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;


namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// HandleMessage calls exactly one of these methods for each parsed message; a false return
    /// means the endpoint does not accept that kind, and the parser then logs the message as
    /// spurious instead of treating it as consumed.
    /// </summary>
    public interface IEngNanoComMessageHandler
    {
        bool TryHandleSimulateButtonPressReq(EngNanoCom.SimulateButtonPressReq msg);
        bool TryHandleCheckModelStateReq(EngNanoCom.CheckModelStateReq msg);
        bool TryHandleSimulateButtonPressRsp(EngNanoCom.SimulateButtonPressRsp msg);
        bool TryHandleCheckModelStateRsp(EngNanoCom.CheckModelStateRsp msg);
    }

    public static class EngNanoCom
    {
        // Enum definitions

        public enum ButtonId : byte
        {
            /// <summary>
            /// The enum is byte-backed, so WriteEnum8 and ReadEnum8 carry each value in a single
            /// byte; the four values are distinct powers of two.
            /// </summary>
            VolUp = 2,
            VolDn = 4,
            Program = 8,
            Home = 16,
        }

        /// <summary>
        /// The numbering starts at 2 and skips 5, so the byte on the wire is the listed number, not
        /// the member's position.
        /// </summary>
        public enum ButtonPressType : byte
        {
            Short = 2,
            Long = 3,
            Double = 4,
            VeryLong = 6,
        }

        /// <summary>
        /// Both response messages carry this code; 0 means OK, and the other three values each name
        /// a kind of failure.
        /// </summary>
        public enum ExecuteResult : byte
        {
            OK = 0,
            UnsupportedRequest = 1,
            ProcessingError = 2,
            ParameterValueOutOfRange = 3,
        }

        /// <summary>
        /// Sent in CheckModelStateReq; the response does not echo the state back but reports
        /// executeResult and isActive.
        /// </summary>
        public enum ModelState : byte
        {
            InBox = 0,
            Shipping = 1,
            InDemo = 2,
            Destroyed = 3,
        }

        #region Types

        /// <summary>
        /// Parsed form of message id 1.
        /// </summary>
        public class SimulateButtonPressReq
        {
            public ushort sequenceId;
            public ButtonId buttonId;
            public ButtonPressType buttonPressType;
        }

        /// <summary>
        /// Parsed form of message id 2; the master's pending-request queue matches sequenceId
        /// against the id of the request it sent.
        /// </summary>
        public class SimulateButtonPressRsp
        {
            public ushort sequenceId;
            public ExecuteResult executeResult;
        }

        /// <summary>
        /// Parsed form of message id 3.
        /// </summary>
        public class CheckModelStateReq
        {
            public ushort sequenceId;
            public ModelState modelState;
        }

        /// <summary>
        /// Parsed form of message id 4, the only message with a bool field.
        /// </summary>
        public class CheckModelStateRsp
        {
            public ushort sequenceId;
            public ExecuteResult executeResult;
            public bool isActive;
        }

        #endregion

        #region Implementation for parsing purpose

        /// <summary>
        /// Writes message id 1 in 5 bytes: the id (1), sequenceId (2), buttonId (1) and
        /// buttonPressType (1); MESSAGE_LENGTH is that sum, so adding or widening a field means
        /// changing it too.
        /// </summary>
        internal static void _SendSimulateButtonPressReq(ILinkLayerClient ctrl, UInt16 sequenceId, ButtonId buttonId, ButtonPressType buttonPressType)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            const uint MESSAGE_LENGTH = 5;
            const byte MESSAGE_ID = 1;

            // WriteBegin receives the total length before any byte is written; the try/finally
            // makes WriteEnd run even if a write or FinalizeMessage throws, so every WriteBegin
            // has a matching WriteEnd.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, MESSAGE_LENGTH);
            try
            {
                Network.WriteUInt8(stream, MESSAGE_ID);
                // sequenceId always comes directly after the id byte, because each case of
                // HandleMessage reads it first.
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, buttonId);
                BaseTypesSerialization.WriteEnum8(stream, buttonPressType);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Message id 2 in 4 bytes: the id (1), sequenceId (2) and executeResult (1).
        /// </summary>
        internal static void _SendSimulateButtonPressRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            const uint MESSAGE_LENGTH = 4;
            const byte MESSAGE_ID = 2;

            var stream = ctrl.LinkLayer.WriteBegin(ctrl, MESSAGE_LENGTH);
            try
            {
                Network.WriteUInt8(stream, MESSAGE_ID);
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
        /// Message id 3 in 4 bytes: the id (1), sequenceId (2) and modelState (1).
        /// </summary>
        internal static void _SendCheckModelStateReq(ILinkLayerClient ctrl, UInt16 sequenceId, ModelState modelState)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            const uint MESSAGE_LENGTH = 4;
            const byte MESSAGE_ID = 3;

            var stream = ctrl.LinkLayer.WriteBegin(ctrl, MESSAGE_LENGTH);
            try
            {
                Network.WriteUInt8(stream, MESSAGE_ID);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, modelState);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Message id 4 in 5 bytes: the id (1), sequenceId (2), executeResult (1) and isActive (1).
        /// </summary>
        internal static void _SendCheckModelStateRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, bool isActive)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            const uint MESSAGE_LENGTH = 5;
            const byte MESSAGE_ID = 4;

            var stream = ctrl.LinkLayer.WriteBegin(ctrl, MESSAGE_LENGTH);
            try
            {
                Network.WriteUInt8(stream, MESSAGE_ID);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, executeResult);
                // The bool goes last because case 4 of HandleMessage reads it after executeResult;
                // swapping these writes would make the peer misread both fields.
                Network.WriteBool(stream, isActive);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        #endregion

        #region Sending messages

        // Sending SimulateButtonPressReq
        public static void SendSimulateButtonPressReq(ILinkLayerClient ctrl, UInt16 sequenceId, ButtonId buttonId, ButtonPressType buttonPressType)
        {
            // This is the entry point the endpoint classes use; this check runs before the
            // internal writer checks again, so a null ctrl fails before any link-layer call.
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSimulateButtonPressReq(ctrl, sequenceId, buttonId, buttonPressType);
        }

        // Sending SimulateButtonPressRsp
        public static void SendSimulateButtonPressRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSimulateButtonPressRsp(ctrl, sequenceId, executeResult);
        }

        // Sending CheckModelStateReq
        public static void SendCheckModelStateReq(ILinkLayerClient ctrl, UInt16 sequenceId, ModelState modelState)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendCheckModelStateReq(ctrl, sequenceId, modelState);
        }

        // Sending CheckModelStateRsp
        public static void SendCheckModelStateRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, bool isActive)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendCheckModelStateRsp(ctrl, sequenceId, executeResult, isActive);
        }

        #endregion

        #region Receiving & dispatching messages

        /// <summary>
        /// Parses one message and passes it to handler. For example, an id byte of 3 selects the
        /// CheckModelStateReq case, which reads a two-byte sequenceId and a one-byte modelState, in
        /// the order _SendCheckModelStateReq wrote them, and then calls
        /// TryHandleCheckModelStateReq.
        /// </summary>
        public static void HandleMessage(IEngNanoComMessageHandler handler, IStreamReader stream, ILog log)
        {
            // All three arguments are checked before the stream is read, so a failed check leaves
            // the stream untouched.
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");

            // Only this one byte is consumed before dispatch; the remaining bytes are read only
            // inside a known case.
            var msgId = Network.ReadUInt8(stream);
            switch (msgId)
            {

                case 1: // SimulateButtonPressReq
                    {

                        var msg = new SimulateButtonPressReq();

                        msg.sequenceId = Network.ReadUInt16(stream);

                        msg.buttonId = BaseTypesSerialization.ReadEnum8<ButtonId>(stream);

                        msg.buttonPressType = BaseTypesSerialization.ReadEnum8<ButtonPressType>(stream);

                        // For example, a master declines requests, so an incoming request ends up
                        // here as a warning, and the message is dropped.
                        var handled = handler.TryHandleSimulateButtonPressReq(msg);
                        if (!handled)
                        {
                            // The descriptor lists every parsed field, so the warning shows the
                            // full content of the dropped message.
                            var headerBuilder = new HeaderDescriptorBuilder();
                            headerBuilder.Add("sequenceId", msg.sequenceId);
                            headerBuilder.Add("buttonId", msg.buttonId);
                            headerBuilder.Add("buttonPressType", msg.buttonPressType);
                            log.WarnFormat("ignoring EngNanoCom protocol spurious message ({0})", headerBuilder.ToString());
                        }
                    }
                    break;

                case 2: // SimulateButtonPressRsp
                    {

                        var msg = new SimulateButtonPressRsp();

                        msg.sequenceId = Network.ReadUInt16(stream);

                        msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);

                        var handled = handler.TryHandleSimulateButtonPressRsp(msg);
                        if (!handled)
                        {
                            var headerBuilder = new HeaderDescriptorBuilder();
                            headerBuilder.Add("sequenceId", msg.sequenceId);
                            headerBuilder.Add("executeResult", msg.executeResult);
                            log.WarnFormat("ignoring EngNanoCom protocol spurious message ({0})", headerBuilder.ToString());
                        }
                    }
                    break;

                case 3: // CheckModelStateReq
                    {

                        var msg = new CheckModelStateReq();

                        msg.sequenceId = Network.ReadUInt16(stream);

                        msg.modelState = BaseTypesSerialization.ReadEnum8<ModelState>(stream);

                        var handled = handler.TryHandleCheckModelStateReq(msg);
                        if (!handled)
                        {
                            var headerBuilder = new HeaderDescriptorBuilder();
                            headerBuilder.Add("sequenceId", msg.sequenceId);
                            headerBuilder.Add("modelState", msg.modelState);
                            log.WarnFormat("ignoring EngNanoCom protocol spurious message ({0})", headerBuilder.ToString());
                        }
                    }
                    break;

                case 4: // CheckModelStateRsp
                    {

                        var msg = new CheckModelStateRsp();

                        msg.sequenceId = Network.ReadUInt16(stream);

                        msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);

                        msg.isActive = Network.ReadBool(stream);

                        var handled = handler.TryHandleCheckModelStateRsp(msg);
                        if (!handled)
                        {
                            var headerBuilder = new HeaderDescriptorBuilder();
                            headerBuilder.Add("sequenceId", msg.sequenceId);
                            headerBuilder.Add("executeResult", msg.executeResult);
                            headerBuilder.Add("isActive", msg.isActive);
                            log.WarnFormat("ignoring EngNanoCom protocol spurious message ({0})", headerBuilder.ToString());
                        }
                    }
                    break;

                // An unknown id is logged on its own, and the rest of the stream is left unread
                // because its layout is not known here.
                default:
                    {
                        var headerBuilder = new HeaderDescriptorBuilder();
                        headerBuilder.Add("msgId", msgId);
                        log.WarnFormat("ignoring EngNanoCom protocol message ({0}) because we don't know how to parse", headerBuilder.ToString());
                    }
                    break;
            }
        }

        #endregion
    }
}
