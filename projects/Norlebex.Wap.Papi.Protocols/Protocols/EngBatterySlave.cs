/*
 * Serves the slave side of the EngBattery protocol. Incoming messages go to
 * EngBattery.HandleMessage, which calls back into this class through IEngBatteryMessageHandler,
 * and each request is forwarded to every registered callback. Callbacks answer by calling the Send
 * methods, which first assert that the controller is running. Registration, teardown and dispatch
 * all share the callback list, which is guarded by a lock on the list itself.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
  public class EngBatterySlave : ProtocolCtrlBase, IEngBatterySlave, IEngBatteryMessageHandler
  {
    /// <summary>
    /// Holds the constructor's callbacks plus any registered later; duplicates are allowed, and
    /// Remove drops only the first matching entry.
    /// </summary>
    private readonly List<IEngBatterySlaveCallbacks> _callbacksPool = new List<IEngBatterySlaveCallbacks>();

    public EngBatterySlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IEngBatterySlaveCallbacks callbacks)
      : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngBattery, PtclDirection.Slave)
    {
      _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
    }

    public void SendGetInfoRsp(ushort sequenceId, EngBattery.ExecuteResult executeResult, EngBattery.Info info)
    {
      AssertIsRunning();
      EngBattery.SendGetInfoRsp(this, sequenceId, executeResult, info);
    }

    public void SendGetCountersRsp(ushort sequenceId, EngBattery.ExecuteResult executeResult, EngBattery.EventCounters evenCounters, EngBattery.TransitionCounters transitionCounters, EngBattery.MeasurementCounters measurementCounters, EngBattery.BatteryRanges batteryRanges)
    {
      AssertIsRunning();
      EngBattery.SendGetCountersRsp(this, sequenceId, executeResult, evenCounters, transitionCounters, measurementCounters, batteryRanges);
    }
        
    public override void HandleMessage(IStreamReader msg)
    {
      // A LinkId of zero or less is treated as having no link, so the message is logged and
      // dropped.
      if (LinkId > 0)
      {
        EngBattery.HandleMessage(this, msg, _log);
      }
      else
      {
        _log.Info("Spurious message (EngBattery)", null);
      }
    }

    /// <summary>
    /// No pending state is kept by this class, so there is nothing to cancel.
    /// </summary>
    public override void CancelPendingResponses(Exception reason)
    {
    }

    public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
      Guard.ArgumentNotNull(callbacks, "callbacks");
      lock (_callbacksPool)
      {
        _callbacksPool.Add(SafeCast<IEngBatterySlaveCallbacks>(callbacks));
      }
    }

    public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
      Guard.ArgumentNotNull(callbacks, "callbacks");
      lock (_callbacksPool)
      {
        _callbacksPool.Remove(SafeCast<IEngBatterySlaveCallbacks>(callbacks));
      }
    }

    public override void TearDown(int timeout)
    {
      lock (_callbacksPool)
      {
        // Cleared before the base teardown, so messages dispatched during it reach no callbacks.
        _callbacksPool.Clear();
      }
      base.TearDown(timeout);
    }

    bool IEngBatteryMessageHandler.TryHandleGetInfoReq(EngBattery.GetInfoReq msg)
    {
      // Iterates the array from ToArrayLocked rather than the list, so registration during
      // dispatch does not change the loop.
      foreach (var callbacks in _callbacksPool.ToArrayLocked())
      {
        callbacks.GetInfoReq(this, msg);
      }
      // Returning true marks the request as handled even when no callbacks are registered.
      return true;
    }

    bool IEngBatteryMessageHandler.TryHandleGetCountersReq(EngBattery.GetCountersReq msg)
    {
      foreach (var callbacks in _callbacksPool.ToArrayLocked())
      {
        callbacks.GetCountersReq(this, msg);
      }
      return true;
    }

    bool IEngBatteryMessageHandler.TryHandleGetInfoRsp(EngBattery.GetInfoRsp msg)
    {
      // Responses are not handled on the slave side; false reports them as unhandled.
      return false;
    }

    bool IEngBatteryMessageHandler.TryHandleGetCountersRsp(EngBattery.GetCountersRsp msg)
    {
      return false;
    }

    private static T SafeCast<T>(object value) where T : class
    {
      Guard.ArgumentNotNull(value, "value");
      // A non-null object of the wrong type raises an ArgumentException instead of adding a null
      // entry to the pool.
      var result = value as T;
      if (result == null)
        throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
      return result;
    }
  }
}
