/*
 * Serves the answering side of IfariNeckloop: decoded requests are passed to every registered
 * IIfariNeckloopSlaveCallbacks. Callers answer later through the Send methods, using the sequence
 * id taken from the request. Nothing is awaited here, so there are no request queues, and
 * responses received on this side are refused.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
 /// <summary>
 /// Incorporates a protocol (en)coder/decoder plus a message dispatcher for the 'hearing client/manager' peer of the 'IfariNeckloop' protocol.
 /// </summary>
 public class IfariNeckloopSlave : Norlebex.Wap.Papi.Protocols.Common.ProtocolCtrlBase, IIfariNeckloopSlave, IIfariNeckloopMessageHandler
  {
   /// <summary>
   /// Seeded by the constructor; Register, Unregister and TearDown change it under a lock on the
   /// list.
   /// </summary>
   private readonly List<IIfariNeckloopSlaveCallbacks> _callbacksPool = new List<IIfariNeckloopSlaveCallbacks>();



   public IfariNeckloopSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IIfariNeckloopSlaveCallbacks callbacks)
    : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariNeckloop, PtclDirection.Slave)
    {
     _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
    }


   /// <summary>
   /// sequenceId should be the one from the received request so the requester's queue can match the
   /// response.
   /// </summary>
   public void SendIsNeckloopPluggedRsp(ushort sequenceId, IfariNeckloop.ExecuteResult executeResult, bool plugged)
    {
     AssertIsRunning();

     IfariNeckloop.SendIsNeckloopPluggedRsp(this, sequenceId, executeResult, plugged);
    }

   public void SendSelfTuningRsp(ushort sequenceId, IfariNeckloop.ExecuteResult executeResult, byte capacity, byte resistance)
    {
     AssertIsRunning();

     IfariNeckloop.SendSelfTuningRsp(this, sequenceId, executeResult, capacity, resistance);
    }

   public override void HandleMessage(IStreamReader msg)
    {
     // Same gate as on the master side: a non-positive LinkId means the message is logged, not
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

   /// <summary>
   /// Empty because this side keeps no pending requests.
   /// </summary>
   public override void CancelPendingResponses(Exception reason)
    {
    }

   public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
     Guard.ArgumentNotNull(callbacks, "callbacks");

     lock (_callbacksPool)
      {
       // A callbacks object of another type makes SafeCast throw ArgumentException.
       _callbacksPool.Add(SafeCast<IIfariNeckloopSlaveCallbacks>(callbacks));
      }
    }

   public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
     Guard.ArgumentNotNull(callbacks, "callbacks");

     lock (_callbacksPool)
      {
       _callbacksPool.Remove(SafeCast<IIfariNeckloopSlaveCallbacks>(callbacks));
      }
    }

   public override void TearDown(int timeout)
    {
     lock (_callbacksPool)
      {
       _callbacksPool.Clear();
      }

     base.TearDown(timeout);
    }


   bool IIfariNeckloopMessageHandler.TryHandleIsNeckloopPluggedReq(Protocols.IfariNeckloop.IsNeckloopPluggedReq msg)
    {
     // Every registered callback gets the same message object, once per registration. The loop
     // runs over the result of ToArrayLocked rather than the list that Register and Unregister
     // modify.
     foreach (var callback in _callbacksPool.ToArrayLocked())
      {
       callback.IsNeckloopPluggedReq(this, msg);
      }

     // Returns true even when no callback is registered, e.g. after TearDown cleared the pool, so
     // no spurious warning is logged.
     return true;
    }

   bool IIfariNeckloopMessageHandler.TryHandleSelfTuningReq(Protocols.IfariNeckloop.SelfTuningReq msg)
    {
     foreach (var callback in _callbacksPool.ToArrayLocked())
      {
       callback.SelfTuningReq(this, msg);
      }

     return true;
    }

   bool IIfariNeckloopMessageHandler.TryHandleIsNeckloopPluggedRsp(Protocols.IfariNeckloop.IsNeckloopPluggedRsp msg)
    {
     // Responses are not expected here; false triggers the spurious-message warning.
     return false;
    }

   bool IIfariNeckloopMessageHandler.TryHandleSelfTuningRsp(Protocols.IfariNeckloop.SelfTuningRsp msg)
    {
     return false;
    }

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
