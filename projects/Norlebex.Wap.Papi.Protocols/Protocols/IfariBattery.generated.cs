/*
 * Implements both ends of a request/response exchange for the IfariBattery protocol on top of
 * ProtocolCtrlBase. The master sends three request kinds, each under a fresh sequence ID from
 * _idGenerator, and parks a pending request in a per-kind RequestQueue. Incoming messages go
 * through IfariBattery.HandleMessage, which calls back into the explicit
 * IIfariBatteryMessageHandler methods, and a response completes the pending entry whose sequence
 * ID matches. The slave takes the other role: decoded requests are passed to every registered
 * callback, which answer through the Send*Rsp methods using the request's sequence ID. Each side
 * refuses the message kinds that belong to the other side by returning false.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;
namespace Norlebex.Wap.Papi.Protocols {
    public class IfariBatteryMaster : ProtocolCtrlBase, IIfariBatteryMaster, IIfariBatteryMessageHandler
    {
        /// <summary>
        /// Starts with the constructor's callbacks object and afterwards changes only under its own
        /// lock, in RegisterCallbacks, UnregisterCallbacks and TearDown.
        /// </summary>
        private readonly List<IIfariBatteryMasterCallbacks> _callbacksPool = new List<IIfariBatteryMasterCallbacks>();
        /// <summary>
        /// One queue per response kind; pending entries are looked up by the sequenceId carried in
        /// the response, not by arrival order.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<IfariBattery.EnableChargerTestModeRsp>> _awaitingEnableChargerTestModeRsp = new RequestQueue<PendingScalarRequest<IfariBattery.EnableChargerTestModeRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariBattery.GetGasGaugeMonitoringStateRsp>> _awaitingGetGasGaugeMonitoringStateRsp = new RequestQueue<PendingScalarRequest<IfariBattery.GetGasGaugeMonitoringStateRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariBattery.CheckChargerStatusRsp>> _awaitingCheckChargerStatusRsp = new RequestQueue<PendingScalarRequest<IfariBattery.CheckChargerStatusRsp>>();
        /// <summary>
        /// The callbacks argument passes through Guard.ArgumentNotNull, and the value it returns is
        /// what gets stored, so the pool starts with one entry.
        /// </summary>
        public IfariBatteryMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IIfariBatteryMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariBattery, PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }
        /// <summary>
        /// AssertIsRunning runs before any ID is drawn or anything is queued. The send lambda
        /// captures sequenceId, so the ID written on the wire is the same one the pending request
        /// is registered under.
        /// </summary>
        public IPendingScalarRequest<IfariBattery.EnableChargerTestModeRsp> SendEnableChargerTestModeReq(int timeout, bool enable, bool charging) {
            AssertIsRunning();
            ushort sequenceId = _idGenerator.Next();
            return _awaitingEnableChargerTestModeRsp.Start(sequenceId, timeout, () => IfariBattery.SendEnableChargerTestModeReq(this, sequenceId, enable, charging));
        }
        /// <summary>
        /// Same pattern as SendEnableChargerTestModeReq, but the send lambda passes nothing beyond
        /// the sequence ID.
        /// </summary>
        public IPendingScalarRequest<IfariBattery.GetGasGaugeMonitoringStateRsp> SendGetGasGaugeMonitoringStateReq(int timeout) {
            AssertIsRunning();
            ushort sequenceId = _idGenerator.Next();
            return _awaitingGetGasGaugeMonitoringStateRsp.Start(sequenceId, timeout, () => IfariBattery.SendGetGasGaugeMonitoringStateReq(this, sequenceId));
        }
        public IPendingScalarRequest<IfariBattery.CheckChargerStatusRsp> SendCheckChargerStatusReq(int timeout) {
            AssertIsRunning();
            ushort sequenceId = _idGenerator.Next();
            return _awaitingCheckChargerStatusRsp.Start(sequenceId, timeout, () => IfariBattery.SendCheckChargerStatusReq(this, sequenceId));
        }
        public override void HandleMessage(IStreamReader msg) {
            // Messages are decoded only when LinkId is positive; otherwise they are logged at info
            // level and dropped without reading the stream.
            if (LinkId > 0) {
                IfariBattery.HandleMessage(this, msg, _log);
            } else {
                _log.Info("Spurious message (IfariBattery)", null);
            }
        }
        /// <summary>
        /// Pending requests of all three kinds are cancelled with the same reason; the callback
        /// pool is left unchanged.
        /// </summary>
        public override void CancelPendingResponses(Exception reason) {
            _awaitingEnableChargerTestModeRsp.Cancel(reason);
            _awaitingGetGasGaugeMonitoringStateRsp.Cancel(reason);
            _awaitingCheckChargerStatusRsp.Cancel(reason);
        }
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks) {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) {
                // SafeCast turns a callbacks object of the wrong interface into an
                // ArgumentException instead of storing it.
                _callbacksPool.Add(SafeCast<IIfariBatteryMasterCallbacks>(callbacks));
            }
        }
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks) {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) {
                // List.Remove deletes only the first matching entry and does nothing if the object
                // is absent, so an object registered twice needs two calls.
                _callbacksPool.Remove(SafeCast<IIfariBatteryMasterCallbacks>(callbacks));
            }
        }
        /// <summary>
        /// The pool is emptied under its lock before base.TearDown runs.
        /// </summary>
        public override void TearDown(int timeout) {
            lock (_callbacksPool) {
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }
        /// <summary>
        /// The master does not accept requests; returning false reports the message as not handled
        /// to IfariBattery.HandleMessage.
        /// </summary>
        bool IIfariBatteryMessageHandler.TryHandleEnableChargerTestModeReq(IfariBattery.EnableChargerTestModeReq msg) {
            return false;
        }
        bool IIfariBatteryMessageHandler.TryHandleGetGasGaugeMonitoringStateReq(IfariBattery.GetGasGaugeMonitoringStateReq msg) {
            return false;
        }
        bool IIfariBatteryMessageHandler.TryHandleCheckChargerStatusReq(IfariBattery.CheckChargerStatusReq msg) {
            return false;
        }
        bool IIfariBatteryMessageHandler.TryHandleEnableChargerTestModeRsp(IfariBattery.EnableChargerTestModeRsp msg) {
            // Set looks up the pending request by the response's sequenceId, and its result is
            // returned as whether the message was handled.
            return _awaitingEnableChargerTestModeRsp.Set(_log, msg.sequenceId, msg);
        }
        bool IIfariBatteryMessageHandler.TryHandleGetGasGaugeMonitoringStateRsp(IfariBattery.GetGasGaugeMonitoringStateRsp msg) {
            return _awaitingGetGasGaugeMonitoringStateRsp.Set(_log, msg.sequenceId, msg);
        }
        bool IIfariBatteryMessageHandler.TryHandleCheckChargerStatusRsp(IfariBattery.CheckChargerStatusRsp msg) {
            return _awaitingCheckChargerStatusRsp.Set(_log, msg.sequenceId, msg);
        }
        /// <summary>
        /// Null is checked first and 'as' is used after that, so a non-null value of the wrong type
        /// becomes an ArgumentException naming both the expected and the received type.
        /// </summary>
        private static T SafeCast<T>(Object value) where T : class {
            Guard.ArgumentNotNull(value, "value");
            var casted = value as T;
            if (casted == null) {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }
            return casted;
        }
    }
    public class IfariBatterySlave : ProtocolCtrlBase, IIfariBatterySlave, IIfariBatteryMessageHandler
    {
        private readonly List<IIfariBatterySlaveCallbacks> _callbacksPool = new List<IIfariBatterySlaveCallbacks>();
        /// <summary>
        /// Same constructor shape as the master but built with PtclDirection.Slave. It has no
        /// request queues because it only answers.
        /// </summary>
        public IfariBatterySlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IIfariBatterySlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariBattery, PtclDirection.Slave)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }
        /// <summary>
        /// sequenceId must be the one from the request being answered, because the master matches
        /// responses by that field.
        /// </summary>
        public void SendEnableChargerTestModeRsp(ushort sequenceId, IfariBattery.ExecuteResult executeResult) {
            AssertIsRunning();
            IfariBattery.SendEnableChargerTestModeRsp(this, sequenceId, executeResult);
        }
        /// <summary>
        /// current_mA is the only signed quantity here, so it can carry negative values.
        /// </summary>
        public void SendGetGasGaugeMonitoringStateRsp(ushort sequenceId, IfariBattery.ExecuteResult executeResult, ushort voltage_mV, short current_mA, ushort charge_mAh, byte charge_percent, ushort temperature_dC) {
            AssertIsRunning();
            IfariBattery.SendGetGasGaugeMonitoringStateRsp(this, sequenceId, executeResult, voltage_mV, current_mA, charge_mAh, charge_percent, temperature_dC);
        }
        public void SendCheckChargerStatusRsp(ushort sequenceId, IfariBattery.ExecuteResult executeResult, bool chargerOk) {
            AssertIsRunning();
            IfariBattery.SendCheckChargerStatusRsp(this, sequenceId, executeResult, chargerOk);
        }
        public override void HandleMessage(IStreamReader msg) {
            if (LinkId > 0) {
                IfariBattery.HandleMessage(this, msg, _log);
            } else {
                _log.Info("Spurious message (IfariBattery)", null);
            }
        }
        /// <summary>
        /// Empty because the slave never registers pending requests.
        /// </summary>
        public override void CancelPendingResponses(Exception reason) {
        }
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks) {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) {
                _callbacksPool.Add(SafeCast<IIfariBatterySlaveCallbacks>(callbacks));
            }
        }
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks) {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) {
                _callbacksPool.Remove(SafeCast<IIfariBatterySlaveCallbacks>(callbacks));
            }
        }
        public override void TearDown(int timeout) {
            lock (_callbacksPool) {
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }
        bool IIfariBatteryMessageHandler.TryHandleEnableChargerTestModeReq(IfariBattery.EnableChargerTestModeReq msg) {
            // The pool is copied before the loop so callbacks can register or unregister during
            // dispatch. The copy is taken under the lock that guards its changes.
            foreach (var callback in _callbacksPool.ToArrayLocked()) {
                // Every callback in the snapshot receives the same msg instance, and true is
                // returned even when the pool is empty.
                callback.EnableChargerTestModeReq(this, msg);
            }
            return true;
        }
        bool IIfariBatteryMessageHandler.TryHandleGetGasGaugeMonitoringStateReq(IfariBattery.GetGasGaugeMonitoringStateReq msg) {
            foreach (var callback in _callbacksPool.ToArrayLocked()) {
                callback.GetGasGaugeMonitoringStateReq(this, msg);
            }
            return true;
        }
        bool IIfariBatteryMessageHandler.TryHandleCheckChargerStatusReq(IfariBattery.CheckChargerStatusReq msg) {
            foreach (var callback in _callbacksPool.ToArrayLocked()) {
                callback.CheckChargerStatusReq(this, msg);
            }
            return true;
        }
        /// <summary>
        /// The slave does not accept responses, so these report the message as not handled.
        /// </summary>
        bool IIfariBatteryMessageHandler.TryHandleEnableChargerTestModeRsp(IfariBattery.EnableChargerTestModeRsp msg) {
            return false;
        }
        bool IIfariBatteryMessageHandler.TryHandleGetGasGaugeMonitoringStateRsp(IfariBattery.GetGasGaugeMonitoringStateRsp msg) {
            return false;
        }
        bool IIfariBatteryMessageHandler.TryHandleCheckChargerStatusRsp(IfariBattery.CheckChargerStatusRsp msg) {
            return false;
        }
        private static T SafeCast<T>(Object value) where T : class {
            Guard.ArgumentNotNull(value, "value");
            var casted = value as T;
            if (casted == null) {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }
            return casted;
        }
    }
}
