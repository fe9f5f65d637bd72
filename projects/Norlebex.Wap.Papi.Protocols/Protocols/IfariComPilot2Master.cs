/*
 * Drives the requesting side of the IfariComPilot2 exchange. Each Send...Req call checks that the
 * controller is running, takes a fresh sequence id and starts a pending request in the queue for
 * that reply type, passing the actual send as a lambda. Incoming bytes reach HandleMessage, which
 * hands them to IfariComPilot2.HandleMessage with this object as the handler. That calls back into
 * the explicit TryHandle methods, where a reply completes the queued request that has the same
 * sequence id, and requests are refused with false. RegisterCallbacks, UnregisterCallbacks and
 * TearDown change the callback list under its lock.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Lib;

namespace Norlebex.Wap.Papi.Protocols
{
    public class IfariComPilot2Master : ProtocolCtrlBase, IIfariComPilot2Master, IIfariComPilot2MessageHandler
    {
        /// <summary>
        /// Guard.ArgumentNotNull returns its argument, so the null check and the add happen in one
        /// step, after the base constructor has already run; this add does not take the lock.
        /// </summary>
        public IfariComPilot2Master(
                ILinkLayer linkLayer,
                IIdGenerator idGenerator,
                ILog log,
                IExceptionFactory exceptionFactory,
                IIfariComPilot2MasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, /*ptcl_types::*/PtclTypes.IfariComPilot2, /*ptcl_direction::*/PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Returns a pending request handle rather than a reply; the reply arrives later through
        /// TryHandleEnableButtonTestModeRsp, which completes this handle by matching sequenceId.
        /// The other two senders follow the same three steps.
        /// </summary>
        public IPendingScalarRequest<IfariComPilot2.EnableButtonTestModeRsp> SendEnableButtonTestModeReq(
                int timeout, bool enable)
        {
            AssertIsRunning();

            // Each request gets its own id from the generator, and the reply carries it back; it
            // is the only key used to find the waiting request.
            var sequenceId = _idGenerator.Next();

            // The send is passed as a lambda instead of being called here, so Start decides when
            // it runs relative to registering the request under sequenceId with the given timeout.
            var request = _awaitingEnableButtonTestModeRsp.Start<IfariComPilot2.EnableButtonTestModeRsp>(
                    sequenceId, timeout, () => IfariComPilot2.SendEnableButtonTestModeReq(this, sequenceId, enable));

            return request;
        }

        public IPendingScalarRequest<IfariComPilot2.GetButtonPressStateRsp> SendGetButtonPressStateReq(
                int timeout, IfariComPilot2.ButtonId buttonId)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            var request = _awaitingGetButtonPressStateRsp.Start<IfariComPilot2.GetButtonPressStateRsp>(
                    sequenceId, timeout, () => IfariComPilot2.SendGetButtonPressStateReq(this, sequenceId, buttonId));

            return request;
        }

        public IPendingScalarRequest<IfariComPilot2.LedTestRsp> SendLedTestReq(
                int timeout, bool enable, IfariComPilot2.LedId ledId, byte brightness, IfariComPilot2.Color color)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            var request = _awaitingLedTestRsp.Start<IfariComPilot2.LedTestRsp>(
                    sequenceId, timeout, () => IfariComPilot2.SendLedTestReq(this, sequenceId, enable, ledId, brightness, color));

            return request;
        }

        /// <summary>
        /// A LinkId of zero or below means no message is parsed; the bytes are only logged at info
        /// level and dropped.
        /// </summary>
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
        /// Every queue is cancelled with the same reason, so callers waiting on any of the three
        /// reply types see one failure cause.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingEnableButtonTestModeRsp.Cancel(reason);
            _awaitingGetButtonPressStateRsp.Cancel(reason);
            _awaitingLedTestRsp.Cancel(reason);
        }

        /// <summary>
        /// SafeCast rejects callbacks of the wrong interface with ArgumentException before the list
        /// is touched.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
                _callbacksPool.Add(SafeCast<IIfariComPilot2MasterCallbacks>(callbacks));
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
                _callbacksPool.Remove(SafeCast<IIfariComPilot2MasterCallbacks>(callbacks));
        }

        /// <summary>
        /// The pool is emptied before the base teardown runs, so no registered callback is kept
        /// once teardown starts.
        /// </summary>
        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
                _callbacksPool.Clear();
            base.TearDown(timeout);
        }

        /// <summary>
        /// Requests are not expected on the master side; returning false reports the message as not
        /// accepted to the dispatcher.
        /// </summary>
        bool IIfariComPilot2MessageHandler.TryHandleEnableButtonTestModeReq(IfariComPilot2.EnableButtonTestModeReq msg)
        {
            return false;
        }
        bool IIfariComPilot2MessageHandler.TryHandleGetButtonPressStateReq(IfariComPilot2.GetButtonPressStateReq msg)
        {
            return false;
        }
        bool IIfariComPilot2MessageHandler.TryHandleLedTestReq(IfariComPilot2.LedTestReq msg)
        {
            return false;
        }

        bool IIfariComPilot2MessageHandler.TryHandleEnableButtonTestModeRsp(IfariComPilot2.EnableButtonTestModeRsp msg)
        {
            // Set looks up the pending request by the reply's sequenceId, and its result is passed
            // on as whether the reply was accepted.
            return _awaitingEnableButtonTestModeRsp.Set(_log, msg.sequenceId, msg);
        }
        bool IIfariComPilot2MessageHandler.TryHandleGetButtonPressStateRsp(IfariComPilot2.GetButtonPressStateRsp msg)
        {
            return _awaitingGetButtonPressStateRsp.Set(_log, msg.sequenceId, msg);
        }
        bool IIfariComPilot2MessageHandler.TryHandleLedTestRsp(IfariComPilot2.LedTestRsp msg)
        {
            return _awaitingLedTestRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// Uses an as-cast so that a mismatch raises an ArgumentException naming both types instead
        /// of an InvalidCastException; null is rejected first.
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

        private readonly List<IIfariComPilot2MasterCallbacks> _callbacksPool =
                new List<IIfariComPilot2MasterCallbacks>();

        /// <summary>
        /// There is one queue per reply type, and each pairs outstanding requests with their
        /// replies by sequence id.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<IfariComPilot2.EnableButtonTestModeRsp>>
            _awaitingEnableButtonTestModeRsp =
                new RequestQueue<PendingScalarRequest<IfariComPilot2.EnableButtonTestModeRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariComPilot2.GetButtonPressStateRsp>>
            _awaitingGetButtonPressStateRsp =
                new RequestQueue<PendingScalarRequest<IfariComPilot2.GetButtonPressStateRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariComPilot2.LedTestRsp>>
            _awaitingLedTestRsp =
                new RequestQueue<PendingScalarRequest<IfariComPilot2.LedTestRsp>>();
    }
}
