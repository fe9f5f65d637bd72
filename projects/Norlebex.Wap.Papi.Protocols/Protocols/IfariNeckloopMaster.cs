/*
 * Drives the requesting side of IfariNeckloop. Each Send method takes a fresh sequence id from the
 * id generator, registers it in a per-message RequestQueue with a timeout, and returns the pending
 * request the caller waits on. Incoming bytes enter through HandleMessage, are decoded by
 * IfariNeckloop.HandleMessage and come back through the explicit IIfariNeckloopMessageHandler
 * methods. There, responses are matched to their queue by sequence id, and requests are refused.
 * Callback registration is kept in a list guarded by locking on the list itself.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
   /// <summary>
   /// Incorporates a protocol (en)coder/decoder plus a message dispatcher for the 'papi_cl/server' peer of the 'IfariNeckloop' protocol.
   /// </summary>
   public class IfariNeckloopMaster : Norlebex.Wap.Papi.Protocols.Common.ProtocolCtrlBase, IIfariNeckloopMaster, IIfariNeckloopMessageHandler
    {
     /// <summary>
     /// Starts with the constructor's callbacks; duplicates are allowed, because Add does not check
     /// for an existing entry.
     /// </summary>
     private readonly List<IIfariNeckloopMasterCallbacks> _callbacksPool = new List<IIfariNeckloopMasterCallbacks>();

     /// <summary>
     /// There is one queue per response type, so a plugged response is only looked up among plugged
     /// requests.
     /// </summary>
     private readonly Norlebex.Wap.Papi.Protocols.Common.RequestQueue<Norlebex.Wap.Papi.Protocols.Common.PendingScalarRequest<IfariNeckloop.IsNeckloopPluggedRsp>> _awaitingIsNeckloopPluggedRsp = new Norlebex.Wap.Papi.Protocols.Common.RequestQueue<Norlebex.Wap.Papi.Protocols.Common.PendingScalarRequest<IfariNeckloop.IsNeckloopPluggedRsp>>();
     private readonly Norlebex.Wap.Papi.Protocols.Common.RequestQueue<Norlebex.Wap.Papi.Protocols.Common.PendingScalarRequest<IfariNeckloop.SelfTuningRsp>> _awaitingSelfTuningRsp = new Norlebex.Wap.Papi.Protocols.Common.RequestQueue<Norlebex.Wap.Papi.Protocols.Common.PendingScalarRequest<IfariNeckloop.SelfTuningRsp>>();



     public IfariNeckloopMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IIfariNeckloopMasterCallbacks callbacks)
      : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariNeckloop, PtclDirection.Master)
      {
       _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
      }


     public IPendingScalarRequest<IfariNeckloop.IsNeckloopPluggedRsp> SendIsNeckloopPluggedReq(int timeout)
      {
       AssertIsRunning();

       // The id travels in the request and is looked up on return by the matching TryHandle...Rsp
       // through Set.
       ushort sequenceId = _idGenerator.Next();

       // Start receives the send as a delegate together with the id and timeout; the bytes go out
       // when the queue invokes it.
       return _awaitingIsNeckloopPluggedRsp.Start(sequenceId, timeout
        , () =>
       {
        IfariNeckloop.SendIsNeckloopPluggedReq(this, sequenceId);
       }
       );
      }


     public IPendingScalarRequest<IfariNeckloop.SelfTuningRsp> SendSelfTuningReq(int timeout, IfariNeckloop.HibanVersion hibanVersion)
      {
       AssertIsRunning();

       ushort sequenceId = _idGenerator.Next();

       return _awaitingSelfTuningRsp.Start(sequenceId, timeout
        , () =>
       {
        IfariNeckloop.SendSelfTuningReq(this, sequenceId, hibanVersion);
       }
       );
      }

     public override void HandleMessage(IStreamReader msg)
      {
       // Messages arriving while LinkId is not positive are only logged at Info level and are not
       // decoded.
       if (LinkId > 0)
        {
         IfariNeckloop.HandleMessage(this, msg, _log);
        }
       else
        {
         _log.Info("Spurious message (IfariNeckloop)");
        }
      }

     public override void CancelPendingResponses(Exception reason)
      {
       // Every queue has to be listed here; a new request type needs its queue added, or its
       // pending requests are not cancelled.
       _awaitingIsNeckloopPluggedRsp.Cancel(reason);
       _awaitingSelfTuningRsp.Cancel(reason);
      }

     public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
      {
       Guard.ArgumentNotNull(callbacks, "callbacks");

       lock (_callbacksPool)
        {
         // SafeCast throws ArgumentException for an object that is not
         // IIfariNeckloopMasterCallbacks, so a wrong type fails at registration.
         _callbacksPool.Add(SafeCast<IIfariNeckloopMasterCallbacks>(callbacks));
        }
      }

     public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
      {
       Guard.ArgumentNotNull(callbacks, "callbacks");

       lock (_callbacksPool)
        {
         // List.Remove drops only the first matching entry, so a callback registered twice needs
         // two calls.
         _callbacksPool.Remove(SafeCast<IIfariNeckloopMasterCallbacks>(callbacks));
        }
      }

     public override void TearDown(int timeout)
      {
       lock (_callbacksPool)
        {
         // Clearing under the same lock used by Register and Unregister keeps teardown from
         // interleaving with them.
         _callbacksPool.Clear();
        }

       base.TearDown(timeout);
      }


     bool IIfariNeckloopMessageHandler.TryHandleIsNeckloopPluggedReq(Protocols.IfariNeckloop.IsNeckloopPluggedReq msg)
      {
       // Requests are not accepted on this side; false makes IfariNeckloop.HandleMessage log the
       // message as spurious.
       return false;
      }

     bool IIfariNeckloopMessageHandler.TryHandleSelfTuningReq(Protocols.IfariNeckloop.SelfTuningReq msg)
      {
       return false;
      }

     bool IIfariNeckloopMessageHandler.TryHandleIsNeckloopPluggedRsp(Protocols.IfariNeckloop.IsNeckloopPluggedRsp msg)
      {
       // Set's boolean result becomes the handled flag, so false leads to the spurious-message
       // warning.
       return _awaitingIsNeckloopPluggedRsp.Set(_log, msg.sequenceId, msg);
      }

     bool IIfariNeckloopMessageHandler.TryHandleSelfTuningRsp(Protocols.IfariNeckloop.SelfTuningRsp msg)
      {
       return _awaitingSelfTuningRsp.Set(_log, msg.sequenceId, msg);
      }

     /// <summary>
     /// Converts the general callbacks type to the protocol-specific one. Null is rejected by Guard
     /// first; a mismatch throws ArgumentException naming the expected and actual type names.
     /// </summary>
     private static T SafeCast<T>(Object value)
       where T : class
      {
       Guard.ArgumentNotNull(value, "value");

       var cast = value as T;
       if (ReferenceEquals(cast, null))
        {
         throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'",
           typeof(T).Name
           , value.GetType().Name));
        }

       return cast;
      }
    }
}
