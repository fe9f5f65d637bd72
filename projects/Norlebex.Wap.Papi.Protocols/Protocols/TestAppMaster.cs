/*
 * Master side of the TestApp protocol. SendCheckStateReq queues a pending request under a new
 * sequence id and sends it, and the matching CheckStateRsp completes it through the handler
 * interface. State-entered indications from the slave are passed to every registered callback, and
 * CheckState requests are not served here.
 */
using System;
using System.Collections.Generic;

using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class TestAppMaster : ProtocolCtrlBase, ITestAppMaster, ITestAppMessageHandler
    {
        /// <summary>
        /// Changed under a lock on itself, while handlers iterate a copy.
        /// </summary>
        private readonly List<ITestAppMasterCallbacks> _callbacksPool = new List<ITestAppMasterCallbacks>();

        public TestAppMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, ITestAppMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.TestApp, PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        public IPendingScalarRequest<TestApp.CheckStateRsp> SendCheckStateReq(int timeout, TestApp.TestState State)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();

            // The lambda carries the same sequence id as the queue entry, so a response with that
            // id completes the returned request.
            return _awaitingCheckStateRsp.Start(sequenceId, timeout, () => TestApp.SendCheckStateReq(this, sequenceId, State));
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // Messages that arrive before a link id above zero exists are logged as spurious and
            // dropped.
            if (this.LinkId > 0)
            {
                TestApp.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (TestApp)");
            }
        }

        /// <summary>
        /// This is the only request type on this side, so CancelPendingResponses has a single queue
        /// to hand the reason to.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<TestApp.CheckStateRsp>> _awaitingCheckStateRsp = new RequestQueue<PendingScalarRequest<TestApp.CheckStateRsp>>();

        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingCheckStateRsp.Cancel(reason);
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // A callbacks object that is not an ITestAppMasterCallbacks makes SafeCast throw,
                // and nothing is added.
                _callbacksPool.Add(SafeCast<ITestAppMasterCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                var castedCallbacks = SafeCast<ITestAppMasterCallbacks>(callbacks);
                _callbacksPool.Remove(castedCallbacks);
            }
        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // Cleared first, so indications dispatched during or after the base teardown reach
                // no callback.
                _callbacksPool.Clear();
            }

            base.TearDown(timeout);
        }

        #region Handler interface and handlers
        bool ITestAppMessageHandler.TryHandleCheckStateReq(TestApp.CheckStateReq msg)
        {
            // Serving requests is the slave's job; false marks the message unhandled.
            return false;
        }

        bool ITestAppMessageHandler.TryHandleCheckStateRsp(TestApp.CheckStateRsp msg)
        {
            // The response is looked up by sequence id in the CheckState queue, and the queue's
            // own result is returned.
            return _awaitingCheckStateRsp.Set(_log, msg.sequenceId, msg);
        }

        bool ITestAppMessageHandler.TryHandleStateEnteredInd(TestApp.StateEnteredInd msg)
        {
            // copy callbacks to avoid keeping the lock ready in the callbacks somehow
            var callbacksLockFree = _callbacksPool.ToArrayLocked();

            foreach (var cb in callbacksLockFree)
            {
                // Runs synchronously in registration order; an exception from one callback skips
                // the rest.
                cb.StateEnteredInd(this, msg);
            }

            return true;
        }
        #endregion

        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var castedValue = value as T;
            if (castedValue == null)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }

            return castedValue;
        }
    }
}
