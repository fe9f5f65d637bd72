/*
 * Defines the IfariComPilot2 wire protocol: button and LED test requests, their replies, and the
 * enums they carry. Each Send method writes one frame between WriteBegin and WriteEnd: a one-byte
 * message id, the two-byte sequenceId, then the fields in declaration order. HandleMessage reads
 * the id back, rebuilds the matching message class with the same field order and hands it to an
 * IIfariComPilot2MessageHandler. Requests use ids 1, 3 and 5, and each reply uses its request's id
 * plus one.
 */
using System;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
namespace Norlebex.Wap.Papi.Protocols
{
  /// <summary>
  /// Stateless: every method works only on the controller, stream, handler and log passed in.
  /// </summary>
  public static class IfariComPilot2
  {
    /// <summary>
    /// Values to select the button to operate on.
    /// </summary>
    public enum ButtonId : byte
    {
      /// <summary>
      /// The power button.
      /// </summary>
      Power =  0,
      /// <summary>
      /// The main operation button.
      /// </summary>
      Main  =  1,
      /// <summary>
      /// The volume up button.
      /// </summary>
      VolUp =  2,
      /// <summary>
      /// The volume down button.
      /// </summary>
      VolDn =  4,
      /// <summary>
      /// The home button.
      /// </summary>
      Home  =  8,
      /// <summary>
      /// The function button.
      /// </summary>
      Func  = 16
    }
    
    /// <summary>
    /// Values to select the color.
    /// </summary>
    public enum Color : byte
    {
      /// <summary>
      /// The color black.
      /// </summary>
      Black   = 0,
      /// <summary>
      /// The color red.
      /// </summary>
      Red     = 1,
      /// <summary>
      /// The color green.
      /// </summary>
      Green   = 2,
      /// <summary>
      /// The color orange.
      /// </summary>
      Orange  = 3,
      /// <summary>
      /// The color blue.
      /// </summary>
      Blue    = 4,
      /// <summary>
      /// The color violet.
      /// </summary>
      Violet  = 5,
      /// <summary>
      /// The color cyan.
      /// </summary>
      Cyan    = 6,
      /// <summary>
      /// The color white.
      /// </summary>
      White   = 7
    }
    
    /// <summary>
    /// Result enumeration for PDU processing.
    /// </summary>
    public enum ExecuteResult : byte
    {
      /// <summary>
      /// The processing was successful.
      /// </summary>
      OK                     =  0,
      /// <summary>
      /// The processor doesn't support the request.
      /// </summary>
      UnsupportedRequest     =  1,
      /// <summary>
      /// An error occured during processing.
      /// </summary>
      ProcessingError        =  2,
      /// <summary>
      /// The value of an incoming parameter was out of range.
      /// </summary>
      ParameterValueOutOfRange =  3
    }
    
    /// <summary>
    /// Values to select the led to operate on.
    /// </summary>
    public enum LedId : byte
    {
      /// <summary>
      /// The power led.
      /// </summary>
      Power =  0,
      /// <summary>
      /// The audio led.
      /// </summary>
      Audio =  1
    }

    /// <summary>
    /// Message objects whose public fields follow the wire order after the id; HandleMessage
    /// creates and fills one per incoming frame.
    /// </summary>
    public class EnableButtonTestModeReq
    {
      public ushort sequenceId;
      public bool enable;
    }
    public class GetButtonPressStateReq
    {
      public ushort sequenceId;
      public ButtonId buttonId;
    }
    public class LedTestReq
    {
      public ushort sequenceId;
      public bool enable;
      public LedId ledId;
      /// <summary>
      /// Sent as a raw byte, so any value from 0 to 255 passes through unchecked here.
      /// </summary>
      public byte brightness;
      public Color color;
    }

    /// <summary>
    /// Each reply repeats the sequenceId of the request it answers so the receiver can pair them.
    /// </summary>
    public class EnableButtonTestModeRsp
    {
      public ushort sequenceId;
      public ExecuteResult executeResult;
    }
    public class GetButtonPressStateRsp
    {
      public ushort sequenceId;
      public ExecuteResult executeResult;
      public bool pressed;
    }
    public class LedTestRsp
    {
      public ushort sequenceId;
      public ExecuteResult executeResult;
    }

    /// <summary>
    /// Public entry points check ctrl and delegate to the private writers below, one per message
    /// type.
    /// </summary>
    public static void SendEnableButtonTestModeReq(ILinkLayerClient ctrl, ushort sequenceId, bool enable)
    {
      Guard.ArgumentNotNull(ctrl, "ctrl");
      _SendEnableButtonTestModeReq(ctrl, sequenceId, enable);
    }

