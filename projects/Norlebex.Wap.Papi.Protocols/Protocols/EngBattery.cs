/*
 * Defines the EngBattery wire protocol: message classes, payload structs, and private extension
 * methods that write and read each struct field by field. Send helpers each frame one message, and
 * HandleMessage decodes an incoming message and hands it to an IEngBatteryMessageHandler. Every
 * message starts with a one-byte id (1 GetInfoReq, 2 GetInfoRsp, 3 GetCountersReq, 4
 * GetCountersRsp), followed by a 16-bit sequenceId that pairs a response with its request. No
 * field tags are written, so each Read method must consume fields in exactly the order and widths
 * its Write counterpart emits.
 */
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public static class EngBattery
    {
        /// <summary>
        /// Travels as one byte through WriteEnum8/ReadEnum8, so members keep their implicit values
        /// 0 to 3 in declaration order. Reordering or inserting a member changes the meaning of
        /// bytes on the wire.
        /// </summary>
        public enum ExecuteResult : byte
        {
            OK,
            UnsupportedRequest,
            ProcessingError,
            ParameterValueOutOfRange,
        }

        /// <summary>
        /// Serialized as 12 bytes, two UInt8 charge values followed by five UInt16 values, in the
        /// order WriteBatteryRanges writes them.
        /// </summary>
        public struct BatteryRanges
        {
            public byte chargeMax;
            public byte chargeMin;
            public ushort voltageMax;
            public ushort voltageMin;
            public ushort temperatureMax;
            public ushort temperatureAvg;
            public ushort temperatureMin;
        }

        public class GetCountersReq
        {
            public ushort sequenceId;
        }

        /// <summary>
        /// The field order here does not affect the wire. HandleMessage fills sequenceId and
        /// executeResult first, then the four structs in the order the send helper writes them.
        /// </summary>
        public class GetCountersRsp
        {
            public ushort                  sequenceId;
            public ExecuteResult           executeResult;
            public EngBattery.EventCounters             evenCounters;
            public EngBattery.TransitionCounters        transitionCounters;
            public EngBattery.MeasurementCounters       measurementCounters;
            public EngBattery.BatteryRanges      batteryRanges;
        }

        public class GetInfoReq
        {
            public ushort sequenceId;
        }

        public class GetInfoRsp
        {
            public ushort        sequenceId;
            public ExecuteResult executeResult;
            public EngBattery.Info        info;
        }

        /// <summary>
        /// Serialized as 15 bytes when each bool takes one byte: 4 for measureIntervall, 2 each for
        /// voltage, current and temperature, and 1 each for charge and the four bools. current is
        /// the only signed field and goes through WriteInt16/ReadInt16, so negative values survive
        /// the round trip.
        /// </summary>
        public struct Info
        {
            public bool   active;
            public uint  measureIntervall;
            public byte  charge;
            public ushort voltage;
            public short  current;
            public ushort temperature;
            public bool   usbPlugged;
            public bool   charging;
            public bool   shutdown;
        }

        public struct EventCounters
        {
            public ushort timer;
            public ushort usb;     
            public ushort spurious;
        }

        public struct TransitionCounters
        {
            public ushort shutdownEmptyBattery;
            public ushort errorTemperature;
            public ushort shutdownTemperature;
            public ushort errorDischargeThoughUSB;
            public ushort errorChargingThoughCharged;
        }

        public struct MeasurementCounters
        {
            public ushort overall;
            public ushort failIC2;
            public ushort failOther;
        }

        /// <summary>
        /// Each Write method emits its struct's fields in one fixed order that the matching Read
        /// method repeats. Adding or moving a field means changing both, and the size passed to
        /// WriteBegin in every send helper that uses the struct.
        /// </summary>
        private static void WriteInfo(this IStreamWriter stream, EngBattery.Info value)
        {
            stream.WriteBool(value.active);
            stream.WriteUInt32(value.measureIntervall);
            stream.WriteUInt8(value.charge);
            stream.WriteUInt16(value.voltage);
            stream.WriteInt16(value.current);
            stream.WriteUInt16(value.temperature);
            stream.WriteBool(value.usbPlugged);
            stream.WriteBool(value.charging);
            stream.WriteBool(value.shutdown);
        }

        private static EngBattery.Info ReadInfo(this IStreamReader stream)
        {
            // C# requires every field of this local struct to be assigned before it is returned,
            // so a field left out of the read sequence fails to compile rather than silently
            // defaulting.
            EngBattery.Info value;
            value.active            = stream.ReadBool();
            value.measureIntervall  = stream.ReadUInt32();
            value.charge            = stream.ReadUInt8();
            value.voltage           = stream.ReadUInt16();
            value.current           = stream.ReadInt16();
            value.temperature       = stream.ReadUInt16();
            value.usbPlugged        = stream.ReadBool();
            value.charging          = stream.ReadBool();
            value.shutdown          = stream.ReadBool();
            return value;
        }

        /// <summary>
        /// 6 bytes on the wire: three UInt16 counters.
        /// </summary>
        private static void WriteEventCounters(this IStreamWriter stream, EngBattery.EventCounters value)
        {
            stream.WriteUInt16(value.timer);
            stream.WriteUInt16(value.usb);
            stream.WriteUInt16(value.spurious);
        }

        private static EngBattery.EventCounters ReadEventCounters(this IStreamReader stream)
        {
            EngBattery.EventCounters value;
            value.timer    = stream.ReadUInt16();
            value.usb      = stream.ReadUInt16();
            value.spurious = stream.ReadUInt16();
            return value;
        }

        /// <summary>
        /// 10 bytes on the wire: five UInt16 counters.
        /// </summary>
        private static void WriteTransitionCounters(this IStreamWriter stream, EngBattery.TransitionCounters value)
        {
            stream.WriteUInt16(value.shutdownEmptyBattery);
            stream.WriteUInt16(value.errorTemperature);
            stream.WriteUInt16(value.shutdownTemperature);
            stream.WriteUInt16(value.errorDischargeThoughUSB);
            stream.WriteUInt16(value.errorChargingThoughCharged);
        }

        private static EngBattery.TransitionCounters ReadTransitionCounters(this IStreamReader stream)
        {
            EngBattery.TransitionCounters value;
            value.shutdownEmptyBattery       = stream.ReadUInt16();
            value.errorTemperature           = stream.ReadUInt16();
            value.shutdownTemperature        = stream.ReadUInt16();
            value.errorDischargeThoughUSB    = stream.ReadUInt16();
            value.errorChargingThoughCharged = stream.ReadUInt16();
            return value;
        }

        /// <summary>
        /// 6 bytes on the wire: three UInt16 counters.
        /// </summary>
        private static void WriteMeasurementCounters(this IStreamWriter stream, EngBattery.MeasurementCounters value)
        {
            stream.WriteUInt16(value.overall);
            stream.WriteUInt16(value.failIC2);
            stream.WriteUInt16(value.failOther);
        }

        private static EngBattery.MeasurementCounters ReadMeasurementCounters(this IStreamReader stream)
        {
            EngBattery.MeasurementCounters value;
            value.overall   = stream.ReadUInt16();
            value.failIC2   = stream.ReadUInt16();
            value.failOther = stream.ReadUInt16();
            return value;
        }

        private static void WriteBatteryRanges(this IStreamWriter stream, EngBattery.BatteryRanges value)
        {
            stream.WriteUInt8(value.chargeMax);
            stream.WriteUInt8(value.chargeMin);
            stream.WriteUInt16(value.voltageMax);
            stream.WriteUInt16(value.voltageMin);
            stream.WriteUInt16(value.temperatureMax);
            stream.WriteUInt16(value.temperatureAvg);
            stream.WriteUInt16(value.temperatureMin);
        }

        private static EngBattery.BatteryRanges ReadBatteryRanges(this IStreamReader stream)
        {
            EngBattery.BatteryRanges value;
            value.chargeMax      = stream.ReadUInt8();
            value.chargeMin      = stream.ReadUInt8();
            value.voltageMax     = stream.ReadUInt16();
            value.voltageMin     = stream.ReadUInt16();
            value.temperatureMax = stream.ReadUInt16();
            value.temperatureAvg = stream.ReadUInt16();
            value.temperatureMin = stream.ReadUInt16();
            return value;
        }

        /// <summary>
        /// Request messages carry nothing beyond the id and sequenceId.
        /// </summary>
        private static void _SendGetInfoReq(ILinkLayerClient ctrl, ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 3 equals the bytes written below: 1 for the message id and 2 for sequenceId.
            IStreamWriter msg = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                msg.WriteUInt8(1/*cGetInfoReq*/);
                msg.WriteUInt16(sequenceId);
                msg.FinalizeMessage();
            }
            finally
            {
                // Running WriteEnd in finally pairs it with WriteBegin even when a write or
                // FinalizeMessage throws.
                ctrl.LinkLayer.WriteEnd();
            }
        }

        private static void _SendGetCountersReq(ILinkLayerClient ctrl, ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter msg = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                msg.WriteUInt8(3/*cGetCountersReq*/);
                msg.WriteUInt16(sequenceId);
                msg.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        private static void _SendGetInfoRsp(ILinkLayerClient ctrl, ushort sequenceId, EngBattery.ExecuteResult executeResult, EngBattery.Info info)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 19 = 1 (id) + 2 (sequenceId) + 1 (executeResult) + 15 (Info).
            IStreamWriter msg = ctrl.LinkLayer.WriteBegin(ctrl, 19);
            try
            {
                msg.WriteUInt8(2/*cGetInfoRsp*/);
                msg.WriteUInt16(sequenceId);
                msg.WriteEnum8(executeResult);
                WriteInfo(msg, info);
                msg.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        private static void _SendGetCountersRsp(ILinkLayerClient ctrl, ushort sequenceId, EngBattery.ExecuteResult executeResult, EngBattery.EventCounters evenCounters, EngBattery.TransitionCounters transitionCounters, EngBattery.MeasurementCounters measurementCounters, EngBattery.BatteryRanges batteryRanges)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // 38 = 4 header bytes (id, sequenceId, executeResult) + 6 event + 10 transition + 6
            // measurement + 12 range bytes.
            IStreamWriter msg = ctrl.LinkLayer.WriteBegin(ctrl, 38);
            try
            {
                msg.WriteUInt8(4/*cGetCountersRsp*/);
                msg.WriteUInt16(sequenceId);
                // executeResult goes before the structs, matching the order HandleMessage reads
                // them.
                msg.WriteEnum8(executeResult);
                WriteEventCounters(msg, evenCounters);
                WriteTransitionCounters(msg, transitionCounters);
                WriteMeasurementCounters(msg, measurementCounters);
                WriteBatteryRanges(msg, batteryRanges);
                msg.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// The public senders repeat the null check and then delegate to the private writer with
        /// the same name.
        /// </summary>
        public static void SendGetInfoReq(ILinkLayerClient ctrl, ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetInfoReq(ctrl, sequenceId);
        }

        public static void SendGetCountersReq(ILinkLayerClient ctrl, ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetCountersReq(ctrl, sequenceId);
        }

        public static void SendGetInfoRsp(ILinkLayerClient ctrl, ushort sequenceId, EngBattery.ExecuteResult executeResult, EngBattery.Info info)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetInfoRsp(ctrl, sequenceId, executeResult, info);
        }

        public static void SendGetCountersRsp(ILinkLayerClient ctrl, ushort sequenceId, EngBattery.ExecuteResult executeResult, EngBattery.EventCounters evenCounters, EngBattery.TransitionCounters transitionCounters, EngBattery.MeasurementCounters measurementCounters, EngBattery.BatteryRanges batteryRanges)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetCountersRsp(ctrl, sequenceId, executeResult, evenCounters, transitionCounters, measurementCounters, batteryRanges);
        }

        /// <summary>
        /// Reads the id byte, builds the matching message object from the rest of the stream and
        /// calls the handler's TryHandle method. The bool the handler returns decides whether a
        /// spurious-message warning is logged.
        /// </summary>
        public static void HandleMessage(IEngBatteryMessageHandler handler, IStreamReader stream, ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");
            // The id decides how much more is read. Ids 1 and 3 take 2 more bytes, id 2 takes 18
            // (2 + 1 + 15) and id 4 takes 37 (2 + 1 + 6 + 10 + 6 + 12).
            byte cMsgId = stream.ReadUInt8();
            bool handled;
            switch (cMsgId)
            {
                case 1/*cGetInfoReq*/:
                    {
                        // Object initializers assign in textual order, so the listed fields are
                        // read from the stream in that order. The list must match the send
                        // helper's write order.
                        handled = handler.TryHandleGetInfoReq(new EngBattery.GetInfoReq
                        {
                            sequenceId = stream.ReadUInt16()
                        });
                        break;
                    }
                case 3/*cGetCountersReq*/:
                    {
                        handled = handler.TryHandleGetCountersReq(new EngBattery.GetCountersReq
                        {
                            sequenceId = stream.ReadUInt16()
                        });
                        break;
                    }
                case 2/*cGetInfoRsp*/:
                    {
                        // sequenceId, then executeResult, then Info, the same order used by
                        // _SendGetInfoRsp.
                        handled = handler.TryHandleGetInfoRsp(new EngBattery.GetInfoRsp
                        {
                            sequenceId    = stream.ReadUInt16(),
                            executeResult = stream.ReadEnum8<ExecuteResult>(),
                            info     = ReadInfo(stream)
                        });
                        break;
                    }
                case 4/*cGetCountersRsp*/:
                    {
                        handled = handler.TryHandleGetCountersRsp(new EngBattery.GetCountersRsp
                        {
                            sequenceId          = stream.ReadUInt16(),
                            executeResult       = stream.ReadEnum8<ExecuteResult>(),
                            evenCounters        = ReadEventCounters(stream),
                            transitionCounters  = ReadTransitionCounters(stream),
                            measurementCounters = ReadMeasurementCounters(stream),
                            batteryRanges       = ReadBatteryRanges(stream)
                        });
                        break;
                    }
                default:
                    {
                        // For an unknown id, the method logs the id and returns without reading
                        // further bytes or calling the handler.
                        HeaderDescriptorBuilder hdr = new HeaderDescriptorBuilder();
                        hdr.Add("msgId", cMsgId);
                        log.WarnFormat("ignoring EngBattery protocol message ({0}) because we don't know how to parse", hdr.ToString());
                        return;
                    }
            }
            // False means the handler did not take the message. EngBatteryMaster, for example,
            // returns false for GetInfoReq and GetCountersReq.
            if (!handled)
            {
                HeaderDescriptorBuilder hdr = new HeaderDescriptorBuilder();
                hdr.Add("msgId", cMsgId);
                log.WarnFormat("ignoring EngBattery protocol spurious message ({0})", hdr.ToString());
            }
        }
    }
}
