/*
 * Requester side of IfariNanoCom. Each Send method draws a new id from the id generator and starts
 * a pending request with the given timeout in the queue for that response type. It passes a lambda
 * that writes the request carrying the same id, and the caller gets the pending request back.
 * Incoming messages go through IfariNanoCom.HandleMessage, which calls the explicit handler
 * methods here. Responses are looked up by sequenceId in their queue, while requests are declined
 * so that they log as spurious. CancelPendingResponses passes one reason to all three queues.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class IfariNanoComMaster : ProtocolCtrlBase, IIfariNanoComMaster, IIfariNanoComMessageHandler
    {
        /// <summary>
        /// Register, Unregister and TearDown lock on the list itself before changing it. The list
        /// starts with the callbacks given to the constructor.
        /// </summary>
        private readonly List<IIfariNanoComMasterCallbacks> _callbacksPool = new List<IIfariNanoComMasterCallbacks>();

        /// <summary>
        /// There is one queue per response type, and a response's sequenceId selects its entry
        /// within the queue for its own message type.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<IfariNanoCom.EnableButtonTestModeRsp>> _awaitingEnableButtonTestModeRsp = new RequestQueue<PendingScalarRequest<IfariNanoCom.EnableButtonTestModeRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariNanoCom.GetButtonPressStateRsp>> _awaitingGetButtonPressStateRsp = new RequestQueue<PendingScalarRequest<IfariNanoCom.GetButtonPressStateRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariNanoCom.LedTestRsp>> _awaitingLedTestRsp = new RequestQueue<PendingScalarRequest<IfariNanoCom.LedTestRsp>>();

        public IfariNanoComMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IIfariNanoComMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariNanoCom, PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// AssertIsRunning is checked before any id is drawn. The lambda captures the same id that
        /// keys the queue entry, so the request on the wire carries the value its response will be
        /// matched on.
        /// </summary>
        public IPendingScalarRequest<IfariNanoCom.EnableButtonTestModeRsp> SendEnableButtonTestModeReq(int timeout, bool enable)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingEnableButtonTestModeRsp.Start(sequenceId, timeout, () => IfariNanoCom.SendEnableButtonTestModeReq(this, sequenceId, enable));
        }
        public IPendingScalarRequest<IfariNanoCom.GetButtonPressStateRsp> SendGetButtonPressStateReq(int timeout, IfariNanoCom.ButtonId buttonId)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingGetButtonPressStateRsp.Start(sequenceId, timeout, () => IfariNanoCom.SendGetButtonPressStateReq(this, sequenceId, buttonId));
        }
        public IPendingScalarRequest<IfariNanoCom.LedTestRsp> SendLedTestReq(int timeout, bool enable, IfariNanoCom.Color color)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingLedTestRsp.Start(sequenceId, timeout, () => IfariNanoCom.SendLedTestReq(this, sequenceId, enable, color));
        }

        /// <summary>
        /// Messages are parsed only while LinkId is positive; otherwise they are logged at info
        /// level and dropped unread.
        /// </summary>
        public override void HandleMessage(IStreamReader msg)
        {
            if (LinkId > 0)
                IfariNanoCom.HandleMessage(this, msg, _log);
            else
                _log.Info("Spurious message (IfariNanoCom)");
        }

        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingEnableButtonTestModeRsp.Cancel(reason);
            _awaitingGetButtonPressStateRsp.Cancel(reason);
            _awaitingLedTestRsp.Cancel(reason);
         }

        /// <summary>
        /// SafeCast throws ArgumentException for callbacks of another interface before the list is
        /// locked or changed.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
                _callbacksPool.Add(SafeCast<IIfariNanoComMasterCallbacks>(callbacks));
        }
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
                _callbacksPool.Remove(SafeCast<IIfariNanoComMasterCallbacks>(callbacks));
        }
        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
                _callbacksPool.Clear();
            base.TearDown(timeout);
         }

        /// <summary>
        /// Returning false makes HandleMessage log the request as spurious, because this side does
        /// not serve requests.
        /// </summary>
        bool IIfariNanoComMessageHandler.TryHandleEnableButtonTestModeReq(IfariNanoCom.EnableButtonTestModeReq msg)
        {
            return false;
        }

        bool IIfariNanoComMessageHandler.TryHandleGetButtonPressStateReq(IfariNanoCom.GetButtonPressStateReq msg)
        {
            return false;
        }

        bool IIfariNanoComMessageHandler.TryHandleLedTestReq(IfariNanoCom.LedTestReq msg)
        {
            return false;
        }

        /// <summary>
        /// The result of Set is reported as handled; when it is false, HandleMessage logs the
        /// response as spurious.
        /// </summary>
        bool IIfariNanoComMessageHandler.TryHandleEnableButtonTestModeRsp(IfariNanoCom.EnableButtonTestModeRsp msg)
        {
            return _awaitingEnableButtonTestModeRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IIfariNanoComMessageHandler.TryHandleGetButtonPressStateRsp(IfariNanoCom.GetButtonPressStateRsp msg)
        {
            return _awaitingGetButtonPressStateRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IIfariNanoComMessageHandler.TryHandleLedTestRsp(IfariNanoCom.LedTestRsp msg)
        {
            return _awaitingLedTestRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// Returns value as T, or throws ArgumentException naming both types when value is some
        /// other type. Guard checks value before the cast.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var typedValue = value as T;
            if (typedValue == null)
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));

            return typedValue;
        }
    }
}
