/*
 * Defines the CustomAction wire format and its two messages. An execute request carries an action
 * id and input bytes, and an execute response carries a result code and output bytes. The send
 * methods size the frame, open a write on the controller's link layer, write the fields in order
 * and always close the write. HandleMessage reads the leading message id, parses the matching
 * message in the same field order and passes it to the handler. It logs a warning when the handler
 * declines the message or the id is unknown.
 */
using System;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;



namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// Protocol CustomAction
    /// </summary>
    public static class CustomAction
    {
        /// <summary>
        /// Enumeration ExecuteResult
        /// </summary>
        public enum
        ExecuteResult : byte
        {
            /// <summary>
            /// Values travel as a single byte through WriteEnum8 and ReadEnum8, so each number is
            /// part of the wire format.
            /// </summary>
            OK = 0,
            ActionUnknown = 1,
            RequiredParameterMissing = 2,
            ParameterValueOutOfRange = 3,
            OutBufferOverflow = 4,
            WriteError = 5,
            ReadError = 6,
            UndefinedError = 7,
            GeneralFailure = 8,
            InvalidState = 9,
        }

        /// <summary>
        /// HandleMessage fills these fields in wire order: sequence id, action id, then the
        /// length-prefixed input bytes.
        /// </summary>
        public class ExecuteReq
        {
            public UInt16 sequenceId;
            public UInt16 actionId;
            public Byte[] inputArgs;
        }

        /// <summary>
        /// Wire order is sequence id, then a one-byte result, then the length-prefixed output
        /// bytes.
        /// </summary>
        public class ExecuteRsp
        {
            public UInt16 sequenceId;
            public ExecuteResult result;
            public Byte[] outputArgs;
        }



        private static void
        _SendExecuteReq(ILinkLayerClient ctrl,
                        UInt16 sequenceId,
                        UInt16 actionId,
                        Byte[] inputArgs)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // The frame holds one byte of message id, two UInt16 fields, a UInt32 length prefix
            // and one byte per argument. With three input bytes that is 1 + 2 + 2 + 4 + 3 = 12.
            var msgLen = 1U + SizeOf.UInt16 + SizeOf.UInt16 +
                         SizeOf.UInt32 + (1U * ((UInt32)(inputArgs.Length)));

            // WriteEnd runs in the finally block, so the write opened here is closed even if a
            // field write throws. FinalizeMessage is reached only when every field was written.
            var msg = ctrl.LinkLayer.WriteBegin(ctrl, msgLen);

            try
            {
                // Message id 0x01 marks a request, and HandleMessage uses it to choose the parser.
                Network.WriteUInt8(msg, 0x01);
                Network.WriteUInt16(msg, sequenceId);
                Network.WriteUInt16(msg, actionId);
                // Writes the array length as a UInt32 followed by each byte, matching the reader
                // in HandleMessage.
                BaseTypesSerialization.CreateDynamicArrayWriter<UInt32, Byte>
                (
                    Network.WriteUInt32, Network.WriteUInt8
                )
                (
                    msg, inputArgs
                );

                msg.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }

            return;
        }

        private static void
        _SendExecuteRsp(ILinkLayerClient ctrl,
                        UInt16 sequenceId,
                        ExecuteResult result,
                        Byte[] outputArgs)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // The result takes one byte where the request has a UInt16 action id, so five output
            // bytes give 1 + 2 + 1 + 4 + 5 = 13.
            var msgLen = 1U + SizeOf.UInt16 + 1U +
                         SizeOf.UInt32 + (1U * ((UInt32)(outputArgs.Length)));

            var msg = ctrl.LinkLayer.WriteBegin(ctrl, msgLen);

            try
            {
                // Message id 0x02 marks a response.
                Network.WriteUInt8(msg, 0x02);
                Network.WriteUInt16(msg, sequenceId);
                BaseTypesSerialization.WriteEnum8(msg, result);
                BaseTypesSerialization.CreateDynamicArrayWriter<UInt32, Byte>
                (
                    Network.WriteUInt32, Network.WriteUInt8
                )
                (
                    msg, outputArgs
                );

                msg.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }

            return;
        }

        public static void SendExecuteReq(ILinkLayerClient ctrl,
                                          UInt16 sequenceId,
                                          UInt16 actionId,
                                          Byte[] inputArgs)
        {
            // ctrl is checked here and again in the private sender.
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendExecuteReq
            (
                ctrl, sequenceId, actionId, inputArgs
            );
        }

        public static void SendExecuteRsp(ILinkLayerClient ctrl,
                                          UInt16 sequenceId,
                                          ExecuteResult result,
                                          Byte[] outputArgs)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendExecuteRsp
            (
                ctrl, sequenceId, result, outputArgs
            );
        }

        public static void HandleMessage(ICustomActionMessageHandler handler,
                                         IStreamReader stream,
                                         ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");

            // The first byte selects the message. The fields after it must be read in exactly the
            // order the sender wrote them.
            Byte msgId = Network.ReadUInt8(stream);


            if (msgId == 0x01)
            {
                var msg = new ExecuteReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.actionId = Network.ReadUInt16(stream);
                msg.inputArgs = BaseTypesSerialization.CreateDynamicArrayReader<UInt32, Byte>
                (
                    Network.ReadUInt32, Network.ReadUInt8
                )
                (stream);

                // A false return means no handler claimed the message. It has still been fully
                // parsed, and only a warning with its id is logged.
                var handled = handler.TryHandleExecuteReq(msg);

                if (!handled)
                {
                    var hdr = new HeaderDescriptorBuilder();
                    hdr.Add("msgId", msgId);
                    log.WarnFormat(
                        "ignoring CustomAction protocol spurious message ({0})",
                        hdr.ToString());
                }

                return;
            }


            if (msgId == 0x02)
            {
                var msg = new ExecuteRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.result = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
                msg.outputArgs = BaseTypesSerialization.CreateDynamicArrayReader<UInt32, Byte>
                (
                    Network.ReadUInt32, Network.ReadUInt8
                )
                (stream);

                var handled = handler.TryHandleExecuteRsp(msg);

                if (!handled)
                {
                    var hdr = new HeaderDescriptorBuilder();
                    hdr.Add("msgId", msgId);
                    log.WarnFormat(
                        "ignoring CustomAction protocol spurious message ({0})",
                        hdr.ToString());
                }

                return;
            }


            // For an unknown id, nothing beyond the first byte is read from the stream.
            var hdrUnknown = new HeaderDescriptorBuilder();
            hdrUnknown.Add("msgId", msgId);
            log.WarnFormat(
                    "ignoring CustomAction protocol message ({0}) because we don't know how to parse",
                    hdrUnknown.ToString());
            return;

        }
    }
}
