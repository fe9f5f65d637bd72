/*
 * Defines the wire format of an exchange in which one side asks for a list of 16-bit object ids
 * and the other returns a byte payload, together with the static send and parse routines that both
 * ends of the protocol share. A request goes out as one message. A response payload of up to 255
 * bytes is cut into fragments that each fit the peer's maximum message size, and every fragment
 * carries the total length, its own start offset and its own byte count. Each send opens a write
 * with WriteBegin sized to the exact message, writes the fields in a fixed order and closes with
 * WriteEnd even on failure. HandleMessage reads the leading message-type byte, rebuilds the
 * matching object field by field in the same order and passes it to the handler.
 */
using System;

using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

using Traits = Norlebex.Wap.Papi.LinkLayer.FragmentationTraits;

namespace Norlebex.Wap.Papi.Protocols
{
  public static class RelayHiAbstraction
  {
    /// <summary>
    /// Carries a byte payload and the window of it that a single response fragment covers: Length
    /// is the full payload size, Iterator is the window's start offset and IteratorLength is the
    /// window's byte count.
    /// </summary>
    public class serializedData
    {
      public byte Length {get; set;}

      public byte Iterator {get; set;}

      public byte IteratorLength {get; set;}

      public byte[] Elements {get; set;}

      /// <summary>
      /// Sender-side constructor: wraps the whole payload with an empty window, which
      /// SendGetObjectsRsp then moves across it.
      /// </summary>
      public serializedData(byte[] elements)
      {
        Guard.ArgumentNotNull(elements, "elements");
        // Length is a byte, so payloads over 255 bytes are rejected here instead of being
        // truncated by the cast below.
        if (elements.Length > Byte.MaxValue)
        {
          throw new ArgumentException(
              Format.Invariant("cannot handle array lengths larger than {0} (received: {1})",
                               Byte.MaxValue, elements.Length));
        }

        this.Iterator       = 0;
        this.IteratorLength = 0;
        this.Elements       = elements;
        this.Length         = (byte)elements.Length;
      }

       /// <summary>
       /// Receiver-side constructor: Elements holds only this fragment's bytes, indexed from zero,
       /// while Iterator keeps the fragment's offset within a full payload of length bytes.
       /// </summary>
       public serializedData(byte length, byte iterator, byte iteratorLength)
      {
        Iterator = iterator;
        IteratorLength = iteratorLength;
        Elements = new byte[iteratorLength];
        Length = length;
      }
    }

    public enum HiSide : byte
    {
      Both,
      Left,
      Right
    };


    public enum HiReadoutResult : byte
    {
      Ok,
      Failed,
      Timeout,
      InvalidObjectId,
      ExceededRequestLength,
      ExceededResponseLength
    };



    public class GetObjectsReq
    {
      public ushort sequenceId;
      public HiSide hiSelection;
      public ushort[] objectIds;
    };

    /// <summary>
    /// Exposes a received fragment through IListMessage, so the accumulator in the master can place
    /// FragmentData at FragmentStart within a message of TotalLength bytes.
    /// </summary>
    public class GetObjectsRsp : IListMessage<byte>
    {
      public ushort    sequenceId;
      public HiReadoutResult  status;
      public serializedData serializedData;


      uint IListMessage<byte>.TotalLength
      {
        get { return serializedData.Length; }
      }

      uint IListMessage<byte>.FragmentStart
      {
        get { return serializedData.Iterator; }
      }

      byte[] IListMessage<byte>.FragmentData
      {
        get { return serializedData.Elements; }
        set { serializedData.Elements = value; }
      }

    };

    /// <summary>
    /// Writes one request message; the field order here must match the reader in HandleMessage.
    /// </summary>
    private static void _SendGetObjectsReq(ILinkLayerClient    ctrl,
                                       ushort              sequenceId,
                                       HiSide hiSelection,
                                       ushort[] objectIds)
    {
      Guard.ArgumentNotNull(ctrl, "ctrl");

      // The reserved size is the fixed header plus the array's length prefix plus one
      // OBJECT_ID_SIZE slot per id; for example, 3 ids add 3 * OBJECT_ID_SIZE.
      var stream = ctrl.LinkLayer.WriteBegin(ctrl,
                                             (uint)(Traits.MSG_ID_SIZE+
                                             Traits.SEQUENCE_ID_SIZE+
                                             Traits.ENUM_SIZE+
                                             Traits.DYNAMIC_ARRAY_SIZE + objectIds.Length * Traits.OBJECT_ID_SIZE));

      try
      {
        Network.WriteUInt8(stream, (byte)ProtocolMsgType.RelayHiAbstraction_GetObjectsReq);
        Network.WriteUInt16(stream, sequenceId);
        stream.WriteEnum8(hiSelection);
        // The id array is written through the two delegates given: Network.WriteUInt8 goes with
        // the byte type argument and Network.WriteUInt16 with the ushort elements.
        BaseTypesSerialization.CreateDynamicArrayWriter<byte, ushort>(Network.WriteUInt8,
                                                                      Network.WriteUInt16)(stream, objectIds);

        stream.FinalizeMessage();
      }
      finally
      {
        // Runs even if a write throws, so every WriteBegin is matched by a WriteEnd.
        ctrl.LinkLayer.WriteEnd();
      }
    }

