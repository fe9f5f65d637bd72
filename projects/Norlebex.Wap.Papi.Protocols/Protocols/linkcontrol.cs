/*
 * Encodes and decodes link-control protocol messages exchanged over a link layer. Each private
 * _Send method opens a write on the client's link layer with a size it computes, writes a version
 * byte, a message id byte, the sequence id and then the payload, finalizes the message, and calls
 * WriteEnd in a finally block. The public Send wrappers forward to these, except the two list
 * responses, which first split their list into fragments that fit the remote's MaxMsgSize by
 * moving the list's Iterator/IteratorLength window. HandleMessage reads the same header, rebuilds
 * the matching message class field by field, and hands it to the handler's TryHandle method,
 * logging a warning when the message is unknown or the handler declines it.
 */
using System;
using System.Collections.Generic;

using Norlebex.Wap.Papi;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
public static class LinkControl {
    /// <summary>
    /// Writes the protocol type as a 32-bit enum and then the direction as an 8-bit enum, 5 bytes
    /// per element, which is the per-element factor used when sizing and fragmenting
    /// GetLinkTypesRsp.
    /// </summary>
    static void WritePtclTypeAndDir(this IStreamWriter stream, PtclTypeAndDir value)
    {
        BaseTypesSerialization.WriteEnum32(stream, value.Type);
        BaseTypesSerialization.WriteEnum8(stream, value.Dir);
    }

    /// <summary>
    /// Reads the fields in the same order WritePtclTypeAndDir writes them; the two must stay in
    /// step or every following element is misaligned.
    /// </summary>
    static PtclTypeAndDir ReadPtclTypeAndDir(this IStreamReader stream)
    {
        return new PtclTypeAndDir {
            Type = BaseTypesSerialization.ReadEnum32<PtclTypes>(stream),
            Dir = BaseTypesSerialization.ReadEnum8<PtclDirection>(stream)
        };
    }

    /// <summary>
    /// Writes 1 byte of link id, a 4-byte type and a 1-byte direction, 6 bytes per element,
    /// matching the factor used for GetOpenLinksRsp sizing.
    /// </summary>
    static void WriteLink(this IStreamWriter stream, Link value)
    {
        Network.WriteUInt8(stream, value.LinkId);
        BaseTypesSerialization.WriteEnum32(stream, value.Type);
        BaseTypesSerialization.WriteEnum8(stream, value.Dir);
    }

    static Link ReadLink(this IStreamReader stream)
    {
        return new Link {
            LinkId = Network.ReadUInt8(stream),
            Type = BaseTypesSerialization.ReadEnum32<PtclTypes>(stream),
            Dir = BaseTypesSerialization.ReadEnum8<PtclDirection>(stream)
        };
    }

    /// <summary>
    /// One entry of an open-links list; its field order is the wire order used by WriteLink and
    /// ReadLink.
    /// </summary>
    public struct Link {
        public byte LinkId;
        public PtclTypes Type;
        public PtclDirection Dir;
    }

    public struct PtclTypeAndDir {
        public PtclTypes Type;
        public PtclDirection Dir;
    }

    /// <summary>
    /// A list that can be sent in fragments: Length is the total element count, Iterator is the
    /// index of the first element in the current fragment, IteratorLength is how many elements that
    /// fragment carries, and Elements is the backing array.
    /// </summary>
    public class PtclTypesList
    {
        public uint Length { get; set; }
        public uint Iterator { get; set; }
        public uint IteratorLength { get; set; }
        public PtclTypeAndDir[] Elements { get; set; }

        /// <summary>
        /// Wraps a complete array: Length becomes the array length and the window starts empty, to
        /// be set by the sender before each fragment is written.
        /// </summary>
        public PtclTypesList(PtclTypeAndDir[] elements)
        {
            Guard.ArgumentNotNull(elements, "elements");
            Iterator = 0;
            IteratorLength = 0;
            Elements = elements;
            Length = (uint) elements.Length;
        }

