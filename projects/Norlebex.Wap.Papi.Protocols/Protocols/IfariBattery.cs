/*
 * Encodes and decodes the IfariBattery protocol's six messages: three requests and a response to
 * each. Each send helper opens a write on the controller's link layer, sized for its fields. It
 * writes a one-byte message id, the sequence id and the payload in a fixed order, finalizes the
 * message and always ends the write. HandleMessage reads the same id byte, rebuilds the matching
 * message class by reading the fields in the order they were written, and offers it to the
 * handler's TryHandle method. A false result or an unknown id is logged as a warning instead of
 * thrown. The public Send methods are null-checked wrappers around the private ones.
 */
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols {
    public static class IfariBattery {
        /// <summary>
        /// The result code is carried in every response as one byte through WriteEnum8 and
        /// ReadEnum8. Zero is OK, and the nonzero values name failure reasons.
        /// </summary>
        public enum ExecuteResult : byte {
            OK = 0,
            UnsupportedRequest = 1,
            ProcessingError = 2,
            ParameterValueOutOfRange = 3,
            GasGaugeNotRunning = 4
        }

        /// <summary>
        /// The request and response classes are plain mutable field holders filled in by
        /// HandleMessage. Their field order matches the wire order used by the matching send
        /// helper.
        /// </summary>
        public class EnableChargerTestModeReq {
            public ushort sequenceId;
            public bool enable;
            public bool charging;
        }

        public class GetGasGaugeMonitoringStateReq {
            public ushort sequenceId;
        }

        public class CheckChargerStatusReq {
            public ushort sequenceId;
        }

        public class EnableChargerTestModeRsp {
            public ushort sequenceId;
            public IfariBattery.ExecuteResult executeResult;
        }

        public class GetGasGaugeMonitoringStateRsp {
            public ushort sequenceId;
            public IfariBattery.ExecuteResult executeResult;
            public ushort voltage_mV;
            /// <summary>
            /// current_mA is the only signed field, so its range is -32768 to 32767. The other
            /// ushort fields range from 0 to 65535 and charge_percent from 0 to 255, and no range
            /// check is made on send or receive.
            /// </summary>
            public short current_mA;
            public ushort charge_mAh;
            public byte charge_percent;
            public ushort temperature_dC;
        }

        public class CheckChargerStatusRsp {
            public ushort sequenceId;
            public IfariBattery.ExecuteResult executeResult;
            public bool chargerOk;
        }

        /// <summary>
        /// Request ids are odd (1, 3, 5), and each response id is its request's id plus one (2, 4,
        /// 6). The length passed to WriteBegin is the sum of the field sizes, counting a bool as
        /// one byte: 1 id byte + 2 sequence bytes + 1 + 1 = 5. WriteEnd sits in finally so that the
        /// write opened by WriteBegin is closed even when a field write or FinalizeMessage throws.
        /// FinalizeMessage runs only after every field has been written.
        /// </summary>
        private static void _SendEnableChargerTestModeReq(ILinkLayerClient ctrl, ushort sequenceId, bool enable, bool charging) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try {
                Network.WriteUInt8(stream, 1);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteBool(stream, enable);
                BaseTypesSerialization.WriteBool(stream, charging);
                stream.FinalizeMessage();
            } finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// One id byte plus two sequence bytes gives the length of 3. CheckChargerStatusReq below
        /// has the same layout under id 5.
        /// </summary>
        private static void _SendGetGasGaugeMonitoringStateReq(ILinkLayerClient ctrl, ushort sequenceId) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try {
                Network.WriteUInt8(stream, 3);
                Network.WriteUInt16(stream, sequenceId);
                stream.FinalizeMessage();
            } finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        private static void _SendCheckChargerStatusReq(ILinkLayerClient ctrl, ushort sequenceId) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try {
                Network.WriteUInt8(stream, 5);
                Network.WriteUInt16(stream, sequenceId);
                stream.FinalizeMessage();
            } finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// The result enum takes one byte, so the length is 1 + 2 + 1 = 4.
        /// </summary>
        private static void _SendEnableChargerTestModeRsp(ILinkLayerClient ctrl, ushort sequenceId, IfariBattery.ExecuteResult executeResult) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try {
                Network.WriteUInt8(stream, 2);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, executeResult);
                stream.FinalizeMessage();
            } finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// The length of 13 traces as: id 1, sequenceId 2, executeResult 1, voltage 2, current 2,
        /// charge 2, percent 1, temperature 2. Changing a field's type or order means updating this
        /// count and the case 4 reader together.
        /// </summary>
        private static void _SendGetGasGaugeMonitoringStateRsp(ILinkLayerClient ctrl, ushort sequenceId, IfariBattery.ExecuteResult executeResult, ushort voltage_mV, short current_mA, ushort charge_mAh, byte charge_percent, ushort temperature_dC) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 13);
            try {
                Network.WriteUInt8(stream, 4);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, executeResult);
                Network.WriteUInt16(stream, voltage_mV);
                Network.WriteInt16(stream, current_mA);
                Network.WriteUInt16(stream, charge_mAh);
                Network.WriteUInt8(stream, charge_percent);
                Network.WriteUInt16(stream, temperature_dC);
                stream.FinalizeMessage();
            } finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// 1 id byte + 2 sequence bytes + 1 result byte + 1 bool gives 5 bytes, the same length as
        /// the enable request but under id 6.
        /// </summary>
        private static void _SendCheckChargerStatusRsp(ILinkLayerClient ctrl, ushort sequenceId, IfariBattery.ExecuteResult executeResult, bool chargerOk) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try {
                Network.WriteUInt8(stream, 6);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, executeResult);
                BaseTypesSerialization.WriteBool(stream, chargerOk);
                stream.FinalizeMessage();
            } finally {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// The public wrappers repeat the null check and forward their arguments unchanged, while
        /// the private helpers hold the encoding.
        /// </summary>
        public static void SendEnableChargerTestModeReq(ILinkLayerClient ctrl, ushort sequenceId, bool enable, bool charging) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendEnableChargerTestModeReq(ctrl, sequenceId, enable, charging);
        }

        public static void SendGetGasGaugeMonitoringStateReq(ILinkLayerClient ctrl, ushort sequenceId) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetGasGaugeMonitoringStateReq(ctrl, sequenceId);
        }

        public static void SendCheckChargerStatusReq(ILinkLayerClient ctrl, ushort sequenceId) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendCheckChargerStatusReq(ctrl, sequenceId);
        }

        public static void SendEnableChargerTestModeRsp(ILinkLayerClient ctrl, ushort sequenceId, IfariBattery.ExecuteResult executeResult) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendEnableChargerTestModeRsp(ctrl, sequenceId, executeResult);
        }

        public static void SendGetGasGaugeMonitoringStateRsp(ILinkLayerClient ctrl, ushort sequenceId, IfariBattery.ExecuteResult executeResult, ushort voltage_mV, short current_mA, ushort charge_mAh, byte charge_percent, ushort temperature_dC) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetGasGaugeMonitoringStateRsp(ctrl, sequenceId, executeResult, voltage_mV, current_mA, charge_mAh, charge_percent, temperature_dC);
        }

        public static void SendCheckChargerStatusRsp(ILinkLayerClient ctrl, ushort sequenceId, IfariBattery.ExecuteResult executeResult, bool chargerOk) {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendCheckChargerStatusRsp(ctrl, sequenceId, executeResult, chargerOk);
        }

        /// <summary>
        /// All three arguments are checked before any byte is read. The id byte selects the case,
        /// and each case must read its fields in exactly the order the matching send helper wrote
        /// them. Reading a ushort where a bool was written would shift every later field.
        /// </summary>
        public static void HandleMessage(IIfariBatteryMessageHandler handler, IStreamReader stream, ILog log) {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");
            var msgId = Network.ReadUInt8(stream);
            var handled = false;
            switch (msgId) {
                case 1:
                    var enableChargerTestModeReq = new IfariBattery.EnableChargerTestModeReq();
                    enableChargerTestModeReq.sequenceId = Network.ReadUInt16(stream);
                    enableChargerTestModeReq.enable = BaseTypesSerialization.ReadBool(stream);
                    enableChargerTestModeReq.charging = BaseTypesSerialization.ReadBool(stream);
                    handled = handler.TryHandleEnableChargerTestModeReq(enableChargerTestModeReq);
                    break;
                case 3:
                    var getGasGaugeMonitoringStateReq = new IfariBattery.GetGasGaugeMonitoringStateReq();
                    getGasGaugeMonitoringStateReq.sequenceId = Network.ReadUInt16(stream);
                    handled = handler.TryHandleGetGasGaugeMonitoringStateReq(getGasGaugeMonitoringStateReq);
                    break;
                case 5:
                    var checkChargerStatusReq = new IfariBattery.CheckChargerStatusReq();
                    checkChargerStatusReq.sequenceId = Network.ReadUInt16(stream);
                    handled = handler.TryHandleCheckChargerStatusReq(checkChargerStatusReq);
                    break;
                case 2:
                    var enableChargerTestModeRsp = new IfariBattery.EnableChargerTestModeRsp();
                    enableChargerTestModeRsp.sequenceId = Network.ReadUInt16(stream);
                    enableChargerTestModeRsp.executeResult = BaseTypesSerialization.ReadEnum8<IfariBattery.ExecuteResult>(stream);
                    handled = handler.TryHandleEnableChargerTestModeRsp(enableChargerTestModeRsp);
                    break;
                case 4:
                    var getGasGaugeMonitoringStateRsp = new IfariBattery.GetGasGaugeMonitoringStateRsp();
                    getGasGaugeMonitoringStateRsp.sequenceId = Network.ReadUInt16(stream);
                    getGasGaugeMonitoringStateRsp.executeResult = BaseTypesSerialization.ReadEnum8<IfariBattery.ExecuteResult>(stream);
                    getGasGaugeMonitoringStateRsp.voltage_mV = Network.ReadUInt16(stream);
                    getGasGaugeMonitoringStateRsp.current_mA = Network.ReadInt16(stream);
                    getGasGaugeMonitoringStateRsp.charge_mAh = Network.ReadUInt16(stream);
                    getGasGaugeMonitoringStateRsp.charge_percent = Network.ReadUInt8(stream);
                    getGasGaugeMonitoringStateRsp.temperature_dC = Network.ReadUInt16(stream);
                    handled = handler.TryHandleGetGasGaugeMonitoringStateRsp(getGasGaugeMonitoringStateRsp);
                    break;
                case 6:
                    var checkChargerStatusRsp = new IfariBattery.CheckChargerStatusRsp();
                    checkChargerStatusRsp.sequenceId = Network.ReadUInt16(stream);
                    checkChargerStatusRsp.executeResult = BaseTypesSerialization.ReadEnum8<IfariBattery.ExecuteResult>(stream);
                    checkChargerStatusRsp.chargerOk = BaseTypesSerialization.ReadBool(stream);
                    handled = handler.TryHandleCheckChargerStatusRsp(checkChargerStatusRsp);
                    break;
                // An unknown id is logged and the method returns at once, since the rest of the
                // payload cannot be parsed. The return also skips the spurious-message warning
                // below, so each message yields at most one warning.
                default:
                    var hdId = new HeaderDescriptorBuilder();
                    hdId.Add("msgId", msgId);
                    log.WarnFormat("ignoring IfariBattery protocol message ({0}) because we don't know how to parse", hdId.ToString());
                    return; //this removes the possibility of reporting that the spurious message was not handled
            }
            // A known message that the handler declined by returning false is logged as spurious;
            // this warning is the only effect.
            if (!handled) {
                var hdId = new HeaderDescriptorBuilder();
                hdId.Add("msgId", msgId);
                log.WarnFormat("ignoring IfariBattery protocol spurious message ({0})", hdId.ToString());
            }
        }
    }
}
