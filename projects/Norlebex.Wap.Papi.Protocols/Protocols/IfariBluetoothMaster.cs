/*
 * Runs the master side of IfariBluetooth: it sends three request kinds and pairs each reply with
 * the caller waiting on it. Each Send method takes a new sequence id from _idGenerator and passes
 * it, with the send action, to that request's RequestQueue, which returns the pending request.
 * Incoming frames go through HandleMessage to IfariBluetooth.HandleMessage, which calls the
 * explicit TryHandle methods below. Reply handlers resolve the queue entry named by the reply's
 * sequenceId, and requests from the peer are refused.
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
  /// Protocol controller for 'IfariBluetooth' in 'Master' role.
  /// </summary>
  public class IfariBluetoothMaster
  : ProtocolCtrlBase
  , IIfariBluetoothMaster
  , IIfariBluetoothMessageHandler
  {
    /// <summary>
    /// The constructor adds the first listener without a lock because the object is not yet shared;
    /// later changes lock the list. Duplicates are not checked, so one instance can appear twice.
    /// </summary>
    private readonly List<IIfariBluetoothMasterCallbacks> _callbacksPool = new List<IIfariBluetoothMasterCallbacks>();

    public IfariBluetoothMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IIfariBluetoothMasterCallbacks callbacks)
    : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariBluetooth, PtclDirection.Master)
    {
      _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
    }

    /// <summary>
    /// Outstanding EnableTestMode requests keyed by sequence id; TryHandleEnableTestModeRsp
    /// resolves them and CancelPendingResponses fails them. The other two queues follow the same
    /// pattern for their own reply type.
    /// </summary>
    private readonly RequestQueue<PendingScalarRequest<EnableTestModeRsp>> _awaitingEnableTestModeRsp = new RequestQueue<PendingScalarRequest<EnableTestModeRsp>>();

    public IPendingScalarRequest<EnableTestModeRsp> SendEnableTestModeReq(int timeout, bool enabled, bool reset)
    {
      AssertIsRunning();
      var sequenceId = _idGenerator.Next();
      // The slave must echo this sequenceId in its reply, because TryHandleEnableTestModeRsp finds
      // the pending entry only by that id.
      return _awaitingEnableTestModeRsp.Start(sequenceId, timeout, () => IfariBluetooth.SendEnableTestModeReq(this, sequenceId, enabled, reset));
    }

    private readonly RequestQueue<PendingScalarRequest<ClearPairingTableRsp>> _awaitingClearPairingTableRsp = new RequestQueue<PendingScalarRequest<ClearPairingTableRsp>>();

    public IPendingScalarRequest<ClearPairingTableRsp> SendClearPairingTableReq(int timeout)
    {
      AssertIsRunning();
      var sequenceId = _idGenerator.Next();
      return _awaitingClearPairingTableRsp.Start(sequenceId, timeout, () => IfariBluetooth.SendClearPairingTableReq(this, sequenceId));
    }

    private readonly RequestQueue<PendingScalarRequest<AddToPairingTableRsp>> _awaitingAddToPairingTableRsp = new RequestQueue<PendingScalarRequest<AddToPairingTableRsp>>();

    public IPendingScalarRequest<AddToPairingTableRsp> SendAddToPairingTableReq(int timeout, byte[] entry)
    {
      AssertIsRunning();
      var sequenceId = _idGenerator.Next();
      return _awaitingAddToPairingTableRsp.Start(sequenceId, timeout, () => IfariBluetooth.SendAddToPairingTableReq(this, sequenceId, entry));
    }

    public override void HandleMessage(IStreamReader msg)
    {
      // Messages are parsed only while LinkId is positive; otherwise they are logged as spurious
      // and dropped unread.
      if (LinkId > 0)
      {
        IfariBluetooth.HandleMessage(this, msg, _log);
      }
      else
      {
        _log.Info("Spurious message (IfariBluetooth)");
      }
    }

    public override void CancelPendingResponses(Exception reason)
    {
      // All three queues get the same reason, so a waiter on any request type sees it.
      _awaitingEnableTestModeRsp.Cancel(reason);
      _awaitingClearPairingTableRsp.Cancel(reason);
      _awaitingAddToPairingTableRsp.Cancel(reason);
    }
    
    public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
      Guard.ArgumentNotNull(callbacks, "callbacks");

      lock (_callbacksPool)
      {
        _callbacksPool.Add(SafeCast<IIfariBluetoothMasterCallbacks>(callbacks));
      }
    }

    public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
      Guard.ArgumentNotNull(callbacks, "callbacks");

      lock (_callbacksPool)
      {
        // List.Remove drops only the first match, so an instance registered twice needs two calls;
        // an instance of the right type that was never added is ignored.
        _callbacksPool.Remove(SafeCast<IIfariBluetoothMasterCallbacks>(callbacks));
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

    #region IIfariBluetoothMessageHandler

    /// <summary>
    /// Requests are the slave's to answer, so false reports this one as not handled.
    /// </summary>
    bool IIfariBluetoothMessageHandler.TryHandleEnableTestModeReq(EnableTestModeReq msg)
    {
      // we are a master: don't do any executive logic
      return false;
    }

    bool IIfariBluetoothMessageHandler.TryHandleClearPairingTableReq(ClearPairingTableReq msg)
    {
      // we are a master: don't do any executive logic
      return false;
    }

    bool IIfariBluetoothMessageHandler.TryHandleAddToPairingTableReq(AddToPairingTableReq msg)
    {
      // we are a master: don't do any executive logic
      return false;
    }

    bool IIfariBluetoothMessageHandler.TryHandleEnableTestModeRsp(EnableTestModeRsp msg)
    {
      // The queue's result for this sequenceId goes back to the dispatcher as whether the reply
      // was handled.
      return _awaitingEnableTestModeRsp.Set(_log, msg.sequenceId, msg);
    }

    bool IIfariBluetoothMessageHandler.TryHandleClearPairingTableRsp(ClearPairingTableRsp msg)
    {
      return _awaitingClearPairingTableRsp.Set(_log, msg.sequenceId, msg);
    }

    bool IIfariBluetoothMessageHandler.TryHandleAddToPairingTableRsp(AddToPairingTableRsp msg)
    {
      return _awaitingAddToPairingTableRsp.Set(_log, msg.sequenceId, msg);
    }

    #endregion

    private static T SafeCast<T>(object value) where T : class
    {
      // An object that does not implement T, such as one implementing only
      // IIfariBluetoothSlaveCallbacks, causes an ArgumentException naming both types instead of
      // storing null.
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
