/*
 * Defines the DeviceControl wire protocol: the message classes and 8-bit enums, one encoder per
 * message, and a decoder that hands decoded messages to an IDeviceControlMessageHandler. Every
 * message starts with a one-byte message id, then a 16-bit sequence id, then the message's own
 * fields. Requests use ids 1, 3 and 5, their responses 2, 4 and 6, and the battery-level
 * indication uses 7. Each encoder opens a write on the client's link layer with the message size,
 * writes the fields, finalizes, and ends the write in a finally block. HandleMessage reads the id,
 * rebuilds the matching class by reading the same fields in the same order, and logs a warning
 * when the id is unknown or the handler declines the message.
 */
using System;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public static class DeviceControl
    {
        /// <summary>
        /// Result codes carried in RebootRsp; they are written as one byte through WriteEnum8, so
        /// these numbers are the wire values and renumbering them changes the protocol.
        /// </summary>
        public enum RebootStatus : byte
        {
            OK = 0,
            Failed = 1,
            InvalidImageId = 2,
            InvalidModeId = 3,
        }                    
        /// <summary>
        /// Image selector sent as one byte in RebootReq, written before the mode byte.
        /// </summary>
        public enum Image : byte
        {
            Default = 0,
            Bootloader = 1,
            Application = 2,
        }                    
        /// <summary>
        /// Decoded form of message id 5; HandleMessage fills the fields in this order: sequence id,
        /// image, mode.
        /// </summary>
        public class RebootReq
        {
            public UInt16 sequenceId;
            public Image imageId;
            public Mode modeId;
        }
        /// <summary>
        /// Decoded form of message id 6: sequence id, then the status byte.
        /// </summary>
        public class RebootRsp
        {
            public UInt16 sequenceId;
            public RebootStatus status;
        }
        /// <summary>
        /// Status byte of GetBatteryLevelRsp, which sits on the wire before the level byte.
        /// </summary>
        public enum GetBatteryLevelStatus : byte
        {
            OK = 0,
            Failed = 1,
            PeripheralNotReady = 2,
            PeripheralFault = 3,
        }                    
        /// <summary>
        /// Decoded form of message id 1, which carries nothing but the sequence id.
        /// </summary>
        public class GetBatteryLevelReq
        {
            public UInt16 sequenceId;
        }
        /// <summary>
        /// Decoded form of message id 2; level is one raw byte passed through without scaling.
        /// </summary>
        public class GetBatteryLevelRsp
        {
            public UInt16 sequenceId;
            public GetBatteryLevelStatus status;
            public Byte level;
        }
        /// <summary>
        /// Shared by SetAccModeReq.mode and RebootReq.modeId, so changing a value here changes both
        /// messages.
        /// </summary>
        public enum Mode : byte
        {
            Default = 0,
            On = 1,
            AppsOff = 2,
            AppsServicesOff = 3,
            DeviceTestMode = 4,
            ProductionTestMode = 5,
        }                    
        /// <summary>
        /// Status byte of SetAccModeRsp (message id 4).
        /// </summary>
        public enum SetAccModeStatus : byte
        {
            OK = 0,
            Failed = 1,
            Ignored = 2,
        }                    
        /// <summary>
        /// Decoded form of message id 3: sequence id, then the mode byte.
        /// </summary>
        public class SetAccModeReq
        {
            public UInt16 sequenceId;
            public Mode mode;
        }
        /// <summary>
        /// Decoded form of message id 4: sequence id, then the status byte.
        /// </summary>
        public class SetAccModeRsp
        {
            public UInt16 sequenceId;
            public SetAccModeStatus status;
        }
        /// <summary>
        /// Decoded form of message id 7, which is sent without a request; DeviceControlSlave stamps
        /// it with a newly drawn sequence id.
        /// </summary>
        public class BatteryLevelChangedInd
        {
            public UInt16 sequenceId;
            public Byte level;
        }                    

        /// <summary>
        /// Encodes GetBatteryLevelReq as id 1 plus the 16-bit sequence id, 1 + 2 = 3 bytes, which
        /// is the size passed to WriteBegin; the size must change whenever a field is added.
        /// </summary>
        static private void _SendGetBatteryLevelReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                Network.WriteUInt8(writer, (byte)1);
                Network.WriteUInt16(writer, (UInt16)sequenceId);
                writer.FinalizeMessage();
            }
            finally
            {
                // WriteEnd runs even when a write or FinalizeMessage throws, so each WriteBegin is
                // paired with a WriteEnd.
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Encodes SetAccModeReq as id 3, sequence id and mode byte: 1 + 2 + 1 = 4 bytes.
        /// </summary>
        static private void _SendSetAccModeReq(ILinkLayerClient ctrl, UInt16 sequenceId, DeviceControl.Mode mode)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(writer, (byte)3);
                Network.WriteUInt16(writer, (UInt16)sequenceId);
                BaseTypesSerialization.WriteEnum8((IStreamWriter)(writer), (DeviceControl.Mode)(mode));
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Encodes RebootReq as id 5, sequence id, image byte and mode byte: 1 + 2 + 1 + 1 = 5
        /// bytes; the image comes before the mode because HandleMessage reads them in that order.
        /// </summary>
        static private void _SendRebootReq(ILinkLayerClient ctrl, UInt16 sequenceId, DeviceControl.Image imageId, DeviceControl.Mode modeId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try
            {
                // This first byte is the message id, not the size; in this message both happen to
                // be 5.
                Network.WriteUInt8(writer, (byte)5);
                Network.WriteUInt16(writer, (UInt16)sequenceId);
                BaseTypesSerialization.WriteEnum8((IStreamWriter)(writer), (DeviceControl.Image)(imageId));
                BaseTypesSerialization.WriteEnum8((IStreamWriter)(writer), (DeviceControl.Mode)(modeId));
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Encodes GetBatteryLevelRsp as id 2, sequence id, status byte and level byte: 5 bytes.
        /// </summary>
        static private void _SendGetBatteryLevelRsp(ILinkLayerClient ctrl, UInt16 sequenceId, DeviceControl.GetBatteryLevelStatus status, Byte level)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try
            {
                Network.WriteUInt8(writer, (byte)2);
                Network.WriteUInt16(writer, (UInt16)sequenceId);
                BaseTypesSerialization.WriteEnum8((IStreamWriter)(writer), (DeviceControl.GetBatteryLevelStatus)(status));
                Network.WriteUInt8(writer, (Byte)level);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Encodes SetAccModeRsp as id 4, sequence id and status byte: 4 bytes.
        /// </summary>
        static private void _SendSetAccModeRsp(ILinkLayerClient ctrl, UInt16 sequenceId, DeviceControl.SetAccModeStatus status)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(writer, (byte)4);
                Network.WriteUInt16(writer, (UInt16)sequenceId);
                BaseTypesSerialization.WriteEnum8((IStreamWriter)(writer), (DeviceControl.SetAccModeStatus)(status));
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Encodes RebootRsp as id 6, sequence id and status byte: 4 bytes.
        /// </summary>
        static private void _SendRebootRsp(ILinkLayerClient ctrl, UInt16 sequenceId, DeviceControl.RebootStatus status)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(writer, (byte)6);
                Network.WriteUInt16(writer, (UInt16)sequenceId);
                BaseTypesSerialization.WriteEnum8((IStreamWriter)(writer), (DeviceControl.RebootStatus)(status));
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        /// <summary>
        /// Encodes BatteryLevelChangedInd as id 7, sequence id and level byte: 4 bytes.
        /// </summary>
        static private void _SendBatteryLevelChangedInd(ILinkLayerClient ctrl, UInt16 sequenceId, Byte level)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(writer, (byte)7);
                Network.WriteUInt16(writer, (UInt16)sequenceId);
                Network.WriteUInt8(writer, (Byte)level);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
  
        /// <summary>
        /// Public entry points check ctrl and delegate to the private encoders; in this code
        /// DeviceControlMaster calls the three request senders, and DeviceControlSlave calls the
        /// response and indication senders.
        /// </summary>
        static public void SendGetBatteryLevelReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetBatteryLevelReq(ctrl, sequenceId);
        }
        static public void SendSetAccModeReq(ILinkLayerClient ctrl, UInt16 sequenceId, DeviceControl.Mode mode)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSetAccModeReq(ctrl, sequenceId, mode);
        }
        static public void SendRebootReq(ILinkLayerClient ctrl, UInt16 sequenceId, DeviceControl.Image imageId, DeviceControl.Mode modeId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendRebootReq(ctrl, sequenceId, imageId, modeId);
        }
        static public void SendGetBatteryLevelRsp(ILinkLayerClient ctrl, UInt16 sequenceId, DeviceControl.GetBatteryLevelStatus status, Byte level)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetBatteryLevelRsp(ctrl, sequenceId, status, level);
        }
        static public void SendSetAccModeRsp(ILinkLayerClient ctrl, UInt16 sequenceId, DeviceControl.SetAccModeStatus status)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSetAccModeRsp(ctrl, sequenceId, status);
        }
        static public void SendRebootRsp(ILinkLayerClient ctrl, UInt16 sequenceId, DeviceControl.RebootStatus status)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendRebootRsp(ctrl, sequenceId, status);
        }
        static public void SendBatteryLevelChangedInd(ILinkLayerClient ctrl, UInt16 sequenceId, Byte level)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendBatteryLevelChangedInd(ctrl, sequenceId, level);
        }

        /// <summary>
        /// Each branch reads its fields in exactly the order its encoder wrote them, so an encoder
        /// and its branch must be changed together. An unknown id is logged and the method returns
        /// without reading further. A known id whose TryHandle call returns false falls out of the
        /// chain into the spurious-message warning at the end. For example, id byte 6 followed by a
        /// sequence id and status byte 2 becomes a RebootRsp with status InvalidImageId.
        /// </summary>
        static public void HandleMessage(IDeviceControlMessageHandler handler, IStreamReader stream, ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream" );
            Guard.ArgumentNotNull(log, "log" );

            var msgId = Network.ReadUInt8(stream);
            if (msgId == 1)
            {
                var msg = new DeviceControl.GetBatteryLevelReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                if (handler.TryHandleGetBatteryLevelReq(msg)) return;
            }
            else if (msgId == 3)
            {
                var msg = new DeviceControl.SetAccModeReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.mode = BaseTypesSerialization.ReadEnum8<DeviceControl.Mode>(stream);
                if (handler.TryHandleSetAccModeReq(msg)) return;
            }
            else if (msgId == 5)
            {
                var msg = new DeviceControl.RebootReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.imageId = BaseTypesSerialization.ReadEnum8<DeviceControl.Image>(stream);
                msg.modeId = BaseTypesSerialization.ReadEnum8<DeviceControl.Mode>(stream);
                if (handler.TryHandleRebootReq(msg)) return;
            }
            else if (msgId == 2)
            {
                var msg = new DeviceControl.GetBatteryLevelRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.status = BaseTypesSerialization.ReadEnum8<DeviceControl.GetBatteryLevelStatus>(stream);
                msg.level = Network.ReadUInt8(stream);
                if (handler.TryHandleGetBatteryLevelRsp(msg)) return;
            }
            else if (msgId == 4)
            {
                var msg = new DeviceControl.SetAccModeRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.status = BaseTypesSerialization.ReadEnum8<DeviceControl.SetAccModeStatus>(stream);
                if (handler.TryHandleSetAccModeRsp(msg)) return;
            }
            else if (msgId == 6)
            {
                var msg = new DeviceControl.RebootRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.status = BaseTypesSerialization.ReadEnum8<DeviceControl.RebootStatus>(stream);
                if (handler.TryHandleRebootRsp(msg)) return;
            }
            else if (msgId == 7)
            {
                var msg = new DeviceControl.BatteryLevelChangedInd();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.level = Network.ReadUInt8(stream);
                if (handler.TryHandleBatteryLevelChangedInd(msg)) return;
            }
            else
            {
                // The unknown id is logged as a msgId entry built by HeaderDescriptorBuilder, and
                // the rest of the stream stays unread.
                HeaderDescriptorBuilder hdrDescBld = new HeaderDescriptorBuilder();
                hdrDescBld.Add( "msgId", (Byte)msgId);
                log.WarnFormat("ignoring DeviceControl protocol message ({0}) because we don't know how to parse", hdrDescBld.ToString());
                return;
            }
            
            {
                // Reached only when a message was decoded but the handler's TryHandle returned
                // false, such as a request arriving at the master.
                HeaderDescriptorBuilder hdrDescBld = new HeaderDescriptorBuilder(); 
                hdrDescBld.Add( "msgId", (Byte)msgId);
                log.WarnFormat("ignoring DeviceControl protocol spurious message ({0})", hdrDescBld.ToString() );
            }
        }         
    }
}
