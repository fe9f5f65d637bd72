/*
 * Defines the RelayVersion wire format and its message classes, and turns them into bytes and
 * back. Each message starts with a one-byte type (1 for the request, 2 for the response) followed
 * by a 16-bit sequence id. The response then carries three version bytes. Master and slave
 * controllers send through the public Send methods and receive through HandleMessage, which
 * decodes the message and passes it to their handler interface.
 */
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Lib;

namespace Norlebex.Wap.Papi.Protocols
{
    public static class RelayVersion
    {
        public enum Result : byte
        {
            Ok = 0x00,
            Failed = 0x01,
        }

        public class GetApiVersionReq
        {
            public ushort sequenceId;
        }

        public class GetApiVersionRsp
        {
            public ushort sequenceId;
            public byte major;
            public byte minor;
            public byte patch;
        }

        private static void _SendGetApiVersionReq(ILinkLayerClient ctrl, ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // Reserves 3 bytes: 1 for the type byte and 2 for the sequence id.
            var msg = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                Network.WriteUInt8(msg, 1);
                Network.WriteUInt16(msg, sequenceId);
                msg.FinalizeMessage();
            }
            finally
            {
                // WriteEnd runs in finally so every WriteBegin is paired with it, even if a write
                // or FinalizeMessage throws.
                ctrl.LinkLayer.WriteEnd();
            }
        }

        private static void _SendGetApiVersionRsp(ILinkLayerClient ctrl, ushort sequenceId, byte major, byte minor, byte patch)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // Reserves 6 bytes: type 1 + sequence id 2 + major, minor and patch 1 each.
            var msg = ctrl.LinkLayer.WriteBegin(ctrl, 6);
            try
            {
                Network.WriteUInt8(msg, 2);
                Network.WriteUInt16(msg, sequenceId);
                Network.WriteUInt8(msg, major);
                Network.WriteUInt8(msg, minor);
                Network.WriteUInt8(msg, patch);
                msg.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        public static void SendGetApiVersionReq(ILinkLayerClient ctrl, ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetApiVersionReq(ctrl, sequenceId);
        }

        public static void SendGetApiVersionRsp(ILinkLayerClient ctrl, ushort sequenceId, byte major, byte minor, byte patch)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetApiVersionRsp(ctrl, sequenceId, major, minor, patch);
        }

        public static void HandleMessage(IRelayVersionMessageHandler handler, IStreamReader stream, ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");
            // The first byte selects the layout; the fields after it are read in the same order
            // the senders write them.
            var msgType = Network.ReadUInt8(stream);
            var handled = false;
            switch(msgType) {
            case 0x01:
            {
                var msg = new GetApiVersionReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                handled = handler.TryHandleGetApiVersionReq(msg);
                break;
            }
            case 0x02:
            {
                var msg = new GetApiVersionRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.major = Network.ReadUInt8(stream);
                msg.minor = Network.ReadUInt8(stream);
                msg.patch = Network.ReadUInt8(stream);
                handled = handler.TryHandleGetApiVersionRsp(msg);
                break;
            }
            // An unknown type byte is logged and the method returns at once, so it is not also
            // reported as spurious and the rest of the stream is left unread.
            default:
                log.WarnFormat("ignoring RelayVersion protocol message ({0}) because we don't know how to parse", new HeaderDescriptorBuilder().Add("msgId", msgType).ToString());
                return;
            }
            // A handler that returns false, such as a slave receiving a response or a master with
            // no matching pending request, leads to this warning.
            if(!handled) log.WarnFormat("ignoring RelayVersion protocol spurious message ({0})", new HeaderDescriptorBuilder().Add("msgId", msgType).ToString());
        }
    }
}