    public static void SendGetButtonPressStateReq(ILinkLayerClient ctrl, ushort sequenceId, ButtonId buttonId)
    {
      Guard.ArgumentNotNull(ctrl, "ctrl");
      _SendGetButtonPressStateReq(ctrl, sequenceId, buttonId);
    }

    public static void SendLedTestReq(ILinkLayerClient ctrl, ushort sequenceId, bool enable, LedId ledId, byte brightness, Color color)
    {
      Guard.ArgumentNotNull(ctrl, "ctrl");
      _SendLedTestReq(ctrl, sequenceId, enable, ledId, brightness, color);
    }

    public static void SendEnableButtonTestModeRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
    {
      Guard.ArgumentNotNull(ctrl, "ctrl");
      _SendEnableButtonTestModeRsp(ctrl, sequenceId, executeResult);
    }

    /// <summary>
    /// pressed is the reply's answer for the button named in the request; it is written after
    /// executeResult.
    /// </summary>
    public static void SendGetButtonPressStateRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, bool pressed)
    {
      Guard.ArgumentNotNull(ctrl, "ctrl");
      _SendGetButtonPressStateRsp(ctrl, sequenceId, executeResult, pressed);
    }

    public static void SendLedTestRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
    {
      Guard.ArgumentNotNull(ctrl, "ctrl");
      _SendLedTestRsp(ctrl, sequenceId, executeResult);
    }

    #region Implementation

    /// <summary>
    /// Writes id 1. The 4 given to WriteBegin is 1 byte of id, 2 of sequenceId and 1 for the flag.
    /// </summary>
    private static void _SendEnableButtonTestModeReq(ILinkLayerClient ctrl, ushort sequenceId, bool enable)
    {
      Guard.ArgumentNotNull(ctrl, "ctrl");

      var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
      try
      {
        Network.WriteUInt8(stream, (byte)1);
        Network.WriteUInt16(stream, sequenceId);
        BaseTypesSerialization.WriteBool(stream, enable);
        // The frame is finalized only after every field is written; if a write throws, the finally
        // still runs WriteEnd but FinalizeMessage is skipped.
        stream.FinalizeMessage();
      }
      finally
      {
        // Runs on success and failure alike, so each WriteBegin is paired with a WriteEnd.
        ctrl.LinkLayer.WriteEnd();
      }
    }

    private static void _SendGetButtonPressStateReq(ILinkLayerClient ctrl, ushort sequenceId, ButtonId buttonId)
    {
      Guard.ArgumentNotNull(ctrl, "ctrl");

      var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
      try
      {
        Network.WriteUInt8(stream, (byte)3);
        Network.WriteUInt16(stream, sequenceId);
        // ButtonId is a byte enum, so it takes one byte: 1 + 2 + 1 = 4.
        BaseTypesSerialization.WriteEnum8(stream, buttonId);
        stream.FinalizeMessage();
      }
      finally
      {
        ctrl.LinkLayer.WriteEnd();
      }
    }

    private static void _SendLedTestReq(ILinkLayerClient ctrl, ushort sequenceId, bool enable, LedId ledId, byte brightness, Color color)
    {
      Guard.ArgumentNotNull(ctrl, "ctrl");

      // 7 bytes: id 1, sequenceId 2, then one byte each for enable, ledId, brightness and color.
      var stream = ctrl.LinkLayer.WriteBegin(ctrl, 7);
      try
      {
        // Field order here must match the reads for id 5 in HandleMessage; writing brightness
        // before ledId, for example, would make the peer read the brightness byte as ledId.
        Network.WriteUInt8(stream, (byte)5);
        Network.WriteUInt16(stream, sequenceId);
        BaseTypesSerialization.WriteBool(stream, enable);
        BaseTypesSerialization.WriteEnum8(stream, ledId);
        Network.WriteUInt8(stream, brightness);
        BaseTypesSerialization.WriteEnum8(stream, color);
        stream.FinalizeMessage();
      }
      finally
      {
        ctrl.LinkLayer.WriteEnd();
      }
    }

    private static void _SendEnableButtonTestModeRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
    {
      Guard.ArgumentNotNull(ctrl, "ctrl");

      var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
      try
      {
        // Id 2 answers id 1; the frame is 4 bytes, with executeResult as its last byte.
        Network.WriteUInt8(stream, (byte)2);
        Network.WriteUInt16(stream, sequenceId);
        BaseTypesSerialization.WriteEnum8(stream, executeResult);
        stream.FinalizeMessage();
      }
      finally
      {
        ctrl.LinkLayer.WriteEnd();
      }
    }

