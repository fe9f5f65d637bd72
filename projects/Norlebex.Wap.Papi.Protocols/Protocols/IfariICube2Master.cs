/*
 * Drives the requesting side of the IfariICube2 protocol. Each Send...Req method draws a fresh
 * sequence id and starts a pending request in the queue for its response type. Inbound messages
 * pass through HandleMessage, which gives this object to IfariICube2.HandleMessage as the handler.
 * The TryHandle...Rsp methods then match responses to pending requests by sequence id, and
 * incoming requests are refused.
 */
using System;
using System.Collections.Generic;

using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;


namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// ifari iCube 2 Master role.  The Master sends test 
    /// requests to the ifari Cube and matches the inbound 
    /// responses to the pending requests.
    /// </summary>
    public class IfariICube2Master : ProtocolCtrlBase, IIfariICube2Master, IIfariICube2MessageHandler
    {
        /// <summary>
        /// Holds the constructor's callbacks plus any added through RegisterCallbacks. Duplicates
        /// are allowed, and every later change is made under a lock on this list.
        /// </summary>
        private readonly List<IIfariICube2MasterCallbacks> _callbacksPool = new List<IIfariICube2MasterCallbacks>();

        /// <summary>
        /// There is one queue per response type, so a response is matched only against requests
        /// that expect that type.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<IfariICube2.EnableButtonTestModeRsp>> _awaitingEnableButtonTestModeRsp = new RequestQueue<PendingScalarRequest<IfariICube2.EnableButtonTestModeRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariICube2.GetButtonPressStateRsp>> _awaitingGetButtonPressStateRsp = new RequestQueue<PendingScalarRequest<IfariICube2.GetButtonPressStateRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariICube2.LedTestRsp>> _awaitingLedTestRsp = new RequestQueue<PendingScalarRequest<IfariICube2.LedTestRsp>>();

        public IfariICube2Master(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IIfariICube2MasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariICube2, PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        
        public IPendingScalarRequest<IfariICube2.EnableButtonTestModeRsp> SendEnableButtonTestModeReq(int timeout, Boolean enable)
        {
            AssertIsRunning();
            // The id is drawn before Start, so the same value keys the pending entry and is
            // written into the request by the delegate. The other two Send methods follow this
            // pattern.
            var sequenceId = _idGenerator.Next();
            return _awaitingEnableButtonTestModeRsp.Start(sequenceId, timeout, () => IfariICube2.SendEnableButtonTestModeReq(this, sequenceId, enable));
        }

        public IPendingScalarRequest<IfariICube2.GetButtonPressStateRsp> SendGetButtonPressStateReq(int timeout, IfariICube2.ButtonId buttonId)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingGetButtonPressStateRsp.Start(sequenceId, timeout, () => IfariICube2.SendGetButtonPressStateReq(this, sequenceId, buttonId));
        }

        public IPendingScalarRequest<IfariICube2.LedTestRsp> SendLedTestReq(int timeout, Boolean enable, IfariICube2.LedId ledId, Byte brightness, IfariICube2.Color color)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingLedTestRsp.Start(sequenceId, timeout, () => IfariICube2.SendLedTestReq(this, sequenceId, enable, ledId, brightness, color));
        }


        public override void HandleMessage(IStreamReader msg)
        {
            // A LinkId of zero or less means no link is bound yet, so the message is only logged
            // and dropped.
            if (LinkId > 0)
                IfariICube2.HandleMessage(this, msg, _log);
            else
                _log.Info("Spurious message (IfariICube2)", null);
        }

        public override void CancelPendingResponses(Exception reason)
        {
            // All three queues receive the same reason, so callers waiting on any request type see
            // one cause.
            _awaitingEnableButtonTestModeRsp.Cancel(reason);
            _awaitingGetButtonPressStateRsp.Cancel(reason);
            _awaitingLedTestRsp.Cancel(reason);
        }


        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // SafeCast throws if the object does not implement the Master callback interface.
                // Null was already rejected by the Guard call above.
                _callbacksPool.Add(SafeCast<IIfariICube2MasterCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // List.Remove drops only the first match, so a callback registered twice stays
                // registered once. An unknown callback is ignored.
                _callbacksPool.Remove(SafeCast<IIfariICube2MasterCallbacks>(callbacks));
            }
        }

        public override void TearDown(int timeout)
        {
            // The pool is cleared under the registration lock before the base teardown runs.
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }


        /// <summary>
        /// A Master does not serve requests, so each incoming request type reports false.
        /// </summary>
        Boolean IIfariICube2MessageHandler.TryHandleEnableButtonTestModeReq(IfariICube2.EnableButtonTestModeReq msg)
        {
            return false;
        }

        Boolean IIfariICube2MessageHandler.TryHandleGetButtonPressStateReq(IfariICube2.GetButtonPressStateReq msg)
        {
            return false;
        }

        Boolean IIfariICube2MessageHandler.TryHandleLedTestReq(IfariICube2.LedTestReq msg)
        {
            return false;
        }

        Boolean IIfariICube2MessageHandler.TryHandleEnableButtonTestModeRsp(IfariICube2.EnableButtonTestModeRsp msg)
        {
            // Set matches the response by its sequence id, and its result becomes the handled
            // flag. The two response handlers below work the same way.
            return _awaitingEnableButtonTestModeRsp.Set(_log, msg.sequenceId, msg);
        }

        Boolean IIfariICube2MessageHandler.TryHandleGetButtonPressStateRsp(IfariICube2.GetButtonPressStateRsp msg)
        {
            return _awaitingGetButtonPressStateRsp.Set(_log, msg.sequenceId, msg);
        }

        Boolean IIfariICube2MessageHandler.TryHandleLedTestRsp(IfariICube2.LedTestRsp msg)
        {
            return _awaitingLedTestRsp.Set(_log, msg.sequenceId, msg);
        }
        

        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            // The as cast yields null instead of throwing, so a wrong type becomes an
            // ArgumentException naming the expected and received types.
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
