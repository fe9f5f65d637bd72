/*
 * Implements the slave side of DeviceControl: decoded requests go to every registered callback,
 * and the callbacks answer through the Send methods, which echo the request's sequence id. The
 * battery-level indication is the only message this side starts, and it gets a newly drawn
 * sequence id. Responses and indications arriving here are declined, so
 * DeviceControl.HandleMessage logs them as spurious. The callback list is changed under its own
 * lock and is cleared on teardown.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class DeviceControlSlave : ProtocolCtrlBase, IDeviceControlSlave, IDeviceControlMessageHandler
    {
        readonly List<IDeviceControlSlaveCallbacks> _callbacksPool = new List<IDeviceControlSlaveCallbacks>();

        public DeviceControlSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IDeviceControlSlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.DeviceControl, PtclDirection.Slave)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Pass the sequenceId from the request, because the master completes its pending request
        /// by matching this value.
        /// </summary>
        public void SendGetBatteryLevelRsp(UInt16 sequenceId, DeviceControl.GetBatteryLevelStatus status, Byte level)
        {
            AssertIsRunning();
            DeviceControl.SendGetBatteryLevelRsp(this, sequenceId, status, level);
        }

        public void SendSetAccModeRsp(UInt16 sequenceId, DeviceControl.SetAccModeStatus status)
        {
            AssertIsRunning();
            DeviceControl.SendSetAccModeRsp(this, sequenceId, status);
        }

        public void SendRebootRsp(UInt16 sequenceId, DeviceControl.RebootStatus status)
        {
            AssertIsRunning();
            DeviceControl.SendRebootRsp(this, sequenceId, status);
        }

        /// <summary>
        /// The indication answers no request, so it uses a new id from the generator instead of
        /// echoing one.
        /// </summary>
        public void SendBatteryLevelChangedInd(Byte level)
        {
            AssertIsRunning();
            DeviceControl.SendBatteryLevelChangedInd(this, _idGenerator.Next(), level);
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
        /// This side tracks no outstanding requests, so there is nothing to cancel.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        }      

        /// <summary>
        /// The callback must implement IDeviceControlSlaveCallbacks; otherwise SafeCast throws
        /// ArgumentException and the list is left unchanged.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<IDeviceControlSlaveCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<IDeviceControlSlaveCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// Callbacks are cleared first, so requests decoded afterwards find no callbacks, and then
        /// the base teardown runs.
        /// </summary>
        public override void TearDown(Int32 timeout)
        {
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }

        /// <summary>
        /// Every callback gets the request and is left to send the answer; the method returns true
        /// even with no callbacks, so a request is not logged as spurious here.
        /// </summary>
        bool IDeviceControlMessageHandler.TryHandleGetBatteryLevelReq(DeviceControl.GetBatteryLevelReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.GetBatteryLevelReq(this, msg);
            }
            return true;
        }

        bool IDeviceControlMessageHandler.TryHandleSetAccModeReq(DeviceControl.SetAccModeReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.SetAccModeReq(this, msg);
            }
            return true;
        }

        bool IDeviceControlMessageHandler.TryHandleRebootReq(DeviceControl.RebootReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.RebootReq(this, msg);
            }
            return true;
        }

        /// <summary>
        /// Responses are meant for the master; returning false makes HandleMessage log them as
        /// spurious.
        /// </summary>
        bool IDeviceControlMessageHandler.TryHandleGetBatteryLevelRsp(DeviceControl.GetBatteryLevelRsp msg)
        {
            return false;
        }

        bool IDeviceControlMessageHandler.TryHandleSetAccModeRsp(DeviceControl.SetAccModeRsp msg)
        {
            return false;
        }

        bool IDeviceControlMessageHandler.TryHandleRebootRsp(DeviceControl.RebootRsp msg)
        {
            return false;
        }

        /// <summary>
        /// Indications also flow only toward the master, so this one is declined in the same way.
        /// </summary>
        bool IDeviceControlMessageHandler.TryHandleBatteryLevelChangedInd(DeviceControl.BatteryLevelChangedInd msg)
        {
            return false;
        }

        /// <summary>
        /// Guard throws on null; an object of any other type raises an ArgumentException that names
        /// both types.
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
