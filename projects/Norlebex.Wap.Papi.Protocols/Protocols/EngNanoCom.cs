/*
 * Defines the EngNanoCom protocol: byte-sized enums, one plain class per message, writers that put
 * each message on the link layer, and a reader that decodes one message and routes it to a
 * handler. Every message starts with a one-byte id: 0x01 and 0x02 for the button-press request and
 * response, 0x03 and 0x04 for the model-state request and response. The id is followed by a UInt16
 * sequence id and the payload fields. Public Send methods check the client and call private
 * writers, which frame the bytes between WriteBegin and WriteEnd. HandleMessage reads the id and
 * then the same fields in the same order.
 */
using System;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;
   
namespace Norlebex.Wap.Papi.Protocols
{
    public static class EngNanoCom 
    {
        #region Type definitions

        /// <summary>
        /// These enums are written and read through WriteEnum8/ReadEnum8, and the msgLen constants
        /// below count each one as a single byte.
        /// </summary>
        public enum ButtonId : byte
        {
            Main = 0x01,
            VolUp = 0x02,
            VolDn = 0x04, 
        }
        public enum ButtonPressType : byte
        {
            Short = 0x02,
            Long = 0x03,
            Double = 0x04,
            VeryLong = 0x06, 
        }

        public enum ModelState : byte
        {
            Absent = 0x0A,
            Active = 0x0B,
            PhoneRing = 0x0C,
            Hold = 0x0D,
            Transfered = 0x0E,
            VoiceDial = 0x0F,
            Normal3wc = 0x10,
            Ringing3wc = 0x11,
            First3wc = 0x12,
            Other3wc = 0x13,
            Disabled = 0x14,
            Streaming = 0x15,
            NotStreaming = 0x16,
            AudioRing = 0x17,
            DemoStreaming = 0x18,
            Disconnected = 0x1E,
            Play = 0x1F,
            Paused = 0x20, 
        }

        /// <summary>
        /// Carried in both response messages, with OK as 0x00 and the other values naming the
        /// failure kind.
        /// </summary>
        public enum ExecuteResult : byte
        {
            OK = 0x00,
            UnsupportedRequest = 0x01,
            ProcessingError = 0x02,
            ParameterValueOutOfRange = 0x03,
        }
                #endregion

        #region Protocol messages

        /// <summary>
        /// Fields are public, have no validation, and are filled by HandleMessage in wire order.
        /// </summary>
        public class SimulateButtonPressReq
        {
            public UInt16 sequenceId;
            public EngNanoCom.ButtonId buttonId;
            public EngNanoCom.ButtonPressType buttonPressType;
        }

        public class CheckModelStateReq
        {
            public UInt16 sequenceId;
            public EngNanoCom.ModelState modelState;
        }

        public class SimulateButtonPressRsp
        {
            public UInt16 sequenceId;
            public EngNanoCom.ExecuteResult executeResult;
        }

        public class CheckModelStateRsp
        {
            public UInt16 sequenceId;
            public EngNanoCom.ExecuteResult executeResult;
            public bool isActive;
        }

        #endregion