        /// <summary>
        /// Allocates Elements with only iteratorLength default entries, while Length keeps the
        /// total, which may be larger than the array.
        /// </summary>
        public PtclTypesList(uint length, uint iterator, uint iteratorLength)
        {
            Iterator = iterator;
            IteratorLength = iteratorLength;
            Elements = new PtclTypeAndDir[iteratorLength];
            Length = length;
        }
    }

    public class LinkList
    {
        public uint Length { get; set; }
        public uint Iterator { get; set; }
        public uint IteratorLength { get; set; }
        public Link[] Elements { get; set; }

        public LinkList(Link[] elements)
        {
            Guard.ArgumentNotNull(elements, "elements");
            Iterator = 0;
            IteratorLength = 0;
            Elements = elements;
            Length = (uint) elements.Length;
        }

        public LinkList(uint length, uint iterator, uint iteratorLength)
        {
            Iterator = iterator;
            IteratorLength = iteratorLength;
            Elements = new Link[iteratorLength];
            Length = length;
        }
    }

    /// <summary>
    /// Version 0, id 1; the 4 bytes requested are the two header bytes plus the 2-byte sequence id.
    /// </summary>
    static void _SendPingReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
        try {
            Network.WriteUInt8(stream, 0);
            Network.WriteUInt8(stream, 1);
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        } finally { ctrl.LinkLayer.WriteEnd(); }
    }

    public class PingReq
    {
        public ushort sequenceId;
    }

    /// <summary>
    /// Version 0, id 3; 13 bytes = 2 header + 2 sequence id + 4 flags + 1 llVersion + 4 bufsize.
    /// </summary>
    static void _SendConnectReq(ILinkLayerClient ctrl, ushort sequenceId, uint flags, byte llVersion, uint bufsize)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 13);
        try {
            Network.WriteUInt8(stream, 0);
            Network.WriteUInt8(stream, 3);
            Network.WriteUInt16(stream, sequenceId);
            Network.WriteUInt32(stream, flags);
            Network.WriteUInt8(stream, llVersion);
            Network.WriteUInt32(stream, bufsize);
            stream.FinalizeMessage();
        } finally { ctrl.LinkLayer.WriteEnd(); }
    }

    public class ConnectReq
    {
        public ushort sequenceId;
        public uint flags;
        public byte llVersion;
        public uint bufsize;
    }

    /// <summary>
    /// Version 1, id 1; same 4-byte layout as PingReq, distinguished only by the version byte.
    /// </summary>
    static void _SendGetLinkTypesReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
        try {
            Network.WriteUInt8(stream, 1);
            Network.WriteUInt8(stream, 1);
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        } finally { ctrl.LinkLayer.WriteEnd(); }
    }

    public class GetLinkTypesReq
    {
        public ushort sequenceId;
    }

    /// <summary>
    /// Version 1, id 3; 10 bytes = 2 header + 2 sequence id + 1 link id + 4 type + 1 direction.
    /// </summary>
    static void _SendOpenLinkReq(ILinkLayerClient ctrl, ushort sequenceId, byte linkId, PtclTypes linkType, PtclDirection direction)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 10);
        try {
            Network.WriteUInt8(stream, 1);
            Network.WriteUInt8(stream, 3);
            Network.WriteUInt16(stream, sequenceId);
            Network.WriteUInt8(stream, linkId);
            BaseTypesSerialization.WriteEnum32(stream, linkType);
            BaseTypesSerialization.WriteEnum8(stream, direction);
            stream.FinalizeMessage();
        } finally { ctrl.LinkLayer.WriteEnd(); }
    }

    public class OpenLinkReq
    {
        public ushort sequenceId;
        public byte linkId;
        public PtclTypes linkType;
        public PtclDirection direction;
    }

    /// <summary>
    /// Version 1, id 5; 5 bytes = 2 header + 2 sequence id + 1 link id.
    /// </summary>
    static void _SendCloseLinkReq(ILinkLayerClient ctrl, ushort sequenceId, byte linkId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
        try {
            Network.WriteUInt8(stream, 1);
            Network.WriteUInt8(stream, 5);
            Network.WriteUInt16(stream, sequenceId);
            Network.WriteUInt8(stream, linkId);
            stream.FinalizeMessage();
        } finally { ctrl.LinkLayer.WriteEnd(); }
    }

    public class CloseLinkReq
    {
        public ushort sequenceId;
        public byte linkId;
    }

    /// <summary>
    /// Version 1, id 7; only the header and sequence id.
    /// </summary>
    static void _SendGetOpenLinksReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
        try {
            Network.WriteUInt8(stream, 1);
            Network.WriteUInt8(stream, 7);
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        } finally { ctrl.LinkLayer.WriteEnd(); }
    }

    public class GetOpenLinksReq
    {
        public ushort sequenceId;
    }

    /// <summary>
    /// Version 0, id 2; the sequence id is the only payload.
    /// </summary>
    static void _SendPingRsp(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
        try {
            Network.WriteUInt8(stream, 0);
            Network.WriteUInt8(stream, 2);
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        } finally { ctrl.LinkLayer.WriteEnd(); }
    }

    public class PingRsp
    {
        public ushort sequenceId;
    }

    /// <summary>
    /// Same 13-byte layout as ConnectReq, with id 4 in place of 3.
    /// </summary>
    static void _SendConnectRsp(ILinkLayerClient ctrl, ushort sequenceId, uint flags, byte llVersion, uint bufsize)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 13);
        try {
            Network.WriteUInt8(stream, 0);
            Network.WriteUInt8(stream, 4);
            Network.WriteUInt16(stream, sequenceId);
            Network.WriteUInt32(stream, flags);
            Network.WriteUInt8(stream, llVersion);
            Network.WriteUInt32(stream, bufsize);
            stream.FinalizeMessage();
        } finally { ctrl.LinkLayer.WriteEnd(); }
    }

    public class ConnectRsp
    {
        public ushort sequenceId;
        public uint flags;
        public byte llVersion;
        public uint bufsize;
    }

    /// <summary>
    /// Writes one fragment: the requested size is 16 bytes of fixed overhead (2 header, 2 sequence
    /// id, three 4-byte counts) plus 5 per element in the window, e.g. 3 elements give 16 + 15 = 31
    /// bytes.
    /// </summary>
    static void _SendGetLinkTypesRsp(ILinkLayerClient ctrl, ushort sequenceId, PtclTypesList linkTypes)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, (uint) (16 + linkTypes.IteratorLength * 5));
        try {
            Network.WriteUInt8(stream, 1);
            Network.WriteUInt8(stream, 2);
            Network.WriteUInt16(stream, sequenceId);
            // This check runs after the header is written but inside the try, so WriteEnd still
            // runs if it throws.
            Guard.ArgumentNotNull(linkTypes.Elements, "linkTypes.Elements");
            // The total Length and the window start go out with every fragment so the receiver can
            // place each fragment within the whole list.
            Network.WriteUInt32(stream, linkTypes.Length);
            Network.WriteUInt32(stream, linkTypes.Iterator);
            Network.WriteUInt32(stream, linkTypes.IteratorLength);
            // Only the window Elements[Iterator] through Elements[Iterator + IteratorLength - 1]
            // is written; the caller must keep that range inside the array.
            for (uint i = 0; i < linkTypes.IteratorLength; i++) {
                stream.WritePtclTypeAndDir(linkTypes.Elements[linkTypes.Iterator + i]);
            }
            stream.FinalizeMessage();
        } finally { ctrl.LinkLayer.WriteEnd(); }
    }

    /// <summary>
    /// Exposes the fragment through IListMessage: TotalLength is the whole list size, FragmentStart
    /// the window start, and FragmentData reads or replaces the Elements array.
    /// </summary>
    public class GetLinkTypesRsp : IListMessage<PtclTypeAndDir>
    {
        public ushort sequenceId;
        public PtclTypesList linkTypes;

        uint IListMessage<PtclTypeAndDir>.TotalLength { get { return linkTypes.Length; } }
        uint IListMessage<PtclTypeAndDir>.FragmentStart { get { return linkTypes.Iterator; } }
        PtclTypeAndDir[] IListMessage<PtclTypeAndDir>.FragmentData { get { return linkTypes.Elements; } set { linkTypes.Elements = value; } }
    }

    /// <summary>
    /// Version 1, id 4; 11 bytes = 2 header + 2 sequence id + 1 bool + 1 link id + 4 type + 1
    /// direction.
    /// </summary>
    static void _SendOpenLinkRsp(ILinkLayerClient ctrl, ushort sequenceId, bool opened, byte linkId, PtclTypes linkType, PtclDirection direction)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 11);
        try {
            Network.WriteUInt8(stream, 1);
            Network.WriteUInt8(stream, 4);
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteBool(stream, opened);
            Network.WriteUInt8(stream, linkId);
            BaseTypesSerialization.WriteEnum32(stream, linkType);
            BaseTypesSerialization.WriteEnum8(stream, direction);
            stream.FinalizeMessage();
        } finally { ctrl.LinkLayer.WriteEnd(); }
    }

    public class OpenLinkRsp
    {
        public ushort sequenceId;
        public bool opened;
        public byte linkId;
        public PtclTypes linkType;
        public PtclDirection direction;
    }

    /// <summary>
    /// Version 1, id 6; same 5-byte layout as CloseLinkReq.
    /// </summary>
    static void _SendCloseLinkRsp(ILinkLayerClient ctrl, ushort sequenceId, byte linkId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
        try {
            Network.WriteUInt8(stream, 1);
            Network.WriteUInt8(stream, 6);
            Network.WriteUInt16(stream, sequenceId);
            Network.WriteUInt8(stream, linkId);
            stream.FinalizeMessage();
        } finally { ctrl.LinkLayer.WriteEnd(); }
    }

    public class CloseLinkRsp
    {
        public ushort sequenceId;
        public byte linkId;
    }

    /// <summary>
    /// Same framing as GetLinkTypesRsp but with 6 bytes per Link, e.g. 4 links give 16 + 24 = 40
    /// bytes.
    /// </summary>
    static void _SendGetOpenLinksRsp(ILinkLayerClient ctrl, ushort sequenceId, LinkList links)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, (uint) (16 + links.IteratorLength * 6));
        try {
            Network.WriteUInt8(stream, 1);
            Network.WriteUInt8(stream, 8);
            Network.WriteUInt16(stream, sequenceId);
            Guard.ArgumentNotNull(links.Elements, "links.Elements");
            Network.WriteUInt32(stream, links.Length);
            Network.WriteUInt32(stream, links.Iterator);
            Network.WriteUInt32(stream, links.IteratorLength);
            for (uint i = 0; i < links.IteratorLength; i++) {
                stream.WriteLink(links.Elements[links.Iterator + i]);
            }
            stream.FinalizeMessage();
        } finally { ctrl.LinkLayer.WriteEnd(); }
    }

    /// <summary>
    /// Maps the IListMessage members onto the LinkList the same way GetLinkTypesRsp does for its
    /// list.
    /// </summary>
    public class GetOpenLinksRsp : IListMessage<Link>
    {
        public ushort sequenceId;
        public LinkList links;

        uint IListMessage<Link>.TotalLength { get { return links.Length; } }
        uint IListMessage<Link>.FragmentStart { get { return links.Iterator; } }
        Link[] IListMessage<Link>.FragmentData { get { return links.Elements; } set { links.Elements = value; } }
    }

    /// <summary>
    /// Version 0, id 5; 8 bytes = 2 header + 2 sequence id + 4 flags.
    /// </summary>
    static void _SendDisconnectedInd(ILinkLayerClient ctrl, ushort sequenceId, uint flags)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 8);
        try {
            Network.WriteUInt8(stream, 0);
            Network.WriteUInt8(stream, 5);
            Network.WriteUInt16(stream, sequenceId);
            Network.WriteUInt32(stream, flags);
            stream.FinalizeMessage();
        } finally { ctrl.LinkLayer.WriteEnd(); }
    }

    public class DisconnectedInd
    {
        public ushort sequenceId;
        public uint flags;
    }

    /// <summary>
    /// The public Send methods check ctrl and forward to the private writer, which repeats the same
    /// check.
    /// </summary>
    public static void SendPingReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendPingReq(ctrl, sequenceId);
    }

    public static void SendConnectReq(ILinkLayerClient ctrl, ushort sequenceId, uint flags, byte llVersion, uint bufsize)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendConnectReq(ctrl, sequenceId, flags, llVersion, bufsize);
    }

    public static void SendGetLinkTypesReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendGetLinkTypesReq(ctrl, sequenceId);
    }

    public static void SendOpenLinkReq(ILinkLayerClient ctrl, ushort sequenceId, byte linkId, PtclTypes linkType, PtclDirection direction)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendOpenLinkReq(ctrl, sequenceId, linkId, linkType, direction);
    }

    public static void SendCloseLinkReq(ILinkLayerClient ctrl, ushort sequenceId, byte linkId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendCloseLinkReq(ctrl, sequenceId, linkId);
    }

    public static void SendGetOpenLinksReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendGetOpenLinksReq(ctrl, sequenceId);
    }

    public static void SendPingRsp(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendPingRsp(ctrl, sequenceId);
    }

    public static void SendConnectRsp(ILinkLayerClient ctrl, ushort sequenceId, uint flags, byte llVersion, uint bufsize)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendConnectRsp(ctrl, sequenceId, flags, llVersion, bufsize);
    }

    /// <summary>
    /// Splits the list into as many messages as needed so each fits the remote's MaxMsgSize; every
    /// fragment carries the same sequenceId.
    /// </summary>
    public static void SendGetLinkTypesRsp(ILinkLayerClient ctrl, ushort sequenceId, PtclTypesList linkTypes)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        // list is the caller's object, not a copy, so its Iterator and IteratorLength are changed
        // here and keep the last fragment's window after the method returns.
        var list = linkTypes ;
        // 21 is the 16-byte list overhead plus one 5-byte element; anything smaller would make
        // maxListSize zero and the division below would fail.
        if (ctrl.MaxMsgSize < 21)
        {
            throw new ArgumentException("Remote buffer too small for sending list message.");
        }
        // Elements per message, e.g. MaxMsgSize 100 gives (100 - 16) / 5 = 16.
        uint maxListSize = (ctrl.MaxMsgSize - 16 /*-empty FL overhead */ ) / 5;

        uint nrOfFullMsgs = list.Length / maxListSize;
        uint restMsg = list.Length % maxListSize;
        // With 16 per message and Length 40: 2 full messages, remainder 8, so 3 messages; Length 0
        // still yields one message with an empty fragment.
        uint nrOfMsgs = (uint) (nrOfFullMsgs + ((restMsg > 0 || list.Length == 0) ? 1 : 0));
        // The size of a full fragment; when Length is below maxListSize there are no full messages
        // and only restMsg is used.
        uint maxFrameSize = (maxListSize < list.Length) ? maxListSize : list.Length;
        // The window is reset so the first pass adds 0 and starts at index 0.
        list.IteratorLength = 0;
        list.Iterator = 0;
        for (uint i = 0; i < nrOfMsgs; i++) {
            // Each pass advances the start by the previous fragment's size, giving windows [0,16),
            // [16,32), [32,40) in the example above.
            list.Iterator += list.IteratorLength;
            // Full fragments come first and the remainder, if any, is sent last.
            list.IteratorLength = ((i < nrOfFullMsgs) ? maxFrameSize : restMsg);

            _SendGetLinkTypesRsp(ctrl, sequenceId, linkTypes);
        }
    }

    public static void SendOpenLinkRsp(ILinkLayerClient ctrl, ushort sequenceId, bool opened, byte linkId, PtclTypes linkType, PtclDirection direction)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendOpenLinkRsp(ctrl, sequenceId, opened, linkId, linkType, direction);
    }

    public static void SendCloseLinkRsp(ILinkLayerClient ctrl, ushort sequenceId, byte linkId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendCloseLinkRsp(ctrl, sequenceId, linkId);
    }

    /// <summary>
    /// Same fragmentation as SendGetLinkTypesRsp with 6-byte elements.
    /// </summary>
    public static void SendGetOpenLinksRsp(ILinkLayerClient ctrl, ushort sequenceId, LinkList links)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var list = links ;
        // 22 is the 16-byte overhead plus one 6-byte Link, keeping maxListSize at least 1.
        if (ctrl.MaxMsgSize < 22)
        {
            throw new ArgumentException("Remote buffer too small for sending list message.");
        }
        // For example MaxMsgSize 64 gives (64 - 16) / 6 = 8 links per message; 8 links then go in
        // one full message with no remainder.
        uint maxListSize = (ctrl.MaxMsgSize - 16 /*-empty FL overhead */ ) / 6;

        uint nrOfFullMsgs = list.Length / maxListSize;
        uint restMsg = list.Length % maxListSize;
        uint nrOfMsgs = (uint) (nrOfFullMsgs + ((restMsg > 0 || list.Length == 0) ? 1 : 0));
        uint maxFrameSize = (maxListSize < list.Length) ? maxListSize : list.Length;
        list.IteratorLength = 0;
        list.Iterator = 0;
        for (uint i = 0; i < nrOfMsgs; i++) {
            list.Iterator += list.IteratorLength;
            list.IteratorLength = ((i < nrOfFullMsgs) ? maxFrameSize : restMsg);

            _SendGetOpenLinksRsp(ctrl, sequenceId, links);
        }
    }

    public static void SendDisconnectedInd(ILinkLayerClient ctrl, ushort sequenceId, uint flags)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendDisconnectedInd(ctrl, sequenceId, flags);
    }

    /// <summary>
    /// Dispatches on the pair of version and message id, since the same id means different messages
    /// under different versions (version 0 id 1 is PingReq, version 1 id 1 is GetLinkTypesReq);
    /// each branch reads fields in the order the matching _Send method writes them.
    /// </summary>
    public static void HandleMessage(ILinkControlMessageHandler handler, IStreamReader stream, ILog log)
    {
        Guard.ArgumentNotNull(handler, "handler");
        Guard.ArgumentNotNull(stream, "stream");
        Guard.ArgumentNotNull(log, "log");
        var version = Network.ReadUInt8(stream);
        var messageId = Network.ReadUInt8(stream);

        // Every recognised branch assigns handled; the unknown case returns before it is read.
        bool handled;
        if (version == 0x00 && messageId == 0x01) { // PingReq
            var msg = new PingReq();
            msg.sequenceId = Network.ReadUInt16(stream);

            handled = handler.TryHandlePingReq(msg);
        }
        else if (version == 0x00 && messageId == 0x03) { // ConnectReq
            var msg = new ConnectReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.flags = Network.ReadUInt32(stream);
            msg.llVersion = Network.ReadUInt8(stream);
            msg.bufsize = Network.ReadUInt32(stream);

            handled = handler.TryHandleConnectReq(msg);
        }
        else if (version == 0x01 && messageId == 0x01) { // GetLinkTypesReq
            var msg = new GetLinkTypesReq();
            msg.sequenceId = Network.ReadUInt16(stream);

            handled = handler.TryHandleGetLinkTypesReq(msg);
        }
        else if (version == 0x01 && messageId == 0x03) { // OpenLinkReq
            var msg = new OpenLinkReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.linkId = Network.ReadUInt8(stream);
            msg.linkType = BaseTypesSerialization.ReadEnum32<PtclTypes>(stream);
            msg.direction = BaseTypesSerialization.ReadEnum8<PtclDirection>(stream);

            handled = handler.TryHandleOpenLinkReq(msg);
        }
        else if (version == 0x01 && messageId == 0x05) { // CloseLinkReq
            var msg = new CloseLinkReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.linkId = Network.ReadUInt8(stream);

            handled = handler.TryHandleCloseLinkReq(msg);
        }
        else if (version == 0x01 && messageId == 0x07) { // GetOpenLinksReq
            var msg = new GetOpenLinksReq();
            msg.sequenceId = Network.ReadUInt16(stream);

            handled = handler.TryHandleGetOpenLinksReq(msg);
        }
        else if (version == 0x00 && messageId == 0x02) { // PingRsp
            var msg = new PingRsp();
            msg.sequenceId = Network.ReadUInt16(stream);

            handled = handler.TryHandlePingRsp(msg);
        }
        else if (version == 0x00 && messageId == 0x04) { // ConnectRsp
            var msg = new ConnectRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.flags = Network.ReadUInt32(stream);
            msg.llVersion = Network.ReadUInt8(stream);
            msg.bufsize = Network.ReadUInt32(stream);

            handled = handler.TryHandleConnectRsp(msg);
        }
        else if (version == 0x01 && messageId == 0x02) { // GetLinkTypesRsp
            var msg = new GetLinkTypesRsp();
            msg.sequenceId = Network.ReadUInt16(stream);

            // The sender's total, window start and fragment count; only iteratorLength elements
            // follow on the wire.
            uint length = Network.ReadUInt32(stream);
            uint iterator = Network.ReadUInt32(stream);
            uint iteratorLength = Network.ReadUInt32(stream);

            // The loop count comes from the received iteratorLength, and the elements are
            // collected before the list object is built.
            var elements = new List<PtclTypeAndDir>();
            for (uint i = 0; i < iteratorLength; i++)
            {
                elements.Add(ReadPtclTypeAndDir(stream));
            }
            // The constructor sets Length to the fragment size and clears the window; the
            // initializer then replaces them with the received values, so Length is the whole
            // list's size while Elements holds only this fragment starting at index 0.
            msg.linkTypes = new PtclTypesList(elements.ToArray()) {
                Length = length,
                Iterator = iterator,
                IteratorLength = iteratorLength
            };

            handled = handler.TryHandleGetLinkTypesRsp(msg);
        }
        else if (version == 0x01 && messageId == 0x04) { // OpenLinkRsp
            var msg = new OpenLinkRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.opened = BaseTypesSerialization.ReadBool(stream);
            msg.linkId = Network.ReadUInt8(stream);
            msg.linkType = BaseTypesSerialization.ReadEnum32<PtclTypes>(stream);
            msg.direction = BaseTypesSerialization.ReadEnum8<PtclDirection>(stream);

            handled = handler.TryHandleOpenLinkRsp(msg);
        }
        else if (version == 0x01 && messageId == 0x06) { // CloseLinkRsp
            var msg = new CloseLinkRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.linkId = Network.ReadUInt8(stream);

            handled = handler.TryHandleCloseLinkRsp(msg);
        }
        else if (version == 0x01 && messageId == 0x08) { // GetOpenLinksRsp
            var msg = new GetOpenLinksRsp();
            msg.sequenceId = Network.ReadUInt16(stream);

            uint length = Network.ReadUInt32(stream);
            uint iterator = Network.ReadUInt32(stream);
            uint iteratorLength = Network.ReadUInt32(stream);

            var elements = new List<Link>();
            for (uint i = 0; i < iteratorLength; i++)
            {
                elements.Add(ReadLink(stream));
            }
            // Same rebuild as for link types: Elements holds the received fragment, and Length and
            // Iterator locate it in the sender's full list.
            msg.links = new LinkList(elements.ToArray()) {
                Length = length,
                Iterator = iterator,
                IteratorLength = iteratorLength
            };

            handled = handler.TryHandleGetOpenLinksRsp(msg);
        }
        else if (version == 0x00 && messageId == 0x05) { // DisconnectedInd
            var msg = new DisconnectedInd();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.flags = Network.ReadUInt32(stream);

            handled = handler.TryHandleDisconnectedInd(msg);
        }
        else
        {
            // An unrecognised version and id pair is logged and the rest of the stream is left
            // unread; no handler method is called.
            var msg = new HeaderDescriptorBuilder();
            msg.Add("version", version);
            msg.Add("msgId", messageId);
            log.WarnFormat("ignoring LinkControl protocol message ({0}) because we don't know how to parse", msg.ToString());
            return;
        }

        // The handler returned false, so the message was parsed but not consumed and only a
        // warning is logged.
        if (!handled)
        {
            var msg = new HeaderDescriptorBuilder();
            msg.Add("version", version);
            msg.Add("msgId", messageId);
            log.WarnFormat("ignoring LinkControl protocol spurious message ({0})", msg.ToString());
        }
    }
}
}
