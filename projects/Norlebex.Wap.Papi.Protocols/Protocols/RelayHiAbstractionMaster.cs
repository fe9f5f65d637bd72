/*
 * Master side of the protocol: it sends object requests and matches the fragmented replies back to
 * them. SendGetObjectsReq draws a fresh sequence id, registers a pending request with a timeout
 * under that id and hands over the send. Incoming messages are parsed by
 * RelayHiAbstraction.HandleMessage, which calls back into this class. Response fragments are
 * gathered per sequence id until the payload is complete, and the full response then settles the
 * pending request. Requests arriving at this side are declined.
 */
using System;
using System.Collections.Generic;

using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{

  public class RelayHiAbstractionMaster : ProtocolCtrlBase,
                                      IRelayHiAbstractionMaster,
                                      IRelayHiAbstractionMessageHandler
  {
    /// <summary>
    /// Registration list, locked on itself when changed after construction; the constructor's
    /// callbacks are added first.
    /// </summary>
    private readonly List<IRelayHiAbstractionMasterCallbacks> _callbacksPool = new List<IRelayHiAbstractionMasterCallbacks>();

    /// <summary>
    /// Collects response fragments per sequence id until a full payload can be returned.
    /// </summary>
    private readonly ListMessageAccumulator<RelayHiAbstraction.GetObjectsRsp, byte>
    _accumulatingGetObjectsRsp = new ListMessageAccumulator<RelayHiAbstraction.GetObjectsRsp, byte>();

    /// <summary>
    /// Requests still waiting for their response, keyed by sequence id.
    /// </summary>
    private readonly RequestQueue<PendingScalarRequest<RelayHiAbstraction.GetObjectsRsp>>
    _awaitingGetObjectsRsp = new RequestQueue<PendingScalarRequest<RelayHiAbstraction.GetObjectsRsp>>();

    public RelayHiAbstractionMaster(ILinkLayer linkLayer,
                                IIdGenerator idGenerator,
                                ILog log,
                                IExceptionFactory exceptionFactory,
                                IRelayHiAbstractionMasterCallbacks callbacks)
      : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.RelayHiAbstraction, PtclDirection.Master)
    {
      _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
    }


    /// <summary>
    /// Returns the pending request object; the actual send is given to Start as a delegate, along
    /// with the sequence id the response will be matched on and the timeout.
    /// </summary>
    public IPendingScalarRequest<RelayHiAbstraction.GetObjectsRsp> SendGetObjectsReq(int timeout,
                                                              RelayHiAbstraction.HiSide hiSelection,
                                                              ushort[] objectIds)
    {
      AssertIsRunning();

      ushort sequenceId  = _idGenerator.Next();

      return _awaitingGetObjectsRsp.Start < RelayHiAbstraction.GetObjectsRsp>(
        sequenceId,
        timeout,
        () => RelayHiAbstraction.SendGetObjectsReq(this,
                                         sequenceId,
                                         hiSelection,
                                         objectIds
                                        ));
    }
    /// <summary>
    /// Messages are parsed only while LinkId is positive; otherwise they are logged and dropped.
    /// </summary>
    public override void HandleMessage(IStreamReader msg)
    {
      if (LinkId > 0)
      {
        RelayHiAbstraction.HandleMessage(this, msg, _log);
      }
      else
      {
        _log.Info("Spurious message (RelayHiAbstraction)");
      }
    }

    /// <summary>
    /// Hands reason to the queue of requests still waiting for a response.
    /// </summary>
    public override void CancelPendingResponses(Exception reason)
    {
      _awaitingGetObjectsRsp.Cancel(reason);
    }

    public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
      Guard.ArgumentNotNull(callbacks, "callbacks");
      // Callbacks of any other type are rejected by SafeCast with an ArgumentException.
      lock (_callbacksPool)
      {
        _callbacksPool.Add(SafeCast<IRelayHiAbstractionMasterCallbacks>(callbacks));
      }
    }

    public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
      Guard.ArgumentNotNull(callbacks, "callbacks");
      lock (_callbacksPool)
      {
        _callbacksPool.Remove(SafeCast<IRelayHiAbstractionMasterCallbacks>(callbacks));
      }
    }

    public override void TearDown(int timeout)
    {
      // The callbacks are cleared before the base teardown runs.
      lock(_callbacksPool)
      {
        _callbacksPool.Clear();
      }
      base.TearDown(timeout);
    }

    bool IRelayHiAbstractionMessageHandler.TryHandleGetObjectsReq(RelayHiAbstraction.GetObjectsReq msg)
    {
      // we're the master of this protocol
      return false;
    }

    /// <summary>
    /// Returning true for an incomplete response keeps HandleMessage from logging a fragment as
    /// spurious. Once complete, the result is whatever the queue's Set returns for that sequence
    /// id, and HandleMessage logs a false result as spurious.
    /// </summary>
    bool IRelayHiAbstractionMessageHandler.TryHandleGetObjectsRsp(RelayHiAbstraction.GetObjectsRsp msg)
    {
        RelayHiAbstraction.GetObjectsRsp fullMsg = _accumulatingGetObjectsRsp.AddFragment(msg.sequenceId, msg, _log);
        if (fullMsg == null)
        {
          // Not every fragmented object was received yet.
          return true;
        }
        msg = fullMsg;


      return _awaitingGetObjectsRsp.Set(_log, msg.sequenceId, msg);
    }

    /// <summary>
    /// Casts with as, and throws an ArgumentException naming both types when value has the wrong
    /// type.
    /// </summary>
    private static T SafeCast<T>(object value) where T : class
    {
      Guard.ArgumentNotNull(value, "value");

      T valueOfDesiredType = value as T;
      if (valueOfDesiredType == null)
      {
        throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'",
                                                     typeof(T).Name, value.GetType().Name));
      }

      return valueOfDesiredType;
    }
  }
}