    /// <summary>
    /// Writes one response fragment: the three window bytes, followed by the IteratorLength bytes
    /// starting at Elements[Iterator].
    /// </summary>
    private static void _SendGetObjectsRsp(ILinkLayerClient ctrl,
                                       ushort              sequenceId,
                                       HiReadoutResult     status,
                                       serializedData serializedData)
    {
      Guard.ArgumentNotNull(ctrl, "ctrl");
      // The 3 * sizeof(byte) covers the Length, Iterator and IteratorLength fields; only this
      // fragment's bytes are counted, not the full payload.
      var stream = ctrl.LinkLayer.WriteBegin(ctrl,
                        (uint)(Traits.MSG_ID_SIZE+
                        Traits.SEQUENCE_ID_SIZE+
                        Traits.ENUM_SIZE+
                        3 * sizeof(byte) + serializedData.IteratorLength));

      try
      {
        Network.WriteUInt8(stream, (byte)ProtocolMsgType.RelayHiAbstraction_GetObjectsRsp);
        Network.WriteUInt16(stream, sequenceId);
        stream.WriteEnum8(status);
        Guard.ArgumentNotNull(serializedData.Elements, "serializedData.Elements");
        Network.WriteUInt8(stream, serializedData.Length);
        Network.WriteUInt8(stream, serializedData.Iterator);
        Network.WriteUInt8(stream, serializedData.IteratorLength);
        for(byte i = 0; i < serializedData.IteratorLength; i++)
        {
          Network.WriteUInt8(stream, serializedData.Elements[serializedData.Iterator + i]);

        }
        stream.FinalizeMessage();
      }
      finally
      {
        ctrl.LinkLayer.WriteEnd();
      }
    }

    public static void SendGetObjectsReq(ILinkLayerClient    ctrl,
                                       ushort              sequenceId,
                                       HiSide hiSelection,
                                       ushort[] objectIds)
    {
      Guard.ArgumentNotNull(ctrl, "ctrl");

      _SendGetObjectsReq(ctrl,
                         sequenceId,
                         hiSelection,
                         objectIds);
    }

