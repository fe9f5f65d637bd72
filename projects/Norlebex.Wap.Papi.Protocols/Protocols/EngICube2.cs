/*
 * Defines the EngICube2 wire messages and their byte-level encoding and decoding. Each message has
 * a plain field class, a private writer that frames it between LinkLayer.WriteBegin and WriteEnd,
 * and a public Send wrapper. HandleMessage reads the leading id byte, rebuilds the matching class
 * from the stream and offers it to an IEngICube2MessageHandler. Requests use ids 0x01 and 0x05,
 * and their responses use 0x02 and 0x06. Writers and reader both use the field order id,
 * sequenceId, then the message-specific bytes, so the two sides must change together.
 */
using System;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;

namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    public static class EngICube2
    {
        // Messages
        public class SimulateButtonPressReq
        {
            /// <summary>
            /// Fields are public and listed in wire order. sequenceId takes two bytes and each enum
            /// takes one.
            /// </summary>
            public UInt16 sequenceId;
            public EngICube2.ButtonId buttonId;
            public EngICube2.ButtonPressType buttonPressType;
        }
        
        public class TestAntennaSwitchReq
        {
            public UInt16 sequenceId;
            public EngICube2.AntennaSwitchMode mode;
        }
        
        public class SimulateButtonPressRsp
        {
            public UInt16 sequenceId;
            public EngICube2.ExecuteResult executeResult;
        }
        
        public class TestAntennaSwitchRsp
        {
            public UInt16 sequenceId;
            public EngICube2.ExecuteResult executeResult;
            /// <summary>
            /// capacity and resistance are raw single bytes, copied to and from the wire with
            /// WriteUInt8 and ReadUInt8 and not interpreted here.
            /// </summary>
            public Byte capacity;
            public Byte resistance;
        }

        // Enums
        public enum ButtonId : byte
        {
            /// <summary>
            /// These enums are byte-backed because WriteEnum8 and ReadEnum8 carry them in one byte.
            /// The numeric values are what travels on the wire, so renumbering them changes the
            /// protocol.
            /// </summary>
            Home = 8,
            Func = 16,
        }

        public enum ButtonPressType : byte
        {
            Short = 2,
            Long = 3,
            Double = 4,
            VeryLong = 6,
        }

        public enum AntennaSwitchMode : byte
        {
            TuneMarconi = 1,
            TuneIWipro = 2,
            FixedTuneMarconi = 3,
            StressTestIWipro = 4,
            ListeningModeIWipro = 5,
        }

        public enum ExecuteResult : byte
        {
            /// <summary>
            /// Result code carried by both responses. OK is 0, and the other values name the kinds
            /// of failure.
            /// </summary>
            OK = 0,
            UnsupportedRequest = 1,
            ProcessingError = 2,
            ParameterValueOutOfRange = 3,
        }
        
        private static void _SendSimulateButtonPressReq(ILinkLayerClient ctrl, UInt16 sequenceId, EngICube2.ButtonId buttonId, EngICube2.ButtonPressType buttonPressType)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // The second WriteBegin argument equals the number of bytes written before
            // FinalizeMessage. Here it is 1 (id) + 2 (sequenceId) + 1 + 1 = 5, and it is 4 for
            // TestAntennaSwitchReq and SimulateButtonPressRsp and 6 for TestAntennaSwitchRsp, so
            // keep it in step with the fields.
            var msg = ctrl.LinkLayer.WriteBegin(ctrl, 0x05);
            // The try/finally pairs this WriteBegin with a WriteEnd even when a write or
            // FinalizeMessage throws.
            try
            {
                // Message id byte. It must match the case label that HandleMessage switches on,
                // which is 0x01 for this message.
                Network.WriteUInt8(msg, 0x01);
                Network.WriteUInt16(msg, sequenceId);
                BaseTypesSerialization.WriteEnum8(msg, buttonId);
                BaseTypesSerialization.WriteEnum8(msg, buttonPressType);
                msg.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        
        
        private static void _SendTestAntennaSwitchReq(ILinkLayerClient ctrl, UInt16 sequenceId, EngICube2.AntennaSwitchMode mode)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var msg = ctrl.LinkLayer.WriteBegin(ctrl, 0x04);
            try
            {
                Network.WriteUInt8(msg, 0x05);
                Network.WriteUInt16(msg, sequenceId);
                BaseTypesSerialization.WriteEnum8(msg, mode);
                msg.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        
        
        private static void _SendSimulateButtonPressRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngICube2.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var msg = ctrl.LinkLayer.WriteBegin(ctrl, 0x04);
            try
            {
                Network.WriteUInt8(msg, 0x02);
                Network.WriteUInt16(msg, sequenceId);
                BaseTypesSerialization.WriteEnum8(msg, executeResult);
                msg.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        
        
        private static void _SendTestAntennaSwitchRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngICube2.ExecuteResult executeResult, Byte capacity, Byte resistance)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var msg = ctrl.LinkLayer.WriteBegin(ctrl, 0x06);
            try
            {
                // Writes 6 bytes in total: id 0x06, two sequence bytes, the result byte, capacity,
                // then resistance.
                Network.WriteUInt8(msg, 0x06);
                Network.WriteUInt16(msg, sequenceId);
                BaseTypesSerialization.WriteEnum8(msg, executeResult);
                Network.WriteUInt8(msg, capacity);
                Network.WriteUInt8(msg, resistance);
                msg.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }
        
        

        // Tx Methods
        public static void SendSimulateButtonPressReq(ILinkLayerClient ctrl, UInt16 sequenceId, EngICube2.ButtonId buttonId, EngICube2.ButtonPressType buttonPressType)
        {
            // The public entry points only check ctrl and then delegate to the private writer of
            // the same name.
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSimulateButtonPressReq(ctrl, sequenceId, buttonId, buttonPressType);
        }
        
        public static void SendTestAntennaSwitchReq(ILinkLayerClient ctrl, UInt16 sequenceId, EngICube2.AntennaSwitchMode mode)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendTestAntennaSwitchReq(ctrl, sequenceId, mode);
        }
        
        public static void SendSimulateButtonPressRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngICube2.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSimulateButtonPressRsp(ctrl, sequenceId, executeResult);
        }
        
        public static void SendTestAntennaSwitchRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngICube2.ExecuteResult executeResult, Byte capacity, Byte resistance)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendTestAntennaSwitchRsp(ctrl, sequenceId, executeResult, capacity, resistance);
        }
        
        // Rx
        public static void HandleMessage(IEngICube2MessageHandler handler, IStreamReader stream, ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");
            // The first byte selects the message, and every later read depends on it because the
            // fields carry no tags.
            var msgId = Network.ReadUInt8(stream);
            switch (msgId)
            {
                case 0x01: // SimulateButtonPress.Req
                    // Object-initializer entries run in source order, so the fields are read from
                    // the stream in the same order the writer wrote them.
                    var v__SimulateButtonPress_Req =
                        new SimulateButtonPressReq
                            {
                                sequenceId = Network.ReadUInt16(stream),
                                buttonId = BaseTypesSerialization.ReadEnum8<EngICube2.ButtonId>(stream),
                                buttonPressType = BaseTypesSerialization.ReadEnum8<EngICube2.ButtonPressType>(stream),
                            };
                        // A handler that returns true consumes the message and ends the method. A
                        // false result breaks out to the spurious-message warning below.
                        if (handler.TryHandleSimulateButtonPressReq(v__SimulateButtonPress_Req)) return;
                    break;
                case 0x05: // TestAntennaSwitch.Req
                    var v__TestAntennaSwitch_Req =
                        new TestAntennaSwitchReq
                            {
                                sequenceId = Network.ReadUInt16(stream),
                                mode = BaseTypesSerialization.ReadEnum8<EngICube2.AntennaSwitchMode>(stream),
                            };
                        if (handler.TryHandleTestAntennaSwitchReq(v__TestAntennaSwitch_Req)) return;
                    break;
                case 0x02: // SimulateButtonPress.Rsp
                    var v__SimulateButtonPress_Rsp =
                        new SimulateButtonPressRsp
                            {
                                sequenceId = Network.ReadUInt16(stream),
                                executeResult = BaseTypesSerialization.ReadEnum8<EngICube2.ExecuteResult>(stream),
                            };
                        if (handler.TryHandleSimulateButtonPressRsp(v__SimulateButtonPress_Rsp)) return;
                    break;
                case 0x06: // TestAntennaSwitch.Rsp
                    var v__TestAntennaSwitch_Rsp =
                        new TestAntennaSwitchRsp
                            {
                                sequenceId = Network.ReadUInt16(stream),
                                executeResult = BaseTypesSerialization.ReadEnum8<EngICube2.ExecuteResult>(stream),
                                capacity = Network.ReadUInt8(stream),
                                resistance = Network.ReadUInt8(stream),
                            };
                        if (handler.TryHandleTestAntennaSwitchRsp(v__TestAntennaSwitch_Rsp)) return;
                    break;
                default: // unknown command
                    // An unknown id is logged and the rest of the frame is left unread. This path
                    // returns before the spurious warning.
                    var unknownMessage = new HeaderDescriptorBuilder();
                    unknownMessage.Add("msgId", msgId);
                    log.WarnFormat("ignoring EngICube2 protocol message ({0}) because we don't know how to parse", unknownMessage.ToString());
                    return;
            }

            // message was not handled
            var spuriousMessage = new HeaderDescriptorBuilder();
            // Reached only when a known message was decoded but the handler declined it, for
            // example a request arriving at EngICube2Master, whose request hooks return false.
            spuriousMessage.Add("msgId", msgId);
            log.WarnFormat("ignoring EngICube2 protocol spurious message ({0})", spuriousMessage.ToString());
        }
    }
}
