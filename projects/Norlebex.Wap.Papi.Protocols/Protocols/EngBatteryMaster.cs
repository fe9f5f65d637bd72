/*
 * Implements the master side of the EngBattery protocol. SendGetInfoReq and SendGetCountersReq
 * each take a new sequenceId, start a pending request in the matching RequestQueue and send the
 * request through EngBattery. Incoming messages pass through HandleMessage to
 * EngBattery.HandleMessage, which calls back into the handler methods here, where responses are
 * matched to pending requests by sequenceId. CancelPendingResponses cancels the outstanding
 * requests in both queues, and the callback list is changed under a lock on itself.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class EngBatteryMaster
        : ProtocolCtrlBase
        , IEngBatteryMaster
        , IEngBatteryMessageHandler
    {
        private readonly List<IEngBatteryMasterCallbacks> _callbacksPool = new List<IEngBatteryMasterCallbacks>();
        /// <summary>
        /// One queue per response type, so a GetInfoRsp is looked up only among requests started by
        /// SendGetInfoReq, even if a counters request holds the same sequenceId value.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<EngBattery.GetInfoRsp>> _awaitingGetInfoRsp = new RequestQueue<PendingScalarRequest<EngBattery.GetInfoRsp>>();
        private readonly RequestQueue<PendingScalarRequest<EngBattery.GetCountersRsp>> _awaitingGetCountersRsp = new RequestQueue<PendingScalarRequest<EngBattery.GetCountersRsp>>();

        public EngBatteryMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory,
          IEngBatteryMasterCallbacks callbacks
        )
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngBattery, PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        public IPendingScalarRequest<EngBattery.GetInfoRsp> SendGetInfoReq(int timeout)
        {
            AssertIsRunning();
            // The same id keys the pending entry and goes into the sent request, which is how
            // TryHandleGetInfoRsp later finds the entry.
            ushort sequenceId = _idGenerator.Next();
            return _awaitingGetInfoRsp.Start(sequenceId, timeout, () => EngBattery.SendGetInfoReq(this, sequenceId));
        }

        public IPendingScalarRequest<EngBattery.GetCountersRsp> SendGetCountersReq(int timeout)
        {
            AssertIsRunning();
            ushort sequenceId = _idGenerator.Next();
            return _awaitingGetCountersRsp.Start(sequenceId, timeout, () => EngBattery.SendGetCountersReq(this, sequenceId));
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // While LinkId is 0 or less, messages are only logged and never parsed.
            if (LinkId > 0)
                EngBattery.HandleMessage(this, msg, _log);
            else
                _log.Info("Spurious message (EngBattery)");
        }

        /// <summary>
        /// Both queues receive the same reason. Requests arriving from the slave are not tracked,
        /// so nothing else needs cancelling.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingGetInfoRsp.Cancel(reason);
            _awaitingGetCountersRsp.Cancel(reason);
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<IEngBatteryMasterCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // Removing an object that was never registered leaves the list unchanged, but an
                // object of the wrong type still throws from SafeCast.
                _callbacksPool.Remove(SafeCast<IEngBatteryMasterCallbacks>(callbacks));
            }

        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // Cleared before the base teardown runs.
                _callbacksPool.Clear();
            }

            base.TearDown(timeout);
        }

        /// <summary>
        /// A master does not serve requests, so returning false makes EngBattery.HandleMessage log
        /// the request as spurious.
        /// </summary>
        bool IEngBatteryMessageHandler.TryHandleGetInfoReq(EngBattery.GetInfoReq msg)
        {
            return false;
        }

        bool IEngBatteryMessageHandler.TryHandleGetCountersReq(EngBattery.GetCountersReq msg)
        {
            return false;
        }

        bool IEngBatteryMessageHandler.TryHandleGetInfoRsp(EngBattery.GetInfoRsp msg)
        {
            // Whatever Set returns becomes the handled flag in EngBattery.HandleMessage, where
            // false produces the spurious-message warning.
            return _awaitingGetInfoRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngBatteryMessageHandler.TryHandleGetCountersRsp(EngBattery.GetCountersRsp msg)
        {
            return _awaitingGetCountersRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// A null value throws through Guard. An object that does not implement T throws
        /// ArgumentException naming both the expected and the received type.
        /// </summary>
        private static T SafeCast<T>(object value)
            where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            T r = value as T;
            if (r == null)
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            return r;
        }
    }
}
