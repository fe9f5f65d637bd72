using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols
{
public static class RelayStreamerInfo
{
    private static void _SendGetTypeVersionReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, nameof(ctrl));
        var __writer = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(__writer, 0x01);
            Network.WriteUInt16(__writer, sequenceId);
            __writer.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendGetUniqueIdReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, nameof(ctrl));
        var __writer = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(__writer, 0x03);
            Network.WriteUInt16(__writer, sequenceId);
            __writer.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendGetTypeVersionRsp(ILinkLayerClient ctrl, ushort sequenceId, Result status, byte[] ownType, byte[] ownVersion)
    {
        Guard.ArgumentNotNull(ctrl, nameof(ctrl));
        var __writer = ctrl.LinkLayer.WriteBegin(ctrl, 104);
        try
        {
            Network.WriteUInt8(__writer, 0x02);
            Network.WriteUInt16(__writer, sequenceId);
            BaseTypesSerialization.WriteEnum8(__writer, status);
            BaseTypesSerialization.CreateFixedArrayWriter<byte>(60, Network.WriteUInt8).Invoke(__writer, ownType);  // 60 * uint8_t
            BaseTypesSerialization.CreateFixedArrayWriter<byte>(40, Network.WriteUInt8).Invoke(__writer, ownVersion);  // 40 * uint8_t
            __writer.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendGetUniqueIdRsp(ILinkLayerClient ctrl, ushort sequenceId, Result status, byte[] uniqueID)
    {
        Guard.ArgumentNotNull(ctrl, nameof(ctrl));
        var __writer = ctrl.LinkLayer.WriteBegin(ctrl, 44);
        try
        {
            Network.WriteUInt8(__writer, 0x04);
            Network.WriteUInt16(__writer, sequenceId);
            BaseTypesSerialization.WriteEnum8(__writer, status);
            BaseTypesSerialization.CreateFixedArrayWriter<byte>(40, Network.WriteUInt8).Invoke(__writer, uniqueID);  // 40 * uint8_t
            __writer.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    public static void SendGetTypeVersionReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, nameof(ctrl));
        _SendGetTypeVersionReq(ctrl, sequenceId);
    }


    public static void SendGetUniqueIdReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, nameof(ctrl));
        _SendGetUniqueIdReq(ctrl, sequenceId);
    }


    public static void SendGetTypeVersionRsp(ILinkLayerClient ctrl, ushort sequenceId, Result status, byte[] ownType, byte[] ownVersion)
    {
        Guard.ArgumentNotNull(ctrl, nameof(ctrl));
        _SendGetTypeVersionRsp(ctrl, sequenceId, status, ownType, ownVersion);
    }


    public static void SendGetUniqueIdRsp(ILinkLayerClient ctrl, ushort sequenceId, Result status, byte[] uniqueID)
    {
        Guard.ArgumentNotNull(ctrl, nameof(ctrl));
        _SendGetUniqueIdRsp(ctrl, sequenceId, status, uniqueID);
    }

    public class GetTypeVersionReq
    {
        public System.UInt16 sequenceId;
    }

    public class GetUniqueIdReq
    {
        public System.UInt16 sequenceId;
    }

    public class GetTypeVersionRsp
    {
        public System.UInt16 sequenceId;
        public Norlebex.Wap.Papi.Protocols.RelayStreamerInfo.Result status;
        public byte[] ownType; // 60 * uint8_t
        public byte[] ownVersion; // 40 * uint8_t
    }

    public class GetUniqueIdRsp
    {
        public System.UInt16 sequenceId;
        public Norlebex.Wap.Papi.Protocols.RelayStreamerInfo.Result status;
        public byte[] uniqueID; // 40 * uint8_t
    }

    public enum Result : byte
    {
        Ok = 0,
        Failed = 1,
    }

    public static void HandleMessage(IRelayStreamerInfoMessageHandler handler, IStreamReader stream, ILog log)
    {
        Guard.ArgumentNotNull(handler, nameof(handler));
        Guard.ArgumentNotNull(stream, nameof(stream));
        Guard.ArgumentNotNull(log, nameof(log));

        var msgId = Network.ReadUInt8(stream);
        bool result;

        switch (msgId)
        {
            case 0x01:
                {
                    var msg = new GetTypeVersionReq();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    result = handler.TryHandleGetTypeVersionReq(msg);
                }
                break;
            case 0x03:
                {
                    var msg = new GetUniqueIdReq();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    result = handler.TryHandleGetUniqueIdReq(msg);
                }
                break;
            case 0x02:
                {
                    var msg = new GetTypeVersionRsp();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.status = Protocols.Common.BaseTypesSerialization.ReadEnum8<Result>(stream);
                    msg.ownType = Protocols.Common.BaseTypesSerialization.CreateFixedArrayReader(60, Network.ReadUInt8).Invoke(stream);  // 60 * uint8_t
                    msg.ownVersion = Protocols.Common.BaseTypesSerialization.CreateFixedArrayReader(40, Network.ReadUInt8).Invoke(stream);  // 40 * uint8_t
                    result = handler.TryHandleGetTypeVersionRsp(msg);
                }
                break;
            case 0x04:
                {
                    var msg = new GetUniqueIdRsp();
                    msg.sequenceId = Network.ReadUInt16(stream);
                    msg.status = Protocols.Common.BaseTypesSerialization.ReadEnum8<Result>(stream);
                    msg.uniqueID = Protocols.Common.BaseTypesSerialization.CreateFixedArrayReader(40, Network.ReadUInt8).Invoke(stream);  // 40 * uint8_t
                    result = handler.TryHandleGetUniqueIdRsp(msg);
                }
                break;
            default:
                var builder = new HeaderDescriptorBuilder();
                builder.Add("msgId", msgId);
                log.WarnFormat("ignoring {0} protocol message ({1}) because we don't know how to parse", nameof(RelayStreamerInfo), builder.ToString());
                return;
        }

        if (result == false)
        {
            var builder = new HeaderDescriptorBuilder();
            builder.Add("msgId", msgId);
            log.WarnFormat("ignoring {0} protocol spurious message ({1})", nameof(RelayStreamerInfo), builder.ToString());
        }
    }
}
}
