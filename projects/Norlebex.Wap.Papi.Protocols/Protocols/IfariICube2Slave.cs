/*
 * Serves the responding side of the IfariICube2 protocol. HandleMessage passes this object to
 * IfariICube2.HandleMessage, and each incoming request type is fanned out to every registered
 * callback. Responses arriving here are refused. Replies go out through the Send...Rsp methods,
 * which write a response for a given sequence id and keep no pending state, so
 * CancelPendingResponses has nothing to cancel.
 */
using System;
using System.Collections.Generic;

using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;


namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// ifari iCube 2 Slave role.  The Slave receives 
    /// test requests, passes them to the registered 
    /// callbacks and sends the responses.
    /// </summary>
    public class IfariICube2Slave : ProtocolCtrlBase, IIfariICube2Slave, IIfariICube2MessageHandler
    {
        /// <summary>
        /// Filled by the constructor and RegisterCallbacks. A callback added twice is invoked twice
        /// per request.
        /// </summary>
        private readonly List<IIfariICube2SlaveCallbacks> _callbacksPool = new List<IIfariICube2SlaveCallbacks>();

        public IfariICube2Slave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IIfariICube2SlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariICube2, PtclDirection.Slave)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        public void SendEnableButtonTestModeRsp(UInt16 sequenceId, IfariICube2.ExecuteResult executeResult)
        {
            // The caller supplies the sequence id. Echoing the one from the matching request is
            // what lets the Master's queue pair this response with its pending request.
            AssertIsRunning();
            IfariICube2.SendEnableButtonTestModeRsp(this, sequenceId, executeResult);
        }

        public void SendGetButtonPressStateRsp(UInt16 sequenceId, IfariICube2.ExecuteResult executeResult, Boolean pressed)
        {
            AssertIsRunning();
            IfariICube2.SendGetButtonPressStateRsp(this, sequenceId, executeResult, pressed);
        }

        public void SendLedTestRsp(UInt16 sequenceId, IfariICube2.ExecuteResult executeResult)
        {
            AssertIsRunning();
            IfariICube2.SendLedTestRsp(this, sequenceId, executeResult);
        }


        public override void HandleMessage(IStreamReader msg)
        {
            // Messages that arrive while LinkId is not above zero are only logged.
            if (LinkId > 0)
                IfariICube2.HandleMessage(this, msg, _log);
            else
                _log.Info("Spurious message (IfariICube2)", null);
        }

        public override void CancelPendingResponses(Exception reason)
        {
            // nothing to do here!
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // SafeCast throws if the object does not implement the Slave callback interface.
                _callbacksPool.Add(SafeCast<IIfariICube2SlaveCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // Only the first matching entry is removed, and an unknown callback is ignored.
                _callbacksPool.Remove(SafeCast<IIfariICube2SlaveCallbacks>(callbacks));
            }
        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // Once the pool is cleared, requests dispatched afterwards reach no callback but
                // are still reported as handled.
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }


        Boolean IIfariICube2MessageHandler.TryHandleEnableButtonTestModeReq(IfariICube2.EnableButtonTestModeReq msg)
        {
            // Loops over the array from ToArrayLocked rather than the live list, so a callback
            // that registers or unregisters does not disturb the loop. The other request handlers
            // do the same.
            foreach (var callback in _callbacksPool.ToArrayLocked())
                callback.EnableButtonTestModeReq(this, msg);
            // Returns true even when the pool is empty, so the request counts as handled whether
            // or not any callback saw it.
            return true;
        }

        Boolean IIfariICube2MessageHandler.TryHandleGetButtonPressStateReq(IfariICube2.GetButtonPressStateReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
                callback.GetButtonPressStateReq(this, msg);
            return true;
        }

        Boolean IIfariICube2MessageHandler.TryHandleLedTestReq(IfariICube2.LedTestReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
                callback.LedTestReq(this, msg);
            return true;
        }

        /// <summary>
        /// A Slave awaits no responses, so inbound responses are reported as unhandled.
        /// </summary>
        Boolean IIfariICube2MessageHandler.TryHandleEnableButtonTestModeRsp(IfariICube2.EnableButtonTestModeRsp msg)
        {
            return false;
        }

        Boolean IIfariICube2MessageHandler.TryHandleGetButtonPressStateRsp(IfariICube2.GetButtonPressStateRsp msg)
        {
            return false;
        }

        Boolean IIfariICube2MessageHandler.TryHandleLedTestRsp(IfariICube2.LedTestRsp msg)
        {
            return false;
        }
        

        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            // A wrong type becomes an ArgumentException naming both types instead of a null
            // result.
            T r = value as T;
            if (r == null)
                throw new ArgumentException(Format.Invariant(
                    "expected: instaces of type '{0}', received: '{1}'",
                    typeof(T).Name,
                    value.GetType().Name));
            return r;
        }
    }
}
