/*
 * Slave side of the protocol: it receives object requests, hands each one to every registered
 * callback, and sends responses through the shared fragmenting sender. It keeps no pending
 * requests, so cancelling does nothing, and it declines response messages. Callback registration
 * uses the same locked list as the master.
 */
using System;
using System.Collections.Generic;

using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{

  public class RelayHiAbstractionSlave : ProtocolCtrlBase,
                                      IRelayHiAbstractionSlave,
                                      IRelayHiAbstractionMessageHandler
  {
    private readonly List<IRelayHiAbstractionSlaveCallbacks> _callbacksPool = new List<IRelayHiAbstractionSlaveCallbacks>();

    public RelayHiAbstractionSlave(ILinkLayer linkLayer,
                                IIdGenerator idGenerator,
                                ILog log,
                                IExceptionFactory exceptionFactory,
                                IRelayHiAbstractionSlaveCallbacks callbacks)
      : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.RelayHiAbstraction, PtclDirection.Slave)
    {
      _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
    }


    /// <summary>
    /// Checks that the controller is running, then sends the payload as one or more fragments under
    /// sequenceId, which must be the id of the request being answered for the master to match it.
    /// </summary>
    public void SendGetObjectsRsp(ushort              sequenceId,
                                            RelayHiAbstraction.HiReadoutResult status,
                                            RelayHiAbstraction.serializedData serializedData)
    {
      AssertIsRunning();
      RelayHiAbstraction.SendGetObjectsRsp(this,
                                     sequenceId,
                                     status,
                                     serializedData);
    }


    public override void HandleMessage(IStreamReader msg)
    {
      // Messages are parsed only while LinkId is positive; otherwise they are logged and dropped.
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
    /// Nothing to cancel, since this side never waits for responses.
    /// </summary>
    public override void CancelPendingResponses(Exception reason)
    {
    }

    public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
      Guard.ArgumentNotNull(callbacks, "callbacks");
      lock (_callbacksPool)
      {
        // Callbacks of any other type are rejected by SafeCast with an ArgumentException.
        _callbacksPool.Add(SafeCast<IRelayHiAbstractionSlaveCallbacks>(callbacks));
      }
    }

    public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
      Guard.ArgumentNotNull(callbacks, "callbacks");
      lock (_callbacksPool)
      {
        _callbacksPool.Remove(SafeCast<IRelayHiAbstractionSlaveCallbacks>(callbacks));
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

    /// <summary>
    /// Loops over the array returned by ToArrayLocked rather than the live list, so a callback that
    /// changes the pool does not disturb the loop. It returns true even when no callback is
    /// registered, so a request is never logged as spurious here.
    /// </summary>
    bool IRelayHiAbstractionMessageHandler.TryHandleGetObjectsReq(RelayHiAbstraction.GetObjectsReq msg)
    {
      foreach (var cb in _callbacksPool.ToArrayLocked())
      {
         cb.GetObjectsReq(this, msg);
      }
      return true;
    }

    /// <summary>
    /// Returning false makes HandleMessage log a received response as spurious.
    /// </summary>
    bool IRelayHiAbstractionMessageHandler.TryHandleGetObjectsRsp(RelayHiAbstraction.GetObjectsRsp msg)
    {
      // we're the slave of this protocol
      return false;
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
