using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using System;
using System.Collections.Generic;

namespace Norlebex.Wap.Papi.Protocols
{
public class RelayStreamerInfoSlave : ProtocolCtrlBase
    , IRelayStreamerInfoSlave, IRelayStreamerInfoMessageHandler
{
    private readonly List<IRelayStreamerInfoSlaveCallbacks> _callbacksPool = new List<IRelayStreamerInfoSlaveCallbacks>();

    public RelayStreamerInfoSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IRelayStreamerInfoSlaveCallbacks callbacks)
        : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.RelayStreamerInfo, PtclDirection.Slave)
    {
        _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, nameof(callbacks)));
    }

    public void SendGetTypeVersionRsp(ushort sequenceId, RelayStreamerInfo.Result status, byte[] ownType, byte[] ownVersion)
    {
        AssertIsRunning();
        RelayStreamerInfo.SendGetTypeVersionRsp(this, sequenceId, status, ownType, ownVersion);
    }

    public void SendGetUniqueIdRsp(ushort sequenceId, RelayStreamerInfo.Result status, byte[] uniqueID)
    {
        AssertIsRunning();
        RelayStreamerInfo.SendGetUniqueIdRsp(this, sequenceId, status, uniqueID);
    }

    public override void HandleMessage(IStreamReader msg)
    {
        if (this.LinkId > 0)
        {
            RelayStreamerInfo.HandleMessage(this, msg, _log);
        }
        else
        {
            _log.Info("Spurious message (RelayStreamerInfo)", null);
        }
    }

    public override void CancelPendingResponses(Exception reason)
    {
    }

    public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
        Guard.ArgumentNotNull(callbacks, nameof(callbacks));
        lock (_callbacksPool)
        {
            _callbacksPool.Add(SafeCast<IRelayStreamerInfoSlaveCallbacks>(callbacks));
        }
    }

    public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
        Guard.ArgumentNotNull(callbacks, nameof(callbacks));
        lock (_callbacksPool)
        {
            _callbacksPool.Remove(SafeCast<IRelayStreamerInfoSlaveCallbacks>(callbacks));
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

    bool IRelayStreamerInfoMessageHandler.TryHandleGetTypeVersionReq(RelayStreamerInfo.GetTypeVersionReq msg)
    {
        var callbacks = _callbacksPool.ToArrayLocked();
        foreach (var item in callbacks)
        {
            item.GetTypeVersionReq(this, msg);
        }
        return true;
    }

    bool IRelayStreamerInfoMessageHandler.TryHandleGetUniqueIdReq(RelayStreamerInfo.GetUniqueIdReq msg)
    {
        var callbacks = _callbacksPool.ToArrayLocked();
        foreach (var item in callbacks)
        {
            item.GetUniqueIdReq(this, msg);
        }
        return true;
    }

    bool IRelayStreamerInfoMessageHandler.TryHandleGetTypeVersionRsp(RelayStreamerInfo.GetTypeVersionRsp msg)
    {
        return false;
    }

    bool IRelayStreamerInfoMessageHandler.TryHandleGetUniqueIdRsp(RelayStreamerInfo.GetUniqueIdRsp msg)
    {
        return false;
    }

    private static T SafeCast<T>(object value) where T: class
    {
        Guard.ArgumentNotNull(value, nameof(value));
        var result = value as T;
        if (result == null)
        {
            throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
        }
        return result;
    }
}
}
