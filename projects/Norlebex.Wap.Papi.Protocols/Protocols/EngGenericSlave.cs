/*
 * Serves the slave side of the EngGeneric protocol. Incoming frames go through HandleMessage into
 * EngGeneric.HandleMessage, which calls back the explicit IEngGenericMessageHandler methods here.
 * Each request type is fanned out to every callback in _callbacksPool, and response types are
 * refused by returning false. Replies go out through the Send...Rsp methods, each of which checks
 * that the controller is running and writes through EngGeneric. The pool starts with the
 * constructor's callback, changes through RegisterCallbacks and UnregisterCallbacks under a lock
 * on the list, and is emptied by TearDown before the base class tears down.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Lib;

namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// Passes PtclTypes.EngGeneric and PtclDirection.Slave to the base constructor.
    /// IEngGenericMessageHandler is implemented explicitly, so the decode hooks are reachable only
    /// through that interface.
    /// </summary>
    public class EngGenericSlave : ProtocolCtrlBase, IEngGenericSlave, IEngGenericMessageHandler
    {
        /// <summary>
        /// Receives the decoded requests and is changed only under a lock on the list itself. Add
        /// does not check for duplicates, so a callback registered twice is invoked twice per
        /// request.
        /// </summary>
        private readonly List<IEngGenericSlaveCallbacks> _callbacksPool = new List<IEngGenericSlaveCallbacks>();
        public EngGenericSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IEngGenericSlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngGeneric, PtclDirection.Slave)
        {
            // Guard rejects a null callback before the list is touched, and its return value is
            // what gets added. This callback is already typed, so it skips SafeCast.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Each Send...Rsp calls AssertIsRunning first, then hands this controller and the fields
        /// to the matching EngGeneric writer. Nothing here ties sequenceId to an earlier request,
        /// so the value is written exactly as given.
        /// </summary>
        public void SendSetTraceLevelRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngGeneric.SendSetTraceLevelRsp(this, sequenceId, executeResult);
        }
        public void SendSetTestmodeRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngGeneric.SendSetTestmodeRsp(this, sequenceId, executeResult);
        }
        public void SendGetTestmodeRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult, Byte testModeNr)
        {
            AssertIsRunning();
            EngGeneric.SendGetTestmodeRsp(this, sequenceId, executeResult, testModeNr);
        }
        public void SendGetNrOfTestmodesRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult, Byte nrOfTestmodes)
        {
            AssertIsRunning();
            EngGeneric.SendGetNrOfTestmodesRsp(this, sequenceId, executeResult, nrOfTestmodes);
        }
        /// <summary>
        /// No check is made on data here, so a null or empty array reaches
        /// EngGeneric.SendReadMemoryRsp as it is.
        /// </summary>
        public void SendReadMemoryRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult, Byte[] data)
        {
            AssertIsRunning();
            EngGeneric.SendReadMemoryRsp(this, sequenceId, executeResult, data);
        }
        public void SendWriteMemoryRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngGeneric.SendWriteMemoryRsp(this, sequenceId, executeResult);
        }
        public void SendPrintToDeviceLogRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngGeneric.SendPrintToDeviceLogRsp(this, sequenceId, executeResult);
        }
        public void SendEnableSleepModeRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngGeneric.SendEnableSleepModeRsp(this, sequenceId, executeResult);
        }
        public void SendSimulateUsbConnectionStateRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngGeneric.SendSimulateUsbConnectionStateRsp(this, sequenceId, executeResult);
        }
        public void SendLedDriverTestRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngGeneric.SendLedDriverTestRsp(this, sequenceId, executeResult);
        }
        public void SendEnableStopModeRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngGeneric.SendEnableStopModeRsp(this, sequenceId, executeResult);
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // Frames are decoded only while LinkId is positive. When LinkId is zero or less, the
            // message is logged at Info and dropped without reading the stream.
            if (LinkId > 0)
            {
                // Passing this as the handler routes each decoded message to one of the explicit
                // TryHandle methods below.
                EngGeneric.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (EngGeneric)");
            }
        }

        /// <summary>
        /// Left empty because this class keeps no queue of pending responses to fail, unlike
        /// EngICube2Master.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            // Null is rejected before the lock is taken. SafeCast then throws ArgumentException if
            // the object does not implement IEngGenericSlaveCallbacks, and in that case nothing is
            // added.
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<IEngGenericSlaveCallbacks>(callbacks));
            }
        }
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // List.Remove drops only the first matching entry and does nothing if the callback
                // is absent. A callback registered twice therefore needs two calls to stop
                // receiving requests.
                _callbacksPool.Remove(SafeCast<IEngGenericSlaveCallbacks>(callbacks));
            }
        }
        public override void TearDown(int timeout)
        {
            // After this clear, requests decoded later reach no callback, although the TryHandle
            // request hooks still return true.
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }

        bool IEngGenericMessageHandler.TryHandleSetTraceLevelReq(EngGeneric.SetTraceLevelReq msg)
        {
            // Enumerates the result of ToArrayLocked rather than _callbacksPool itself, which
            // Register, Unregister and TearDown change under its lock. Callbacks run one after
            // another on the calling thread, and an exception from one stops the remaining ones
            // and propagates out of this hook.
            foreach (var callback in _callbacksPool.ToArrayLocked())
            {
                callback.SetTraceLevelReq(this, msg);
            }
            // Reports the request as handled to EngGeneric.HandleMessage even when the pool is
            // empty and nobody saw it.
            return true;
        }
        bool IEngGenericMessageHandler.TryHandleSetTestmodeReq(EngGeneric.SetTestmodeReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
            {
                callback.SetTestmodeReq(this, msg);
            }
            return true;
        }
        bool IEngGenericMessageHandler.TryHandleGetTestmodeReq(EngGeneric.GetTestmodeReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
            {
                callback.GetTestmodeReq(this, msg);
            }
            return true;
        }
        bool IEngGenericMessageHandler.TryHandleGetNrOfTestmodesReq(EngGeneric.GetNrOfTestmodesReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
            {
                callback.GetNrOfTestmodesReq(this, msg);
            }
            return true;
        }
        bool IEngGenericMessageHandler.TryHandleReadMemoryReq(EngGeneric.ReadMemoryReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
            {
                callback.ReadMemoryReq(this, msg);
            }
            return true;
        }
        bool IEngGenericMessageHandler.TryHandleWriteMemoryReq(EngGeneric.WriteMemoryReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
            {
                callback.WriteMemoryReq(this, msg);
            }
            return true;
        }
        bool IEngGenericMessageHandler.TryHandlePrintToDeviceLogReq(EngGeneric.PrintToDeviceLogReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
            {
                callback.PrintToDeviceLogReq(this, msg);
            }
            return true;
        }
        bool IEngGenericMessageHandler.TryHandleEnableSleepModeReq(EngGeneric.EnableSleepModeReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
            {
                callback.EnableSleepModeReq(this, msg);
            }
            return true;
        }
        bool IEngGenericMessageHandler.TryHandleSimulateUsbConnectionStateReq(EngGeneric.SimulateUsbConnectionStateReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
            {
                callback.SimulateUsbConnectionStateReq(this, msg);
            }
            return true;
        }
        bool IEngGenericMessageHandler.TryHandleLedDriverTestReq(EngGeneric.LedDriverTestReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
            {
                callback.LedDriverTestReq(this, msg);
            }
            return true;
        }
        bool IEngGenericMessageHandler.TryHandleEnableStopModeReq(EngGeneric.EnableStopModeReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
            {
                callback.EnableStopModeReq(this, msg);
            }
            return true;
        }
        /// <summary>
        /// The slave does not process responses. Every ...Rsp hook returns false to report the
        /// message as not handled.
        /// </summary>
        bool IEngGenericMessageHandler.TryHandleSetTraceLevelRsp(EngGeneric.SetTraceLevelRsp msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleSetTestmodeRsp(EngGeneric.SetTestmodeRsp msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleGetTestmodeRsp(EngGeneric.GetTestmodeRsp msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleGetNrOfTestmodesRsp(EngGeneric.GetNrOfTestmodesRsp msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleReadMemoryRsp(EngGeneric.ReadMemoryRsp msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleWriteMemoryRsp(EngGeneric.WriteMemoryRsp msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandlePrintToDeviceLogRsp(EngGeneric.PrintToDeviceLogRsp msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleEnableSleepModeRsp(EngGeneric.EnableSleepModeRsp msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleSimulateUsbConnectionStateRsp(EngGeneric.SimulateUsbConnectionStateRsp msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleLedDriverTestRsp(EngGeneric.LedDriverTestRsp msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleEnableStopModeRsp(EngGeneric.EnableStopModeRsp msg)
        {
            return false;
        }

        /// <summary>
        /// Converts the general IProtocolCtrlCallbacks into the protocol-specific interface. Null
        /// fails in Guard, and an object that is not a T throws ArgumentException naming both
        /// types, for example expected IEngGenericSlaveCallbacks but received some other callbacks
        /// class.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            T result = value as T;
            if (result == null)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }
            return result;
        }
    }
}
