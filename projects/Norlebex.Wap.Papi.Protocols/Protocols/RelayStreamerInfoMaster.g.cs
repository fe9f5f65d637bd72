using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using System;
using System.Collections.Generic;

namespace Norlebex.Wap.Papi.Protocols
{
public class RelayStreamerInfoMaster : ProtocolCtrlBase
    , IRelayStreamerInfoMaster, IRelayStreamerInfoMessageHandler
{
    private readonly List<IRelayStreamerInfoMasterCallbacks> _callbacksPool = new List<IRelayStreamerInfoMasterCallbacks>();
    private readonly RequestQueue<PendingScalarRequest<RelayStreamerInfo.GetTypeVersionRsp>> _awaitingGetTypeVersionRsp = new RequestQueue<PendingScalarRequest<RelayStreamerInfo.GetTypeVersionRsp>>();
    private readonly RequestQueue<PendingScalarRequest<RelayStreamerInfo.GetUniqueIdRsp>> _awaitingGetUniqueIdRsp = new RequestQueue<PendingScalarRequest<RelayStreamerInfo.GetUniqueIdRsp>>();

    public RelayStreamerInfoMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IRelayStreamerInfoMasterCallbacks callbacks)
        : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.RelayStreamerInfo, PtclDirection.Master)
    {
        _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, nameof(callbacks)));
    }

    public IPendingScalarRequest<RelayStreamerInfo.GetTypeVersionRsp> SendGetTypeVersionReq(int timeout)
    {
        AssertIsRunning();
        var sequenceId = _idGenerator.Next();

        return _awaitingGetTypeVersionRsp.Start(sequenceId, timeout, () =>
        {
            RelayStreamerInfo.SendGetTypeVersionReq(this, sequenceId);
        });
    }

    public IPendingScalarRequest<RelayStreamerInfo.GetUniqueIdRsp> SendGetUniqueIdReq(int timeout)
    {
        AssertIsRunning();
        var sequenceId = _idGenerator.Next();

        return _awaitingGetUniqueIdRsp.Start(sequenceId, timeout, () =>
        {
            RelayStreamerInfo.SendGetUniqueIdReq(this, sequenceId);
        });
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
        _awaitingGetTypeVersionRsp.Cancel(reason);
        _awaitingGetUniqueIdRsp.Cancel(reason);
    }

    public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
        Guard.ArgumentNotNull(callbacks, nameof(callbacks));
        lock (_callbacksPool)
        {
            _callbacksPool.Add(SafeCast<IRelayStreamerInfoMasterCallbacks>(callbacks));
        }
    }

    public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
        Guard.ArgumentNotNull(callbacks, nameof(callbacks));
        lock (_callbacksPool)
        {
            _callbacksPool.Remove(SafeCast<IRelayStreamerInfoMasterCallbacks>(callbacks));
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
        return false;
    }

    bool IRelayStreamerInfoMessageHandler.TryHandleGetUniqueIdReq(RelayStreamerInfo.GetUniqueIdReq msg)
    {
        return false;
    }

    bool IRelayStreamerInfoMessageHandler.TryHandleGetTypeVersionRsp(RelayStreamerInfo.GetTypeVersionRsp msg)
    {
        return _awaitingGetTypeVersionRsp.Set(_log, msg.sequenceId, msg);
    }

    bool IRelayStreamerInfoMessageHandler.TryHandleGetUniqueIdRsp(RelayStreamerInfo.GetUniqueIdRsp msg)
    {
        return _awaitingGetUniqueIdRsp.Set(_log, msg.sequenceId, msg);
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
