/*
 * Defines member-less master-side callback classes for several protocols and a slave-side
 * controller for the EngWipro protocol. EngWiproSlave passes each incoming message to
 * EngWipro.HandleMessage with itself as the handler, and that call reaches one of the TryHandle
 * methods. Request handlers hand the request to every registered listener and return true, while
 * response handlers return false. Listeners live in one list shared by registration, teardown and
 * dispatch and guarded by locking on that list. Answers go out through the Send methods, each of
 * which checks first that the controller is running.
 */
using System;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// Like the other master callback classes down to EngWiproMasterCallbacks, this class declares
    /// no members of its own.
    /// </summary>
    public class AccessoryInfoMasterCallbacks : IAccessoryInfoMasterCallbacks
    {
    }

    public class ConfigMasterCallbacks : IConfigMasterCallbacks
    {
    }

    public class CustomActionMasterCallbacks : ICustomActionMasterCallbacks
    {
    }

    public class EngAudioMasterCallbacks : IEngAudioMasterCallbacks
    {
    }

    public class EngBarionMasterCallbacks : IEngBarionMasterCallbacks
    {
    }

    public class EngBatteryMasterCallbacks : IEngBatteryMasterCallbacks
    {
    }

    public class EngBluetoothMasterCallbacks : IEngBluetoothMasterCallbacks
    {
    }

    public class EngComPilot2MasterCallbacks : IEngComPilot2MasterCallbacks
    {
    }

    public class EngCrashHandlerMasterCallbacks : IEngCrashHandlerMasterCallbacks
    {
    }

    public class EngGenericMasterCallbacks : IEngGenericMasterCallbacks
    {
    }

    public class EngICube2MasterCallbacks : IEngICube2MasterCallbacks
    {
    }

    public class EngMarconiMasterCallbacks : IEngMarconiMasterCallbacks
    {
    }

    public class EngNanoComMasterCallbacks : IEngNanoComMasterCallbacks
    {
    }

    public class EngPilotOne2MasterCallbacks : IEngPilotOne2MasterCallbacks
    {
    }

    public class EngWiproMasterCallbacks : IEngWiproMasterCallbacks
    {
    }

    public class EngWiproSlave : ProtocolCtrlBase, IEngWiproSlave, IEngWiproMessageHandler
    {
        /// <summary>
        /// Listener list that starts with the constructor's listener, is changed only under a lock
        /// on itself, and is read as a locked snapshot during dispatch.
        /// </summary>
        private readonly System.Collections.Generic.List<IEngWiproSlaveCallbacks> _callbacksPool =
            new System.Collections.Generic.List<IEngWiproSlaveCallbacks>();

        public EngWiproSlave(
            ILinkLayer linkLayer,
            IIdGenerator idGenerator,
            ILog log,
            IExceptionFactory exceptionFactory,
            IEngWiproSlaveCallbacks callbacks)
            : base(
                linkLayer,
                idGenerator,
                log,
                exceptionFactory,
                PtclTypes.EngWipro,
                PtclDirection.Slave)
        {
            // Guard returns the checked reference, so the constructor's listener is first in the
            // pool; it is added without locking because no other thread can see the object yet.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        #region Protocol Interface

        public override void HandleMessage(IStreamReader msg)
        {
            // A message that arrives while LinkId is zero or negative is logged and dropped, never
            // dispatched.
            if (LinkId > 0)
            {
                EngWipro.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (EngWipro)", null);
            }
        }

        /// <summary>
        /// This class holds no state for outstanding requests, so there is nothing here to cancel.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        }

        public void SendPseudoRandomNoiseTxRsp(
            UInt16 sequenceId,
            EngWipro.ExecuteResult executeResult)
        {
            // This running check comes before the encode call, and each Send method below uses the
            // same order.
            AssertIsRunning();
            EngWipro.SendPseudoRandomNoiseTxRsp(
                this, sequenceId, executeResult);
        }

        public void SendHciRequestRsp(
            UInt16 sequenceId,
            EngWipro.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngWipro.SendHciRequestRsp(
                this, sequenceId, executeResult);
        }

        public void SendHciInfoRequestRsp(
            UInt16 sequenceId,
            EngWipro.ExecuteResult executeResult,
            byte[] data)
        {
            AssertIsRunning();
            // The data array goes to the encoder exactly as given.
            EngWipro.SendHciInfoRequestRsp(
                this, sequenceId, executeResult, data);
        }

        public void SendHciVersionRequestRsp(
            UInt16 sequenceId,
            EngWipro.ExecuteResult executeResult,
            byte interfaceProtocol,
            byte dswSw,
            byte radioProtocol)
        {
            AssertIsRunning();
            // The three version bytes are passed in the order the encoder takes them.
            EngWipro.SendHciVersionRequestRsp(
                this, sequenceId, executeResult, interfaceProtocol, dswSw, radioProtocol);
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // The cast runs before the lock is taken, so a wrong listener type throws without
                // touching the pool; a listener added twice is called twice for each request.
                _callbacksPool.Add(SafeCast<IEngWiproSlaveCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // List.Remove takes out only the first match, so a listener added twice stays
                // registered once, and removing an unknown listener changes nothing.
                _callbacksPool.Remove(SafeCast<IEngWiproSlaveCallbacks>(callbacks));
            }
        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // Clearing first means that no listener, not even the constructor's, receives a
                // request dispatched after this point.
                _callbacksPool.Clear();
            }

            base.TearDown(timeout);
        }

        #endregion

        #region IResponse<PseudoRandomNoiseTxReq>

        bool IEngWiproMessageHandler.TryHandlePseudoRandomNoiseTxReq(
            EngWipro.PseudoRandomNoiseTxReq msg)
        {
            // Copy under the lock so a listener may register or unregister from inside its callback
            // without breaking the loop; every listener in the copy is called, even one removed
            // meanwhile.
            var callbacksArray = _callbacksPool.ToArrayLocked();
            foreach (var callbacks in callbacksArray)
            {
                callbacks.PseudoRandomNoiseTxReq(this, msg);
            }

            // True is returned even when the pool is empty, so a request counts as handled with
            // zero listeners.
            return true;
        }

        #endregion

        #region IResponse<HciRequestReq>

        bool IEngWiproMessageHandler.TryHandleHciRequestReq(
            EngWipro.HciRequestReq msg)
        {
            // Same locked snapshot as above, so listeners may register or unregister from inside
            // this callback.
            var callbacksArray = _callbacksPool.ToArrayLocked();
            foreach (var callbacks in callbacksArray)
            {
                callbacks.HciRequestReq(this, msg);
            }

            // As with every request type here, the result is true whatever the listeners did.
            return true;
        }

        #endregion

        #region IResponse<HciInfoRequestReq>

        bool IEngWiproMessageHandler.TryHandleHciInfoRequestReq(
            EngWipro.HciInfoRequestReq msg)
        {
            var callbacksArray = _callbacksPool.ToArrayLocked();
            foreach (var callbacks in callbacksArray)
            {
                callbacks.HciInfoRequestReq(this, msg);
            }

            return true;
        }

        #endregion

        #region IResponse<HciVersionRequestReq>

        bool IEngWiproMessageHandler.TryHandleHciVersionRequestReq(
            EngWipro.HciVersionRequestReq msg)
        {
            var callbacksArray = _callbacksPool.ToArrayLocked();
            foreach (var callbacks in callbacksArray)
            {
                callbacks.HciVersionRequestReq(this, msg);
            }

            return true;
        }

        #endregion

        #region Unhandled Messages

        /// <summary>
        /// A slave only answers requests, so each response message type reports false to mark it as
        /// not handled.
        /// </summary>
        bool IEngWiproMessageHandler.TryHandlePseudoRandomNoiseTxRsp(
            EngWipro.PseudoRandomNoiseTxRsp msg)
        {
            return false;
        }

        bool IEngWiproMessageHandler.TryHandleHciRequestRsp(
            EngWipro.HciRequestRsp msg)
        {
            return false;
        }

        bool IEngWiproMessageHandler.TryHandleHciInfoRequestRsp(
            EngWipro.HciInfoRequestRsp msg)
        {
            return false;
        }

        bool IEngWiproMessageHandler.TryHandleHciVersionRequestRsp(
            EngWipro.HciVersionRequestRsp msg)
        {
            return false;
        }

        #endregion

        /// <summary>
        /// Turns a wrong listener type into an ArgumentException that names both types: passing an
        /// object of type Foo for T = IEngWiproSlaveCallbacks gives a message that cites
        /// 'IEngWiproSlaveCallbacks' and 'Foo'.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            // Using as instead of a cast yields null on a mismatch, which the check below turns
            // into an ArgumentException rather than an InvalidCastException.
            var result = value as T;
            if (result == null)
            {
                throw new ArgumentException(Format.Invariant(
                    "expected: instaces of type '{0}', received: '{1}'",
                    typeof(T).Name,
                    value.GetType().Name));
            }

            return result;
        }
    }
}
