/*
 * Encodes and decodes a three-message crash-information protocol: 0x01 carries only a sequence id,
 * 0x02 carries a sequence id and an Info record, and 0x03 carries only a sequence id. Senders
 * frame each message between WriteBegin and WriteEnd, closing it in finally. HandleMessage reads
 * the id byte, rebuilds the message and passes it to an IEngCrashHandlerMessageHandler, logging
 * unknown ids and messages the handler refuses. Info is written and read by a private pair of
 * extension methods that must keep the same field order.
 */
using System;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public static class EngCrashHandler
    {
        public class GetInfoReq
        {
            public UInt16 sequenceId;
        } // GetInfoReq

        public class GetInfoRsp
        {
            public UInt16 sequenceId;
            public EngCrashHandler.Info info;
        } // GetInfoRsp

        public class ResetInfoInd
        {
            public UInt16 sequenceId;
        } // ResetInfoInd

        /// <summary>
        /// Crash kind, sent as the first byte of Info; None has the value 0.
        /// </summary>
        public enum CrashType : byte
        {
            None    =  0,
            OsError =  1,
            Fault   =  2,
            Assert  =  3,
            Rhapsody =  4,
        }

        /// <summary>
        /// Takes 14 bytes on the wire: type and count one byte each, then address, addInfo1 and
        /// addInfo2 as four-byte values.
        /// </summary>
        public struct Info
        {
            public EngCrashHandler.CrashType type;
            public Byte count;
            public UInt32 address;
            public UInt32 addInfo1;
            public UInt32 addInfo2;
        }

        /// <summary>
        /// The field order here must match ReadInfo exactly, since the record carries no length or
        /// tags.
        /// </summary>
        private static void WriteInfo(this IStreamWriter stream, EngCrashHandler.Info value)
        {
            BaseTypesSerialization.WriteEnum8(stream, value.type);
            Network.WriteUInt8(stream, value.count);
            Network.WriteUInt32(stream, value.address);
            Network.WriteUInt32(stream, value.addInfo1);
            Network.WriteUInt32(stream, value.addInfo2);
        } // WriteInfo()

        /// <summary>
        /// Reads the fields in the order WriteInfo writes them; the object initializer evaluates
        /// its assignments top to bottom.
        /// </summary>
        private static EngCrashHandler.Info ReadInfo(this IStreamReader stream)
        {
            var result = new EngCrashHandler.Info
            {
                type = BaseTypesSerialization.ReadEnum8<EngCrashHandler.CrashType>(stream),
                count = Network.ReadUInt8(stream), 
                address = Network.ReadUInt32(stream), 
                addInfo1 = Network.ReadUInt32(stream),
                addInfo2 = Network.ReadUInt32(stream),
            };
            return result;
        } // ReadInfo()

        /// <summary>
        /// Writes 0x01 as 3 bytes: the id plus the two-byte sequence id.
        /// </summary>
        private static void _SendGetInfoReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                Network.WriteUInt8(stream, 0x01);
                Network.WriteUInt16(stream, sequenceId);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        } // _SendGetInfoReq()

        /// <summary>
        /// The size 17 is 1 id byte + 2 sequence bytes + 14 bytes for Info (1 + 1 + 4 + 4 + 4).
        /// </summary>
        private static void _SendGetInfoRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngCrashHandler.Info info)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 17);
            try
            {
                Network.WriteUInt8(stream, 0x02);
                Network.WriteUInt16(stream, sequenceId);
                stream.WriteInfo(info);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        } // _SendGetInfoRsp()

        /// <summary>
        /// Same 3-byte layout as GetInfoReq; only the id 0x03 tells them apart.
        /// </summary>
        private static void _SendResetInfoInd(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                Network.WriteUInt8(stream, 0x03);
                Network.WriteUInt16(stream, sequenceId);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        } // _SendResetInfoInd()

        public static void SendGetInfoReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetInfoReq(ctrl, sequenceId);
        }

        public static void SendGetInfoRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngCrashHandler.Info info)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetInfoRsp(ctrl, sequenceId, info);
        }

        public static void SendResetInfoInd(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendResetInfoInd(ctrl, sequenceId);
        }

        /// <summary>
        /// Reads the id byte, then only the fields for that id. An unknown id is logged and the
        /// method returns without further reads; a false TryHandle result is logged as a spurious
        /// message.
        /// </summary>
        public static void HandleMessage(IEngCrashHandlerMessageHandler handler, IStreamReader stream, ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");
            byte msgId = Network.ReadUInt8(stream);
            bool discriminated;
            switch (msgId)
            {
            case 0x01:
            {
                var msg = new EngCrashHandler.GetInfoReq
                {
                    sequenceId = Network.ReadUInt16(stream),
                };
                discriminated = handler.TryHandleGetInfoReq(msg);
                break;
            }
            case 0x02:
            {
                // The sequence id is read before the Info record, mirroring _SendGetInfoRsp.
                var msg = new EngCrashHandler.GetInfoRsp
                {
                    sequenceId = Network.ReadUInt16(stream),
                    info = stream.ReadInfo (),
                };
                discriminated = handler.TryHandleGetInfoRsp(msg);
                break;
            }
            case 0x03:
            {
                var msg = new EngCrashHandler.ResetInfoInd
                {
                    sequenceId = Network.ReadUInt16(stream),
                };
                discriminated = handler.TryHandleResetInfoInd(msg);
                break;
            }
            default:
            {
                var headerDescriptor = new HeaderDescriptorBuilder();
                headerDescriptor.Add("msgId", msgId);
                log.WarnFormat("ignoring EngCrashHandler protocol message ({0}) because we don't know how to parse", headerDescriptor.ToString());
                return;
            }} // switch (msgId)
            if (false == discriminated)
            {
                var headerDescriptor = new HeaderDescriptorBuilder();
                headerDescriptor.Add("msgId", msgId);
                log.WarnFormat("ignoring EngCrashHandler protocol spurious message ({0})", headerDescriptor.ToString());
            }
        } // HandleMessage()
    } // type: EngCrashHandler

} // namespace Norlebex.Wap.Papi.Protocols