    private static void _SendGetButtonPressStateRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, bool pressed)
    {
      Guard.ArgumentNotNull(ctrl, "ctrl");

      // 5 bytes, one more than the other replies, for the pressed flag after executeResult.
      var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
      try
      {
        Network.WriteUInt8(stream, (byte)4);
        Network.WriteUInt16(stream, sequenceId);
        BaseTypesSerialization.WriteEnum8(stream, executeResult);
        BaseTypesSerialization.WriteBool(stream, pressed);
        stream.FinalizeMessage();
      }
      finally
      {
        ctrl.LinkLayer.WriteEnd();
      }
    }

    private static void _SendLedTestRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
    {
      Guard.ArgumentNotNull(ctrl, "ctrl");

      var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
      try
      {
        // Id 6 answers LedTestReq, which uses id 5.
        Network.WriteUInt8(stream, (byte)6);
        Network.WriteUInt16(stream, sequenceId);
        BaseTypesSerialization.WriteEnum8(stream, executeResult);
        stream.FinalizeMessage();
      }
      finally
      {
        ctrl.LinkLayer.WriteEnd();
      }
    }

    /// <summary>
    /// All three arguments are checked before any byte is read, so a null argument leaves the
    /// stream untouched.
    /// </summary>
    public static void HandleMessage(IIfariComPilot2MessageHandler handler, IStreamReader stream, ILog log)
    {
      Guard.ArgumentNotNull(handler, "handler");
      Guard.ArgumentNotNull(stream, "stream");
      Guard.ArgumentNotNull(log, "log");

      // The first byte selects the message; everything after it is read only inside the matching
      // branch.
      var msgId = Network.ReadUInt8(stream);
      bool success;

      // Each branch reads fields in the exact order the matching writer sends them, then asks the
      // handler; the handler's bool says whether this role accepted the message.
      if (1 == msgId)
      {
        var msg = new EnableButtonTestModeReq();
        // sequenceId is read before the payload in every branch, mirroring the writers.
        msg.sequenceId = Network.ReadUInt16(stream);
        msg.enable = BaseTypesSerialization.ReadBool(stream);
        success = handler.TryHandleEnableButtonTestModeReq(msg);
      }
      else if (3 == msgId)
      {
        var msg = new GetButtonPressStateReq();
        msg.sequenceId = Network.ReadUInt16(stream);
        msg.buttonId = BaseTypesSerialization.ReadEnum8<ButtonId>(stream);
        success = handler.TryHandleGetButtonPressStateReq(msg);
      }
      else if (5 == msgId)
      {
        var msg = new LedTestReq();
        msg.sequenceId = Network.ReadUInt16(stream);
        msg.enable = BaseTypesSerialization.ReadBool(stream);
        msg.ledId = BaseTypesSerialization.ReadEnum8<LedId>(stream);
        msg.brightness = Network.ReadUInt8(stream);
        msg.color = BaseTypesSerialization.ReadEnum8<Color>(stream);
        success = handler.TryHandleLedTestReq(msg);
      }
      else if (2 == msgId)
      {
        // Replies are parsed the same way as requests; pairing the sequenceId with a request is
        // left to the handler.
        var msg = new EnableButtonTestModeRsp();
        msg.sequenceId = Network.ReadUInt16(stream);
        msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
        success = handler.TryHandleEnableButtonTestModeRsp(msg);
      }
      else if (4 == msgId)
      {
        var msg = new GetButtonPressStateRsp();
        msg.sequenceId = Network.ReadUInt16(stream);
        msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
        msg.pressed = BaseTypesSerialization.ReadBool(stream);
        success = handler.TryHandleGetButtonPressStateRsp(msg);
      }
      else if (6 == msgId)
      {
        var msg = new LedTestRsp();
        msg.sequenceId = Network.ReadUInt16(stream);
        msg.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
        success = handler.TryHandleLedTestRsp(msg);
      }
      else
      {
        // Unknown ids, for example 7 or 0, are logged and the rest of the frame is left unread; no
        // handler is called.
        var desc = new HeaderDescriptorBuilder();
        desc.Add("msgId", msgId);
        log.WarnFormat("ignoring IfariComPilot2 protocol message ({0}) because we don't know how to parse", desc.ToString());
        return;
      }

      // The handler returned false: the message was parsed but not used, so it is only logged as
      // spurious.
      if (!success)
      {
        var desc = new HeaderDescriptorBuilder();
        desc.Add("msgId", msgId);
        log.WarnFormat("ignoring IfariComPilot2 protocol spurious message ({0})", desc.ToString());
      }
    }
    #endregion
  }
}
