/*
 * Serializes and parses the TestApp protocol's three messages: a state check request, its success
 * response, and a notice that a state was entered. Each private _Send method opens a message of
 * fixed length via WriteBegin, writes a one-byte id and a 16-bit sequence id, then the field,
 * finalizes it, and calls WriteEnd in a finally block. The public Send methods only delegate to
 * them. HandleMessage reads the id, rebuilds the message and hands it to the handler, logging
 * unknown or declined messages.
 */
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;


namespace Norlebex.Wap.Papi.Protocols
{
    public static class TestApp
    {

        /// <summary>
        /// Backed by uint, so a state goes on the wire as a 32-bit enum. The values start at 10 and
        /// leave a gap between 24 and 30.
        /// </summary>
        public enum TestState : uint
        {
            Absent = 10U,
            Active = 11U,
            PhoneRing = 12U,
            Hold = 13U,
            Transfered = 14U,
            VoiceDial = 15U,
            Normal3wc = 16U,
            Ringing3wc = 17U,
            First3wc = 18U,
            Other3wc = 19U,
            Disabled = 20U,
            Streaming = 21U,
            NotStreaming = 22U,
            AudioRing = 23U,
            DemoStreaming = 24U,
            Disconnected = 30U,
            Play = 31U,
            Paused = 32U,
        }

        public class CheckStateReq
        {

            public ushort sequenceId;

            public TestApp.TestState State;

        }

        public class CheckStateRsp
        {

            public ushort sequenceId;

            public bool Success;

        }

        public class StateEnteredInd
        {

            public ushort sequenceId;

            public TestApp.TestState State;

        }

        /// <summary>
        /// Writes id 10, the sequence id and the state. The length of 7 is 1 + 2 + 4 bytes for the
        /// 32-bit state.
        /// </summary>
        private static void _SendCheckStateReq(ILinkLayerClient ctrl, ushort sequenceId, TestApp.TestState State)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");


            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 7U);
            try
            {
                // WriteEnd is in finally so the link layer's WriteBegin/WriteEnd pairing is kept
                // if a write throws.
                Network.WriteUInt8(stream, 10);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum32<TestApp.TestState>(stream, State);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Writes id 11, the sequence id and the flag. The declared length of 4 leaves one byte for
        /// the bool after the 3-byte id and sequence.
        /// </summary>
        private static void _SendCheckStateRsp(ILinkLayerClient ctrl, ushort sequenceId, bool Success)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");


            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4U);
            try
            {
                Network.WriteUInt8(stream, 11);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteBool(stream, Success);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Writes id 0 with the same 7-byte layout as CheckStateReq.
        /// </summary>
        private static void _SendStateEnteredInd(ILinkLayerClient ctrl, ushort sequenceId, TestApp.TestState State)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");


            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 7U);
            try
            {
                Network.WriteUInt8(stream, 0);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum32<TestApp.TestState>(stream, State);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        public static void SendCheckStateReq(ILinkLayerClient ctrl, ushort sequenceId, TestApp.TestState State)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendCheckStateReq(ctrl, sequenceId, State);
        }

        public static void SendCheckStateRsp(ILinkLayerClient ctrl, ushort sequenceId, bool Success)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendCheckStateRsp(ctrl, sequenceId, Success);
        }

        public static void SendStateEnteredInd(ILinkLayerClient ctrl, ushort sequenceId, TestApp.TestState State)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendStateEnteredInd(ctrl, sequenceId, State);
        }

        /// <summary>
        /// Parses one TestApp message. The first byte picks the message, fields are read in the
        /// order the _Send methods write them, and the built message goes to the matching TryHandle
        /// method. A false return marks it as not handled.
        /// </summary>
        public static void HandleMessage(ITestAppMessageHandler handler, IStreamReader stream, Lib.ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");


            // Ids 10, 11 and 0 are the only ones parsed, matching the ids the _Send methods write.
            byte msgId = Network.ReadUInt8(stream);
            bool found;
            if (msgId == 10)
            {
                CheckStateReq msg = new CheckStateReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.State = BaseTypesSerialization.ReadEnum32<TestApp.TestState>(stream);
                found = handler.TryHandleCheckStateReq(msg);
            }
            else
                if (msgId == 11)
                {
                    CheckStateRsp msg = new CheckStateRsp();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.Success = BaseTypesSerialization.ReadBool(stream);
                    found = handler.TryHandleCheckStateRsp(msg);
                }
                else
                    if (msgId == 0)
                    {
                        StateEnteredInd msg = new StateEnteredInd();
                        msg.sequenceId = Network.ReadUInt16(stream);
                        msg.State = BaseTypesSerialization.ReadEnum32<TestApp.TestState>(stream);
                        found = handler.TryHandleStateEnteredInd(msg);
                    }
                    else
                    {
                        // An unknown id is logged, and the method returns before the found check,
                        // leaving the rest of the message unread.
                        HeaderDescriptorBuilder sb = new HeaderDescriptorBuilder();
                        sb.Add("msgId", msgId);
                        log.WarnFormat("ignoring TestApp protocol message ({0}) because we don't know how to parse", sb.ToString());
                        return;
                    }
            // Reached only for a parsed message the handler declined; it is logged as spurious and
            // otherwise dropped.
            if (!found)
            {
                HeaderDescriptorBuilder sb = new HeaderDescriptorBuilder();
                sb.Add("msgId", msgId);
                log.WarnFormat("ignoring TestApp protocol spurious message ({0})", sb.ToString());
            }
        }
    }
}
