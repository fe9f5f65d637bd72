/*
 * Runs the master side of RelayVersion: it asks the remote side for its API version and matches
 * each reply to the request that caused it. Each request gets a new id from the id generator and
 * is registered in a request queue under that id with a timeout. When a response is decoded, its
 * sequence id is looked up in that queue to complete the caller's pending request. Cancelling
 * pending responses and tearing down are the ways outstanding requests are ended early.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Lib;

namespace Norlebex.Wap.Papi.Protocols
{
    public class RelayVersionMaster : ProtocolCtrlBase, IRelayVersionMaster, IRelayVersionMessageHandler
    {
        private readonly List<IRelayVersionMasterCallbacks> _callbacksPool = new List<IRelayVersionMasterCallbacks>();
        /// <summary>
        /// Pending GetApiVersion requests, keyed by the sequence id sent on the wire, so each
        /// response completes only the request with the same id.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<RelayVersion.GetApiVersionRsp>> _awaitingGetApiVersionRsp = new RequestQueue<PendingScalarRequest<RelayVersion.GetApiVersionRsp>>();

        public RelayVersionMaster(
            ILinkLayer linkLayer,
            IIdGenerator idGenerator,
            ILog log,
            IExceptionFactory exceptionFactory,
            IRelayVersionMasterCallbacks callbacks
        ) : base(
            linkLayer,
            idGenerator,
            log,
            exceptionFactory,
            PtclTypes.RelayVersion,
            PtclDirection.Master
        )
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// The id is drawn once and used both as the queue key and as the sequenceId written into
        /// the request. The send itself is given to Start as a delegate along with the id and
        /// timeout. The caller gets back a pending request object to wait on.
        /// </summary>
        public IPendingScalarRequest<RelayVersion.GetApiVersionRsp> SendGetApiVersionReq(int timeout)
        {
            AssertIsRunning();

            var id = _idGenerator.Next();
            return _awaitingGetApiVersionRsp.Start<RelayVersion.GetApiVersionRsp>(id, timeout, delegate { RelayVersion.SendGetApiVersionReq(this, id); });
        }

        public override void HandleMessage(IStreamReader msg)
        {
            if(LinkId > 0) RelayVersion.HandleMessage(this, msg, _log);
            else _log.Info("Spurious message (RelayVersion)");
        }

        public override void CancelPendingResponses(Exception reason)
        {
            // Ends every pending GetApiVersion request with the given reason.
            _awaitingGetApiVersionRsp.Cancel(reason);
        }

        /// <summary>
        /// SafeCast throws ArgumentException when the object is not an
        /// IRelayVersionMasterCallbacks, so nothing of the wrong type is stored. Registering the
        /// same object twice adds it twice.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) _callbacksPool.Add(SafeCast<IRelayVersionMasterCallbacks>(callbacks));
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) _callbacksPool.Remove(SafeCast<IRelayVersionMasterCallbacks>(callbacks));
        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool) _callbacksPool.Clear();
            base.TearDown(timeout);
        }

        bool IRelayVersionMessageHandler.TryHandleGetApiVersionReq(RelayVersion.GetApiVersionReq msg)
        {
            // A master does not answer version requests, so an incoming request is reported as
            // unhandled and RelayVersion.HandleMessage logs it as spurious.
            return false;
        }

        bool IRelayVersionMessageHandler.TryHandleGetApiVersionRsp(RelayVersion.GetApiVersionRsp msg)
        {
            // The result of Set becomes the handled flag. A response whose sequence id has no
            // entry in the queue therefore reaches the spurious-message warning in
            // RelayVersion.HandleMessage.
            return _awaitingGetApiVersionRsp.Set(_log, msg.sequenceId, msg);
        }

        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var he = value as T;
            if(he == null) throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            return he;
        }
    }
}