        private static void _SendSimulateButtonPressReq(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            EngNanoCom.ButtonId buttonId,
            EngNanoCom.ButtonPressType buttonPressType)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            
            // 5 = 1 (id 0x01) + 2 (sequenceId) + 1 (buttonId) + 1 (buttonPressType); this count
            // must change together with the writes below.
            const int msgLen = 5;
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, msgLen);
            try 
            {
                Network.WriteUInt8(stream, 0x01);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, buttonId);
                BaseTypesSerialization.WriteEnum8(stream, buttonPressType);
                // FinalizeMessage runs only after every field is written; if a write throws, the
                // message is never finalized.
                stream.FinalizeMessage();
            }
            finally 
            {
                // WriteEnd is in finally, so the write started by WriteBegin is ended even when a
                // field write or FinalizeMessage throws.
                ctrl.LinkLayer.WriteEnd();
            }
        }

        private static void _SendCheckModelStateReq(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            EngNanoCom.ModelState modelState)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            
            // 4 = 1 (id 0x03) + 2 (sequenceId) + 1 (modelState).
            const int msgLen = 4;
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, msgLen);
            try 
            {
                Network.WriteUInt8(stream, 0x03);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, modelState);
                stream.FinalizeMessage();
            }
            finally 
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        private static void _SendSimulateButtonPressRsp(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            EngNanoCom.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            
            // 4 = 1 (id 0x02) + 2 (sequenceId) + 1 (executeResult).
            const int msgLen = 4;
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, msgLen);
            try 
            {
                Network.WriteUInt8(stream, 0x02);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, executeResult);
                stream.FinalizeMessage();
            }
            finally 
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        private static void _SendCheckModelStateRsp(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            EngNanoCom.ExecuteResult executeResult,
            bool isActive)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            
            // 5 = 1 (id 0x04) + 2 (sequenceId) + 1 (executeResult) + 1 (isActive), so the bool is
            // counted as one byte.
            const int msgLen = 5;
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, msgLen);
            try 
            {
                Network.WriteUInt8(stream, 0x04);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, executeResult);
                BaseTypesSerialization.WriteBool(stream, isActive);
                stream.FinalizeMessage();
            }
            finally 
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        #region Common wrapper for sending

        public static void SendSimulateButtonPressReq(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            EngNanoCom.ButtonId buttonId,
            EngNanoCom.ButtonPressType buttonPressType)
        {
            // Both the wrapper and the private writer check ctrl, so a null ctrl throws before
            // WriteBegin is reached.
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSimulateButtonPressReq(ctrl, sequenceId, buttonId, buttonPressType);
        }

        public static void SendCheckModelStateReq(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            EngNanoCom.ModelState modelState)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendCheckModelStateReq(ctrl, sequenceId, modelState);
        }

        public static void SendSimulateButtonPressRsp(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            EngNanoCom.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSimulateButtonPressRsp(ctrl, sequenceId, executeResult);
        }

        public static void SendCheckModelStateRsp(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            EngNanoCom.ExecuteResult executeResult,
            bool isActive)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendCheckModelStateRsp(ctrl, sequenceId, executeResult, isActive);
        }

        #endregion

        #region Common wrapper for handling

        public static void HandleMessage(
            IEngNanoComMessageHandler handler, 
            IStreamReader stream,
            ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");
            // The first byte selects the message layout; the rest is read in the exact order the
            // matching writer emitted it.
            var msgId = Network.ReadUInt8(stream);
            bool handled;
    
            // Request and response ids alternate: 0x01 and 0x03 are requests, 0x02 and 0x04 are
            // responses.
            if (msgId == 0x01)
            {
                var pl = new EngNanoCom.SimulateButtonPressReq();
                pl.sequenceId = Network.ReadUInt16(stream);
                pl.buttonId = BaseTypesSerialization.ReadEnum8<EngNanoCom.ButtonId>(stream);
                pl.buttonPressType = BaseTypesSerialization.ReadEnum8<EngNanoCom.ButtonPressType>(stream);
                handled = handler.TryHandleSimulateButtonPressReq(pl);
            }
            else if (msgId == 0x03)
            {
                var pl = new EngNanoCom.CheckModelStateReq();
                pl.sequenceId = Network.ReadUInt16(stream);
                pl.modelState = BaseTypesSerialization.ReadEnum8<EngNanoCom.ModelState>(stream);
                handled = handler.TryHandleCheckModelStateReq(pl);
            }
            else if (msgId == 0x02)
            {
                var pl = new EngNanoCom.SimulateButtonPressRsp();
                pl.sequenceId = Network.ReadUInt16(stream);
                pl.executeResult = BaseTypesSerialization.ReadEnum8<EngNanoCom.ExecuteResult>(stream);
                handled = handler.TryHandleSimulateButtonPressRsp(pl);
            }
            else if (msgId == 0x04)
            {
                var pl = new EngNanoCom.CheckModelStateRsp();
                pl.sequenceId = Network.ReadUInt16(stream);
                pl.executeResult = BaseTypesSerialization.ReadEnum8<EngNanoCom.ExecuteResult>(stream);
                pl.isActive = BaseTypesSerialization.ReadBool(stream);
                handled = handler.TryHandleCheckModelStateRsp(pl);
            }

            else
            {
                // An unknown id is logged as a warning. The method then returns without reading
                // the rest of the message or calling the handler, so handled is never checked on
                // this path.
                var hdr = new HeaderDescriptorBuilder();
                hdr.Add("msgId", msgId);
                log.WarnFormat("ignoring EngNanoCom protocol message ({0}) because we don't know how to parse", hdr.ToString());
                return;
            }

            // A known message that the handler declines is fully decoded first, then only logged
            // as spurious; nothing is thrown.
            if (!handled)
            {
                var hdr = new HeaderDescriptorBuilder();
                hdr.Add("msgId", msgId);
                log.WarnFormat("ignoring EngNanoCom protocol spurious message ({0})", hdr.ToString());
            }
        }

        #endregion

    
    }
}
