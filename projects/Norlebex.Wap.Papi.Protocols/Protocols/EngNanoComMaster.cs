/*
 * Master side of EngNanoCom: it sends the two request kinds, tracks each outstanding request by
 * sequence id in a RequestQueue for that kind, and completes it when the matching response is
 * parsed by HandleMessage. Incoming requests are declined, so the protocol parser logs them as
 * spurious. It keeps a pool of master callbacks that is changed under a lock on registration,
 * removal and teardown.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;


namespace Norlebex.Wap.Papi.Protocols
{
    public class EngNanoComMaster : ProtocolCtrlBase, IEngNanoComMaster, IEngNanoComMessageHandler
    {
        /// <summary>
        /// The constructor adds the first entry; after that, the pool changes only under a lock on
        /// the list itself.
        /// </summary>
        readonly List<IEngNanoComMasterCallbacks> _callbacksPool = new List<IEngNanoComMasterCallbacks>();

        #region Awaiting Simulate Button Press Response

        readonly RequestQueue<PendingScalarRequest<EngNanoCom.SimulateButtonPressRsp>> _awaitingSimulateButtonPressRsp = new RequestQueue<PendingScalarRequest<EngNanoCom.SimulateButtonPressRsp>>();

        /// <summary>
        /// The lambda captures the sequenceId taken from the generator, so the request written to
        /// the wire carries the same id that Start uses as the queue key; the returned handle is
        /// completed through TryHandleSimulateButtonPressRsp.
        /// </summary>
        public IPendingScalarRequest<EngNanoCom.SimulateButtonPressRsp> SendSimulateButtonPressReq(int timeout, EngNanoCom.ButtonId buttonId, EngNanoCom.ButtonPressType buttonPressType)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingSimulateButtonPressRsp.Start(sequenceId, timeout, () => EngNanoCom.SendSimulateButtonPressReq(this, sequenceId, buttonId, buttonPressType));
        }

        #endregion

        #region Awaiting Check Model State Response

        readonly RequestQueue<PendingScalarRequest<EngNanoCom.CheckModelStateRsp>> _awaitingCheckModelStateRsp = new RequestQueue<PendingScalarRequest<EngNanoCom.CheckModelStateRsp>>();

        public IPendingScalarRequest<EngNanoCom.CheckModelStateRsp> SendCheckModelStateReq(int timeout, EngNanoCom.ModelState modelState)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingCheckModelStateRsp.Start(sequenceId, timeout, () => EngNanoCom.SendCheckModelStateReq(this, sequenceId, modelState));
        }

        #endregion

        public EngNanoComMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IEngNanoComMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngNanoCom, PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // Messages are parsed only while LinkId is positive; otherwise the stream is logged
            // and left unread.
            if (LinkId > 0)
                EngNanoCom.HandleMessage(this, msg, _log);
            else
                _log.Info("Spurious message (EngNanoCom)");
        }

        /// <summary>
        /// Cancels the requests still waiting in both queues, passing reason to each queue.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingSimulateButtonPressRsp.Cancel(reason);
            _awaitingCheckModelStateRsp.Cancel(reason);
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            // SafeCast throws for an object that does not implement IEngNanoComMasterCallbacks, so
            // nothing is added; registering the same object twice stores it twice, and each
            // Unregister removes one copy.
            lock (_callbacksPool) { _callbacksPool.Add(SafeCast<IEngNanoComMasterCallbacks>(callbacks)); }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) { _callbacksPool.Remove(SafeCast<IEngNanoComMasterCallbacks>(callbacks)); }
        }

        public override void TearDown(int timeout)
        {
            // The pool is emptied before the base teardown runs.
            lock (_callbacksPool) { _callbacksPool.Clear(); }
            base.TearDown(timeout);
        }

        bool IEngNanoComMessageHandler.TryHandleSimulateButtonPressReq(EngNanoCom.SimulateButtonPressReq msg)
        {
            // unsupported by Master
            return false;
        }

        bool IEngNanoComMessageHandler.TryHandleCheckModelStateReq(EngNanoCom.CheckModelStateReq msg)
        {
            // unsupported by Master
            return false;
        }

        /// <summary>
        /// The value Set returns becomes the handled flag; false makes HandleMessage log the
        /// response as spurious.
        /// </summary>
        bool IEngNanoComMessageHandler.TryHandleSimulateButtonPressRsp(EngNanoCom.SimulateButtonPressRsp msg)
        {
            return _awaitingSimulateButtonPressRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngNanoComMessageHandler.TryHandleCheckModelStateRsp(EngNanoCom.CheckModelStateRsp msg)
        {
            return _awaitingCheckModelStateRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// Returns value as T, or throws an ArgumentException naming the expected and received type
        /// names; a null value fails at the guard first.
        /// </summary>
        static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var casted = value as T;
            if (casted == null)
                throw new ArgumentException((Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name)));
            return casted;
        }
    }
}