    /// <summary>
    /// Splits the payload into fragments the peer's MaxMsgSize can hold and sends them in order
    /// under the same sequence id and status, moving the Iterator/IteratorLength window before each
    /// send.
    /// </summary>
    public static void SendGetObjectsRsp(ILinkLayerClient    ctrl,
                                       ushort              sequenceId,
                                       HiReadoutResult     status,
                                       serializedData serializedData)
    {
      Guard.ArgumentNotNull(ctrl, "ctrl");

      serializedData msg = (serializedData)serializedData;

      // The peer must accept more than the fixed response header, or no room would remain for
      // payload bytes.
      if (ctrl.MaxMsgSize <= Traits.MSG_ID_SIZE + Traits.SEQUENCE_ID_SIZE + Traits.ENUM_SIZE + 3 * sizeof(byte))
      {
        throw new ArgumentException("Remote buffer too small for sending list message.");
      }

      // The bytes left after the fixed header, divided by the size of one payload element, give
      // the number of payload bytes that fit in one fragment.
      uint fragmentPayloadSize = (uint)((ctrl.MaxMsgSize - (Traits.MSG_ID_SIZE + Traits.SEQUENCE_ID_SIZE + Traits.ENUM_SIZE + 3 * sizeof(byte))) / Traits.INT8_ARRAY_ELEM_SIZE);

      // Number of full-size fragments; for example, Length 100 with 40 per fragment gives 2.
      byte fragments = (byte)(msg.Length/fragmentPayloadSize);

      // Bytes left over for a shorter final fragment: 100 % 40 = 20.
      var lastFragPayloadSize = (byte)(msg.Length%fragmentPayloadSize);

      // Adds one fragment for a non-zero remainder, and also when fragments is 0. An empty payload
      // therefore still sends one fragment with IteratorLength 0, and a payload smaller than one
      // fragment goes out whole. With 100 bytes this gives 2 + 1 = 3; with 80 bytes it gives 2 + 0
      // = 2.
      var totalFragments = (byte)(fragments + ((lastFragPayloadSize > 0 || fragments == 0) ? 1 : 0));

      // Full-fragment size, capped at Length; when fragments is 0 this value goes unused, because
      // the only send takes the remainder.
      var actualPayloadSize = (byte)(fragmentPayloadSize < msg.Length ? fragmentPayloadSize : msg.Length);

      // Both start at zero, so the first advance below leaves the window at offset 0.
      msg.IteratorLength = 0;
      msg.Iterator       = 0;
      for (byte fr = 0 ; fr < totalFragments; ++fr)
      {
        // Each fragment starts where the previous one ended, giving windows (0,40), (40,40) and
        // (80,20) for the 100-byte example.
        msg.Iterator = (byte)(msg.Iterator + msg.IteratorLength);
        // Indexes below fragments carry a full fragment; the one extra fragment, if any, carries
        // the remainder.
        msg.IteratorLength = (fr < fragments) ? actualPayloadSize : lastFragPayloadSize;
        // msg and serializedData refer to the same object, so the window set above is what gets
        // written.
        _SendGetObjectsRsp(ctrl,
                       sequenceId,
                       status,
                       serializedData);

      }


    }

    /// <summary>
    /// Parses one message and passes the result to handler; the master and slave handlers return
    /// false for the message type their side never accepts.
    /// </summary>
    public static void HandleMessage(IRelayHiAbstractionMessageHandler handler,
                                     IStreamReader stream,
                                     ILog log)
    {
      Guard.ArgumentNotNull(handler, "handler");
      Guard.ArgumentNotNull(stream,  "stream");
      Guard.ArgumentNotNull(log,     "log");

      // The type byte is consumed first, so the reads below start at the sequence id.
      ProtocolMsgType msgId = (ProtocolMsgType)Network.ReadUInt8(stream);

      bool    handled;

      if (msgId == ProtocolMsgType.RelayHiAbstraction_GetObjectsReq)
      {
        GetObjectsReq msg = new GetObjectsReq();
        msg.sequenceId = Network.ReadUInt16(stream);
        msg.hiSelection =  stream.ReadEnum8<HiSide>();
        msg.objectIds = BaseTypesSerialization.CreateDynamicArrayReader<byte, ushort>(Network.ReadUInt8,
                                                                                      Network.ReadUInt16)(stream);

        handled = handler.TryHandleGetObjectsReq(msg);
      }
      else if (msgId == ProtocolMsgType.RelayHiAbstraction_GetObjectsRsp)
      {
        GetObjectsRsp msg = new GetObjectsRsp();
        msg.sequenceId = Network.ReadUInt16(stream);
        msg.status =  stream.ReadEnum8<HiReadoutResult>();
        var length =  Network.ReadUInt8(stream);
        var iterator = Network.ReadUInt8(stream);
        var iteratorLength = Network.ReadUInt8(stream);
        // Elements is sized to this fragment alone and filled from index 0; the fragment's place
        // in the payload travels in Iterator.
        msg.serializedData = new serializedData(length, iterator, iteratorLength);
        var count = msg.serializedData.IteratorLength;
        for(byte i = 0; i < count; ++i)
        {
          msg.serializedData.Elements[i] =  Network.ReadUInt8(stream);
        }
        handled = handler.TryHandleGetObjectsRsp(msg);
      }
      else
      {
        // Unknown types are logged and dropped without calling the handler, and the rest of the
        // stream is left unread.
        var msg = new HeaderDescriptorBuilder();
        msg.Add("msgId", (byte)msgId);
        log.WarnFormat("ignoring RelayHiAbstraction protocol message ({0}) because we don't know how to parse",
                        msg.ToString());
        return;
      }

      // A message the handler declined is logged as spurious and not raised as an error.
      if (!handled)
      {
        var msg = new HeaderDescriptorBuilder();
        msg.Add("msgId", (byte)msgId);
        log.WarnFormat("ignoring RelayHiAbstraction protocol spurious message ({0})",
                        msg.ToString());
      }
    }
  }
}
