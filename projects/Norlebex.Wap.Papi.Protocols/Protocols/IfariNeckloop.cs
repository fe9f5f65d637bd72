/*
 * Defines the IfariNeckloop wire format: two request/response pairs (a "neckloop plugged" query
 * and self tuning), each with a plain message class and a matching encoder. Every message starts
 * with a one-byte id (1 plugged request, 2 plugged response, 3 self tuning request, 4 self tuning
 * response). A two-byte sequence id follows, which pairs a response with its request, and then the
 * message-specific fields. The public Send methods hand off to private encoders that frame one
 * message on the client's link layer. HandleMessage reverses this: it reads the id, decodes the
 * fields in the order they were written and passes the message to an IIfariNeckloopMessageHandler,
 * whose boolean answer decides whether a warning is logged.
 */
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;
namespace Norlebex.Wap.Papi.Protocols
{
 public static class IfariNeckloop
  {
   // is the neckloop plugged?
   public class IsNeckloopPluggedReq
    {
     /// <summary>
     /// Chosen by the requester; the response carries the same value back so the two can be
     /// matched.
     /// </summary>
     public ushort sequenceId;
    }

   // start the self fitting process of the neckloop device
   public class SelfTuningReq
    {
     public ushort sequenceId;
     public IfariNeckloop.HibanVersion hibanVersion;
    }

   // whether or not the neckloop is plugged
   public class IsNeckloopPluggedRsp
    {
     public ushort sequenceId;
     public IfariNeckloop.ExecuteResult executeResult;
     public bool plugged;
    }

   // result of self fitting process
   public class SelfTuningRsp
    {
     public ushort sequenceId;
     public IfariNeckloop.ExecuteResult executeResult;
     /// <summary>
     /// Both values are carried as raw single bytes (0 to 255); no scaling or unit conversion is
     /// applied here.
     /// </summary>
     public byte capacity;
     public byte resistance;
    }

   public enum ExecuteResult : byte
    {
     OK = 0x00,
     UnsupportedRequest = 0x01,
     ProcessingError = 0x02,
     ParameterValueOutOfRange = 0x03,
     WiproTearDownFailed = 0x04,
     WiproChangingModeFailed = 0x05,
    }

   public enum HibanVersion : byte
    {
     Hiban1 = 0x00,
     Hiban2 = 0x01,
    }



   private static void _SendIsNeckloopPluggedReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
     Guard.ArgumentNotNull(ctrl, "ctrl");

     // The 3 given to WriteBegin equals the bytes written below: 1-byte id + 2-byte sequence id.
     // The other encoders follow the same count (4, 5, 6), so keep it in step when fields change.
     IStreamWriter dst = ctrl.LinkLayer.WriteBegin(ctrl, 3);
     try
      {
       Network.WriteUInt8(dst, (byte)(1));
       Network.WriteUInt16(dst, sequenceId);

       dst.FinalizeMessage();
      }
     finally
      {
       // WriteEnd sits in finally so the write begun above is closed even when a field write or
       // FinalizeMessage throws.
       ctrl.LinkLayer.WriteEnd();
      }
    }
   private static void _SendSelfTuningReq(ILinkLayerClient ctrl, ushort sequenceId, IfariNeckloop.HibanVersion hibanVersion)
    {
     Guard.ArgumentNotNull(ctrl, "ctrl");

     // 4 = 1 id byte + 2 sequence bytes + 1 enum byte.
     IStreamWriter dst = ctrl.LinkLayer.WriteBegin(ctrl, 4);
     try
      {
       Network.WriteUInt8(dst, (byte)(3));
       Network.WriteUInt16(dst, sequenceId);
       BaseTypesSerialization.WriteEnum8<IfariNeckloop.HibanVersion>(dst, hibanVersion);

       dst.FinalizeMessage();
      }
     finally
      {
       ctrl.LinkLayer.WriteEnd();
      }
    }

   private static void _SendIsNeckloopPluggedRsp(ILinkLayerClient ctrl, ushort sequenceId, IfariNeckloop.ExecuteResult executeResult, bool plugged)
    {
     Guard.ArgumentNotNull(ctrl, "ctrl");

     // 5 = 1 id byte + 2 sequence bytes + 1 result byte + 1 bool byte.
     IStreamWriter dst = ctrl.LinkLayer.WriteBegin(ctrl, 5);
     try
      {
       Network.WriteUInt8(dst, (byte)(2));
       Network.WriteUInt16(dst, sequenceId);
       // The field order must match the reads in the msgId 2 branch of HandleMessage, since the
       // stream carries no field tags.
       BaseTypesSerialization.WriteEnum8<IfariNeckloop.ExecuteResult>(dst, executeResult);
       BaseTypesSerialization.WriteBool(dst, plugged);

       dst.FinalizeMessage();
      }
     finally
      {
       ctrl.LinkLayer.WriteEnd();
      }
    }
   private static void _SendSelfTuningRsp(ILinkLayerClient ctrl, ushort sequenceId, IfariNeckloop.ExecuteResult executeResult, byte capacity, byte resistance)
    {
     Guard.ArgumentNotNull(ctrl, "ctrl");

     // 6 = 1 id byte + 2 sequence bytes + 1 result byte + capacity + resistance.
     IStreamWriter dst = ctrl.LinkLayer.WriteBegin(ctrl, 6);
     try
      {
       Network.WriteUInt8(dst, (byte)(4));
       Network.WriteUInt16(dst, sequenceId);
       BaseTypesSerialization.WriteEnum8<IfariNeckloop.ExecuteResult>(dst, executeResult);
       Network.WriteUInt8(dst, capacity);
       Network.WriteUInt8(dst, resistance);

       dst.FinalizeMessage();
      }
     finally
      {
       ctrl.LinkLayer.WriteEnd();
      }
    }

