/*
 * Slave side of the TestApp protocol. CheckState requests are passed to every registered callback,
 * and the reply goes out through SendCheckStateRsp with the request's sequence id.
 * SendStateEnteredInd announces state changes and needs no reply. Nothing is awaited, so there are
 * no request queues and CancelPendingResponses does nothing.
 */
using System;
using System.Collections.Generic;

using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class TestAppSlave : ProtocolCtrlBase, ITestAppSlave, ITestAppMessageHandler
    {
        /// <summary>
        /// Modified only under a lock on itself, apart from the constructor's first entry.
        /// </summary>
        private readonly List<ITestAppSlaveCallbacks> _callbacksPool = new List<ITestAppSlaveCallbacks>();

        public TestAppSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, ITestAppSlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.TestApp, PtclDirection.Slave)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Pass the sequence id of the CheckStateReq being answered, because the master matches its
        /// pending request by that id.
        /// </summary>
        public void SendCheckStateRsp(ushort sequenceId, bool Success)
        {
            AssertIsRunning();

            TestApp.SendCheckStateRsp(this, sequenceId, Success);
        }

        public void SendStateEnteredInd(TestApp.TestState State)
        {
            AssertIsRunning();
            // Each indication draws a new id, since it replies to nothing.
            TestApp.SendStateEnteredInd(this, _idGenerator.Next(), State);
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // Before a link id above zero is assigned, messages are only logged.
            if (this.LinkId > 0)
            {
                TestApp.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (TestApp)");
            }
        }

        public override void CancelPendingResponses(Exception reason)
        {
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<ITestAppSlaveCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                var castedCallbacks = SafeCast<ITestAppSlaveCallbacks>(callbacks);
                // Only the first equal entry is removed, so an object registered twice needs two
                // calls.
                _callbacksPool.Remove(castedCallbacks);
            }
        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // Cleared before the base teardown, so later requests reach no callback.
                _callbacksPool.Clear();
            }

            base.TearDown(timeout);
        }

        #region Handler interface and handlers
        /// <summary>
        /// True is returned even when no callback is registered. The reply depends on a callback
        /// calling SendCheckStateRsp.
        /// </summary>
        bool ITestAppMessageHandler.TryHandleCheckStateReq(TestApp.CheckStateReq msg)
        {
            // copy callbacks to avoid keeping the lock ready in the callbacks somehow
            var callbacksLockFree = _callbacksPool.ToArrayLocked();

            foreach (var cb in callbacksLockFree)
            {
                cb.CheckStateReq(this, msg);
            }

            return true;
        }

        /// <summary>
        /// Responses and indications are addressed to the master, so both report false.
        /// </summary>
        bool ITestAppMessageHandler.TryHandleCheckStateRsp(TestApp.CheckStateRsp msg)
        {
            return false;
        }

        bool ITestAppMessageHandler.TryHandleStateEnteredInd(TestApp.StateEnteredInd msg)
        {
            return false;
        }
        #endregion

        /// <summary>
        /// An object of the wrong type comes back null from the as cast and is reported as an
        /// ArgumentException naming both types.
        /// </summary>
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
