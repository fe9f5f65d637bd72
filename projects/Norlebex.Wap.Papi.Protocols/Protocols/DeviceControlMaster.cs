/*
 * Implements the master side of DeviceControl: it sends the three requests, matches their
 * responses by sequence id, and passes battery-level indications to registered callbacks. Each
 * Send method draws a sequence id, starts a pending entry in that request type's queue, and lets
 * the queue run the actual send. When a response arrives, DeviceControl.HandleMessage calls the
 * matching TryHandle method, which hands the message to the queue under its sequence id. Inbound
 * requests are declined, so they get logged as spurious. The callback list is changed under its
 * own lock and is cleared on teardown before the base teardown runs.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class DeviceControlMaster : ProtocolCtrlBase, IDeviceControlMaster, IDeviceControlMessageHandler
    {
        /// <summary>
        /// Callbacks notified of BatteryLevelChangedInd; the constructor's callback is the first
        /// entry.
        /// </summary>
        readonly List<IDeviceControlMasterCallbacks> _callbacksPool = new List<IDeviceControlMasterCallbacks>();
        /// <summary>
        /// One queue per request type, keyed by sequence id; a response is looked up only in the
        /// queue for its own type.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<DeviceControl.GetBatteryLevelRsp>> _awaitingGetBatteryLevelRsp = new RequestQueue<PendingScalarRequest<DeviceControl.GetBatteryLevelRsp>>();
        private readonly RequestQueue<PendingScalarRequest<DeviceControl.SetAccModeRsp>> _awaitingSetAccModeRsp = new RequestQueue<PendingScalarRequest<DeviceControl.SetAccModeRsp>>();
        private readonly RequestQueue<PendingScalarRequest<DeviceControl.RebootRsp>> _awaitingRebootRsp = new RequestQueue<PendingScalarRequest<DeviceControl.RebootRsp>>();

        public DeviceControlMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IDeviceControlMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.DeviceControl, PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// The sequence id is drawn before Start and captured by the send lambda, so the value sent
        /// in the request is the same value under which the queue holds the pending entry.
        /// </summary>
        public IPendingScalarRequest<DeviceControl.GetBatteryLevelRsp> SendGetBatteryLevelReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingGetBatteryLevelRsp.Start<DeviceControl.GetBatteryLevelRsp>(sequenceId, timeout,
                () => { DeviceControl.SendGetBatteryLevelReq(this, sequenceId); });
        }

        public IPendingScalarRequest<DeviceControl.SetAccModeRsp> SendSetAccModeReq(int timeout, DeviceControl.Mode mode)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingSetAccModeRsp.Start<DeviceControl.SetAccModeRsp>(sequenceId, timeout,
                () => { DeviceControl.SendSetAccModeReq(this, sequenceId, mode); });
        }

        public IPendingScalarRequest<DeviceControl.RebootRsp> SendRebootReq(int timeout, DeviceControl.Image imageId, DeviceControl.Mode modeId)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingRebootRsp.Start<DeviceControl.RebootRsp>(sequenceId, timeout,
                () => { DeviceControl.SendRebootReq(this, sequenceId, imageId, modeId); });
        }

        /// <summary>
        /// While LinkId is zero or negative, messages are logged at info level and dropped without
        /// being read.
        /// </summary>
        public override void HandleMessage(LinkLayer.IStreamReader msg)
        {
            if (LinkId <= 0)
            {
                _log.Info("Spurious message (DeviceControl)");
                return;
            }
            DeviceControl.HandleMessage(this, msg, _log);
        }

        /// <summary>
        /// Passes reason to the Cancel call on all three queues.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingGetBatteryLevelRsp.Cancel(reason);
            _awaitingSetAccModeRsp.Cancel(reason);
            _awaitingRebootRsp.Cancel(reason);
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<IDeviceControlMasterCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<IDeviceControlMasterCallbacks>(callbacks));
            }
        }

        public override void TearDown(Int32 timeout)
        {
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }

        /// <summary>
        /// Requests are meant for the slave; returning false makes DeviceControl.HandleMessage log
        /// them as spurious.
        /// </summary>
        bool IDeviceControlMessageHandler.TryHandleGetBatteryLevelReq(DeviceControl.GetBatteryLevelReq msg)
        {
            return false;
        }

        bool IDeviceControlMessageHandler.TryHandleSetAccModeReq(DeviceControl.SetAccModeReq msg)
        {
            return false;
        }

        bool IDeviceControlMessageHandler.TryHandleRebootReq(DeviceControl.RebootReq msg)
        {
            return false;
        }

        /// <summary>
        /// Set's result is returned unchanged; when it is false, HandleMessage logs the response as
        /// spurious.
        /// </summary>
        bool IDeviceControlMessageHandler.TryHandleGetBatteryLevelRsp(DeviceControl.GetBatteryLevelRsp msg)
        {
            return _awaitingGetBatteryLevelRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IDeviceControlMessageHandler.TryHandleSetAccModeRsp(DeviceControl.SetAccModeRsp msg)
        {
            return _awaitingSetAccModeRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IDeviceControlMessageHandler.TryHandleRebootRsp(DeviceControl.RebootRsp msg)
        {
            return _awaitingRebootRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// Iterates over the array that ToArrayLocked returns rather than over the list itself, and
        /// reports the indication as handled even when no callback is registered.
        /// </summary>
        bool IDeviceControlMessageHandler.TryHandleBatteryLevelChangedInd(DeviceControl.BatteryLevelChangedInd msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.BatteryLevelChangedInd(this, msg);
            }
            return true;
        }

        /// <summary>
        /// Guard throws on null; an object not of type T raises an ArgumentException that names
        /// both the expected and the received type.
        /// </summary>
        private static T SafeCast<T>(Object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var res = value as T;
            if (ReferenceEquals(res, null))
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }
            return res;
        }
    }
}