   /// <summary>
   /// The public entry points repeat the null guard and delegate; the Master and Slave classes pass
   /// themselves as ctrl.
   /// </summary>
   public static void SendIsNeckloopPluggedReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
     Guard.ArgumentNotNull(ctrl, "ctrl");

     _SendIsNeckloopPluggedReq(ctrl, sequenceId);
    }
   public static void SendSelfTuningReq(ILinkLayerClient ctrl, ushort sequenceId, IfariNeckloop.HibanVersion hibanVersion)
    {
     Guard.ArgumentNotNull(ctrl, "ctrl");

     _SendSelfTuningReq(ctrl, sequenceId, hibanVersion);
    }

   public static void SendIsNeckloopPluggedRsp(ILinkLayerClient ctrl, ushort sequenceId, IfariNeckloop.ExecuteResult executeResult, bool plugged)
    {
     Guard.ArgumentNotNull(ctrl, "ctrl");

     _SendIsNeckloopPluggedRsp(ctrl, sequenceId, executeResult, plugged);
    }
   public static void SendSelfTuningRsp(ILinkLayerClient ctrl, ushort sequenceId, IfariNeckloop.ExecuteResult executeResult, byte capacity, byte resistance)
    {
     Guard.ArgumentNotNull(ctrl, "ctrl");

     _SendSelfTuningRsp(ctrl, sequenceId, executeResult, capacity, resistance);
    }

   public static void HandleMessage(IIfariNeckloopMessageHandler handler, IStreamReader stream, ILog log)
    {
     Guard.ArgumentNotNull(handler, "handler");
     Guard.ArgumentNotNull(stream, "stream");
     Guard.ArgumentNotNull(log, "log");

     // The first byte selects the branch, and each branch then reads exactly the fields its
     // encoder wrote, in the same order.
     byte msgId = Network.ReadUInt8(stream);
     bool handled;
     if (msgId == 1)
      {
       var msg = new IfariNeckloop.IsNeckloopPluggedReq();
       msg.sequenceId = Network.ReadUInt16(stream);

       handled = handler.TryHandleIsNeckloopPluggedReq(msg);
      }
     else if (msgId == 3)
      {
       var msg = new IfariNeckloop.SelfTuningReq();
       msg.sequenceId = Network.ReadUInt16(stream);
       msg.hibanVersion = BaseTypesSerialization.ReadEnum8<IfariNeckloop.HibanVersion>(stream);

       handled = handler.TryHandleSelfTuningReq(msg);
      }
     else if (msgId == 2)
      {
       var msg = new IfariNeckloop.IsNeckloopPluggedRsp();
       msg.sequenceId = Network.ReadUInt16(stream);
       msg.executeResult = BaseTypesSerialization.ReadEnum8<IfariNeckloop.ExecuteResult>(stream);
       msg.plugged = BaseTypesSerialization.ReadBool(stream);

       handled = handler.TryHandleIsNeckloopPluggedRsp(msg);
      }
     else if (msgId == 4)
      {
       var msg = new IfariNeckloop.SelfTuningRsp();
       msg.sequenceId = Network.ReadUInt16(stream);
       msg.executeResult = BaseTypesSerialization.ReadEnum8<IfariNeckloop.ExecuteResult>(stream);
       msg.capacity = Network.ReadUInt8(stream);
       msg.resistance = Network.ReadUInt8(stream);

       handled = handler.TryHandleSelfTuningRsp(msg);
      }
     else
      {
       // An unknown id returns after logging, without reading the rest of the stream and without
       // consulting the handler.
       var hbuilder = new HeaderDescriptorBuilder();
       hbuilder.Add("msgId", msgId);
       log.WarnFormat("ignoring IfariNeckloop protocol message ({0}) because we don't know how to parse", hbuilder.ToString());
       return;
      }
     // Handlers return false for messages their side does not accept (Master for requests, Slave
     // for responses), which ends here as a warning.
     if (!handled)
      {
       var hbuilder = new HeaderDescriptorBuilder();
       hbuilder.Add("msgId", msgId);
       log.WarnFormat("ignoring IfariNeckloop protocol spurious message ({0})", hbuilder.ToString());
      }
    }
  }
}
