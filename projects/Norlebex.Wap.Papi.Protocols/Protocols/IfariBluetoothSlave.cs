/*
 * Runs the slave side of IfariBluetooth: requests from the peer are parsed by
 * IfariBluetooth.HandleMessage and passed to every registered listener, and the listeners answer
 * through the three Send...Rsp methods. Replies carry the request's sequenceId, which is all the
 * master side uses to match them. The slave never waits on a reply, so it keeps no request queues
 * and cancels nothing.
 */
using System;
using System.Collections.Generic;
using static Norlebex.Wap.Papi.Protocols.IfariBluetooth;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
  /// <summary>
  /// Protocol controller for 'IfariBluetooth' in 'Slave' role.
  /// </summary>
  public class IfariBluetoothSlave
  : ProtocolCtrlBase
  , IIfariBluetoothSlave
  , IIfariBluetoothMessageHandler
  {
    /// <summary>
    /// Listeners that receive each incoming request; the constructor's instance is first, and
    /// registration order sets dispatch order.
    /// </summary>
    private readonly List<IIfariBluetoothSlaveCallbacks> _callbacksPool = new List<IIfariBluetoothSlaveCallbacks>();

    public IfariBluetoothSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IIfariBluetoothSlaveCallbacks callbacks)
    : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariBluetooth, PtclDirection.Slave)
    {
      _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
    }

    /// <summary>
    /// Pass the sequenceId of the request being answered, for example msg.sequenceId from the
    /// EnableTestModeReq a listener received; any other id will not match the master's pending
    /// request.
    /// </summary>
    public void SendEnableTestModeRsp(ushort sequenceId, ExecuteResult executeResult)
    {
      AssertIsRunning();
      IfariBluetooth.SendEnableTestModeRsp(this, sequenceId, executeResult);
    }

    public void SendClearPairingTableRsp(ushort sequenceId, ExecuteResult executeResult)
    {
      AssertIsRunning();
      IfariBluetooth.SendClearPairingTableRsp(this, sequenceId, executeResult);
    }

    public void SendAddToPairingTableRsp(ushort sequenceId, ExecuteResult executeResult)
    {
      AssertIsRunning();
      IfariBluetooth.SendAddToPairingTableRsp(this, sequenceId, executeResult);
    }

    public override void HandleMessage(IStreamReader msg)
    {
      if (LinkId > 0)
      {
        IfariBluetooth.HandleMessage(this, msg, _log);
      }
      else
      {
        _log.Info("Spurious message (IfariBluetooth)");
      }
    }

    /// <summary>
    /// Left empty because this role only sends replies and holds no pending requests to fail.
    /// </summary>
    public override void CancelPendingResponses(Exception reason)
    {
    }
    
    public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
      Guard.ArgumentNotNull(callbacks, "callbacks");

      lock (_callbacksPool)
      {
        _callbacksPool.Add(SafeCast<IIfariBluetoothSlaveCallbacks>(callbacks));
      }
    }

    public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
      Guard.ArgumentNotNull(callbacks, "callbacks");

      lock (_callbacksPool)
      {
        // Removes only the first matching entry, so an instance registered twice must be removed
        // twice.
        _callbacksPool.Remove(SafeCast<IIfariBluetoothSlaveCallbacks>(callbacks));
      }
    }

    public override void TearDown(int timeout)
    {
      lock (_callbacksPool)
      {
        // Once cleared, requests that still arrive are reported handled but reach no listener.
        _callbacksPool.Clear();
      }

      base.TearDown(timeout);
    }

    #region IIfariBluetoothMessageHandler

    bool IIfariBluetoothMessageHandler.TryHandleEnableTestModeReq(EnableTestModeReq msg)
    {
      // Iterating over a snapshot lets a listener register or unregister during dispatch without
      // breaking the loop. The copy is taken under the lock.
      foreach (var cb in _callbacksPool.ToArrayLocked())
      {
        cb.EnableTestModeReq(this, msg);
      }
      
      // True even when the pool is empty, so a request with no listener is still treated as
      // handled and gets no reply from here.
      return true;
    }

    bool IIfariBluetoothMessageHandler.TryHandleClearPairingTableReq(ClearPairingTableReq msg)
    {
      foreach (var cb in _callbacksPool.ToArrayLocked())
      {
        cb.ClearPairingTableReq(this, msg);
      }
      
      return true;
    }

    bool IIfariBluetoothMessageHandler.TryHandleAddToPairingTableReq(AddToPairingTableReq msg)
    {
      foreach (var cb in _callbacksPool.ToArrayLocked())
      {
        cb.AddToPairingTableReq(this, msg);
      }
      
      return true;
    }

    /// <summary>
    /// Replies are the master's to match; false reports this one as not handled.
    /// </summary>
    bool IIfariBluetoothMessageHandler.TryHandleEnableTestModeRsp(EnableTestModeRsp msg)
    {
      // we are a slave: don't do any executive logic
      return false;
    }

    bool IIfariBluetoothMessageHandler.TryHandleClearPairingTableRsp(ClearPairingTableRsp msg)
    {
      // we are a slave: don't do any executive logic
      return false;
    }

    bool IIfariBluetoothMessageHandler.TryHandleAddToPairingTableRsp(AddToPairingTableRsp msg)
    {
      // we are a slave: don't do any executive logic
      return false;
    }

    #endregion

    private static T SafeCast<T>(object value) where T : class
    {
      // Throws an ArgumentException naming both types when the object does not implement T, so a
      // callbacks object of the wrong kind never enters the pool.
      Guard.ArgumentNotNull(value, "value");

      var result = value as T;

      if (null == result)
      {
        throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
      }

      return result;
    }
  }
}
