/*
 * Implements the EngPilotOne2 wire protocol, which has only the SimulateButtonPress request and
 * response. Its enum values and byte layout match the EngNanoCom messages of the same names: an id
 * byte, a ushort sequenceId, then the fields. Its writers are private, so callers reach them only
 * through the public Send methods. HandleMessage dispatches on the id byte to an
 * IEngPilotOne2MessageHandler and logs a warning when the handler declines a message or the id is
 * unknown.
 */
using System;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;


namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// A false return makes HandleMessage log the message as spurious instead of treating it as
    /// consumed.
    /// </summary>
    public interface IEngPilotOne2MessageHandler
    {
        bool TryHandleSimulateButtonPressReq(EngPilotOne2.SimulateButtonPressReq msg);
        bool TryHandleSimulateButtonPressRsp(EngPilotOne2.SimulateButtonPressRsp msg);
    }

    public static class EngPilotOne2
    {
        // Enum definitions

        public enum ButtonId : byte
        {
            /// <summary>
            /// These enums are separate types from the EngNanoCom enums, so moving a value between
            /// the two protocols needs an explicit cast, even though the numbers are the same.
            /// </summary>
            VolUp = 2,
            VolDn = 4,
            Program = 8,
            Home = 16,
        }

        public enum ButtonPressType : byte
        {
            Short = 2,
            Long = 3,
            Double = 4,
            VeryLong = 6,
        }

        public enum ExecuteResult : byte
        {
            OK = 0,
            UnsupportedRequest = 1,
            ProcessingError = 2,
            ParameterValueOutOfRange = 3,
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
        /// Parsed form of message id 2; sequenceId carries the id of the request being answered.
        /// </summary>
        public class SimulateButtonPressRsp
        {
            public ushort sequenceId;
            public ExecuteResult executeResult;
        }

        #endregion

        #region Implementation for parsing purpose

        /// <summary>
        /// Writes message id 1 in 5 bytes: the id (1), sequenceId (2), buttonId (1) and
        /// buttonPressType (1); MESSAGE_LENGTH must be changed along with the fields.
        /// </summary>
        private static void _SendSimulateButtonPressReq(ILinkLayerClient ctrl, UInt16 sequenceId, ButtonId buttonId, ButtonPressType buttonPressType)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            const uint MESSAGE_LENGTH = 5;
            const byte MESSAGE_ID = 1;

            // The finally block makes WriteEnd run even when a write or FinalizeMessage throws.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, MESSAGE_LENGTH);
            try
            {
                Network.WriteUInt8(stream, MESSAGE_ID);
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
        private static void _SendSimulateButtonPressRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult)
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

        #endregion

        #region Sending messages

        // Sending SimulateButtonPressReq
        public static void SendSimulateButtonPressReq(ILinkLayerClient ctrl, UInt16 sequenceId, ButtonId buttonId, ButtonPressType buttonPressType)
        {
            // Checks ctrl here, and the private writer checks it again.
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSimulateButtonPressReq(ctrl, sequenceId, buttonId, buttonPressType);
        }

        // Sending SimulateButtonPressRsp
        public static void SendSimulateButtonPressRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSimulateButtonPressRsp(ctrl, sequenceId, executeResult);
        }

        #endregion

        #region Receiving & dispatching messages

        /// <summary>
        /// Reads the id byte, then reads each case's fields in the order the private writers
        /// produced them, and passes the parsed message to handler.
        /// </summary>
        public static void HandleMessage(IEngPilotOne2MessageHandler handler, IStreamReader stream, ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");

            // Only the id byte is read before the switch; an unknown id leaves the rest of the
            // stream unread.
            var msgId = Network.ReadUInt8(stream);
            switch (msgId)
            {

                case 1: // SimulateButtonPressReq
                    {

                        var msg = new SimulateButtonPressReq();

                        msg.sequenceId = Network.ReadUInt16(stream);

                        msg.buttonId = BaseTypesSerialization.ReadEnum8<ButtonId>(stream);

                        msg.buttonPressType = BaseTypesSerialization.ReadEnum8<ButtonPressType>(stream);

                        // When the handler declines, only the message id goes into the warning, so
                        // for this case the log always shows msgId 1 and none of the parsed
                        // fields.
                        var handled = handler.TryHandleSimulateButtonPressReq(msg);
                        if (!handled)
                        {
                            var headerBuilder = new HeaderDescriptorBuilder();
                            headerBuilder.Add("msgId", msgId);
                            log.WarnFormat("ignoring EngPilotOne2 protocol spurious message ({0})", headerBuilder.ToString());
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
                            headerBuilder.Add("msgId", msgId);
                            log.WarnFormat("ignoring EngPilotOne2 protocol spurious message ({0})", headerBuilder.ToString());
                        }
                    }
                    break;

                default:
                    {
                        // An unknown id is logged without reading any further bytes.
                        var headerBuilder = new HeaderDescriptorBuilder();
                        headerBuilder.Add("msgId", msgId);
                        log.WarnFormat("ignoring EngPilotOne2 protocol message ({0}) because we don't know how to parse", headerBuilder.ToString());
                    }
                    break;
            }
        }

        #endregion
    }
}
