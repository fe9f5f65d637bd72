/*
 * Serves the answering side of the IfariComPilot2 exchange. Incoming requests are parsed by
 * IfariComPilot2.HandleMessage, which calls the explicit TryHandle...Req methods here. Each of
 * these hands the request to every registered callback, and a callback answers by calling the
 * matching Send...Rsp with the request's sequence id. Replies are written straight to the link, so
 * nothing is queued, and reply messages arriving here are refused with false.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Lib;

namespace Norlebex.Wap.Papi.Protocols
{
    public class IfariComPilot2Slave : ProtocolCtrlBase, IIfariComPilot2Slave, IIfariComPilot2MessageHandler
    {
        /// <summary>
        /// The callbacks passed here are added without taking the lock; Guard.ArgumentNotNull
        /// returns its argument, which is why it can feed Add directly.
        /// </summary>
        public IfariComPilot2Slave(
                ILinkLayer linkLayer,
                IIdGenerator idGenerator,
                ILog log,
                IExceptionFactory exceptionFactory,
                IIfariComPilot2SlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, /*ptcl_types::*/PtclTypes.IfariComPilot2, /*ptcl_direction::*/PtclDirection.Slave)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// The caller must pass the sequenceId taken from the request being answered, since the
        /// master matches its waiting request by that value alone. Nothing here checks that such a
        /// request was received.
        /// </summary>
        public void SendEnableButtonTestModeRsp(
                ushort sequenceId, IfariComPilot2.ExecuteResult executeResult)
        {
            AssertIsRunning();
            IfariComPilot2.SendEnableButtonTestModeRsp(
                    this, sequenceId, executeResult);
        }

        public void SendGetButtonPressStateRsp(
                ushort sequenceId, IfariComPilot2.ExecuteResult executeResult, bool pressed)
        {
            // The result travels with the pressed flag; the flag is sent regardless of
            // executeResult.
            AssertIsRunning();
            IfariComPilot2.SendGetButtonPressStateRsp(
                    this, sequenceId, executeResult, pressed);
        }

        public void SendLedTestRsp(
                ushort sequenceId, IfariComPilot2.ExecuteResult executeResult)
        {
            AssertIsRunning();
            IfariComPilot2.SendLedTestRsp(
                    this, sequenceId, executeResult);
        }

        public override void HandleMessage(IStreamReader msg)
        {
            if (LinkId > 0)
            {
                IfariComPilot2.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (IfariComPilot2)", null);
            }
        }

        /// <summary>
        /// Left empty because the slave tracks no outstanding requests: its replies go out at once
        /// when sent.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        }

        /// <summary>
        /// Only IIfariComPilot2SlaveCallbacks instances are accepted; SafeCast throws
        /// ArgumentException for other callback types.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
                _callbacksPool.Add(SafeCast<IIfariComPilot2SlaveCallbacks>(callbacks));
        }

        /// <summary>
        /// List.Remove drops the first equal entry and does nothing if none is found, so
        /// unregistering a callback that is not present has no effect.
        /// </summary>
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
                _callbacksPool.Remove(SafeCast<IIfariComPilot2SlaveCallbacks>(callbacks));
        }

        /// <summary>
        /// Clearing the pool first means that requests dispatched during the base teardown reach no
        /// callback.
        /// </summary>
        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
                _callbacksPool.Clear();
            base.TearDown(timeout);
        }

        bool IIfariComPilot2MessageHandler.TryHandleEnableButtonTestModeReq(IfariComPilot2.EnableButtonTestModeReq msg)
        {
            // Handlers run over a copy of the pool, so a handler that registers or unregisters
            // during dispatch does not break the loop. The copy is taken under the lock.
            foreach (var handler in _callbacksPool.ToArrayLocked())
                handler.EnableButtonTestModeReq(this, msg);
            // True is returned even when the pool is empty, so the request counts as handled
            // although no callback ran.
            return true;
        }
        bool IIfariComPilot2MessageHandler.TryHandleGetButtonPressStateReq(IfariComPilot2.GetButtonPressStateReq msg)
        {
            foreach (var handler in _callbacksPool.ToArrayLocked())
                handler.GetButtonPressStateReq(this, msg);
            return true;
        }
        bool IIfariComPilot2MessageHandler.TryHandleLedTestReq(IfariComPilot2.LedTestReq msg)
        {
            foreach (var handler in _callbacksPool.ToArrayLocked())
                handler.LedTestReq(this, msg);
            return true;
        }

        /// <summary>
        /// The slave never expects replies, and false marks such a message as not accepted.
        /// </summary>
        bool IIfariComPilot2MessageHandler.TryHandleEnableButtonTestModeRsp(IfariComPilot2.EnableButtonTestModeRsp msg)
        {
            return false;
        }
        bool IIfariComPilot2MessageHandler.TryHandleGetButtonPressStateRsp(IfariComPilot2.GetButtonPressStateRsp msg)
        {
            return false;
        }
        bool IIfariComPilot2MessageHandler.TryHandleLedTestRsp(IfariComPilot2.LedTestRsp msg)
        {
            return false;
        }

        /// <summary>
        /// Applies the same checks as the master's copy: null is rejected, then a failed as-cast
        /// becomes an ArgumentException naming both types.
        /// </summary>
        private static T SafeCast<T>(object value)
            where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var castedValue = value as T;
            if (castedValue == null)
            {
                throw new ArgumentException(
                        Format.Invariant(
                            "expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }
            return castedValue;
        }

        private readonly List<IIfariComPilot2SlaveCallbacks> _callbacksPool =
                new List<IIfariComPilot2SlaveCallbacks>();
    }
}
