/*
 * Drives the master side of the link-control protocol over a link layer: it sends requests,
 * matches replies back to them by sequence id, and passes incoming ping requests to registered
 * callbacks. Each request method draws a fresh id from the id generator and parks a pending
 * request in the queue for that reply type. HandleMessage passes this instance to
 * LinkControl.HandleMessage as the message handler, and the explicit reply methods complete the
 * queued entry whose id matches. Replies carrying lists are first merged from fragments in an
 * accumulator. The callback pool is shared between registration calls and message handling, so
 * both go through the lock on the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class LinkControlMaster: ProtocolCtrlBase, ILinkControlMaster, ILinkControlMessageHandler
    {
        // This pool must be synchronized as ToArray could be used to get a snapshot of currently
        // attached climents. Be aware that some protocols could use RegisterCallbacks/UnregisterCallbacks
        // during callback processing, for example when a disconnect indication causes dettaching of a device.
        // This could clobber the callback list enumeration if atacch/detach isn't properly synchronized.
        private readonly List<ILinkControlMasterCallbacks> _callbacksPool = new List<ILinkControlMasterCallbacks>();

        /// <summary>
        /// Collects GetLinkTypesRsp fragments by sequence id until AddFragment yields the combined
        /// reply; only then is the awaiting request completed.
        /// </summary>
        private readonly ListMessageAccumulator<LinkControl.GetLinkTypesRsp, LinkControl.PtclTypeAndDir> _accumulatingGetLinkTypesRsp =
            new ListMessageAccumulator<LinkControl.GetLinkTypesRsp, LinkControl.PtclTypeAndDir>();

        /// <summary>
        /// Collects GetOpenLinksRsp fragments in the same way, for the list of open links.
        /// </summary>
        private readonly ListMessageAccumulator<LinkControl.GetOpenLinksRsp, LinkControl.Link> _accumulatingGetOpenLinksRsp =
            new ListMessageAccumulator<LinkControl.GetOpenLinksRsp, LinkControl.Link>();

        /// <summary>
        /// There is one queue per reply type, and its entries are keyed by the sequence id sent in
        /// the request, so a reply completes only the entry carrying its own id.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<LinkControl.PingRsp>> _awaitingPingRsp = new RequestQueue<PendingScalarRequest<LinkControl.PingRsp>>();

        private readonly RequestQueue<PendingScalarRequest<LinkControl.ConnectRsp>> _awaitingConnectRsp = new RequestQueue<PendingScalarRequest<LinkControl.ConnectRsp>>();

        private readonly RequestQueue<PendingScalarRequest<LinkControl.GetLinkTypesRsp>> _awaitingGetLinkTypesRsp =
            new RequestQueue<PendingScalarRequest<LinkControl.GetLinkTypesRsp>>();

        private readonly RequestQueue<PendingScalarRequest<LinkControl.OpenLinkRsp>> _awaitingOpenLinkRsp = new RequestQueue<PendingScalarRequest<LinkControl.OpenLinkRsp>>();

        private readonly RequestQueue<PendingScalarRequest<LinkControl.CloseLinkRsp>> _awaitingCloseLinkRsp = new RequestQueue<PendingScalarRequest<LinkControl.CloseLinkRsp>>();

        private readonly RequestQueue<PendingScalarRequest<LinkControl.GetOpenLinksRsp>> _awaitingGetOpenLinksRsp =
            new RequestQueue<PendingScalarRequest<LinkControl.GetOpenLinksRsp>>();

        public LinkControlMaster(
            ILinkLayer linkLayer,
            IIdGenerator idGenerator,
            ILog log,
            IExceptionFactory exceptionFactory,
            ILinkControlMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.LinkControl, PtclDirection.Master)
        {
            // The checked argument itself is what gets added, so the constructor's callbacks
            // become the first pool entry.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        #region ILinkControlMaster
        /// <summary>
        /// Every request method follows the same order: fail if not running, draw a new sequence
        /// id, then hand the send to Start as a delegate together with that id and the timeout. The
        /// lambda captures the same sequenceId, so the id put on the wire equals the queue key the
        /// reply is matched against.
        /// </summary>
        public IPendingScalarRequest<LinkControl.PingRsp> SendPingReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            return _awaitingPingRsp.Start(sequenceId, timeout, () => LinkControl.SendPingReq(this, sequenceId));
        }

        public IPendingScalarRequest<LinkControl.ConnectRsp> SendConnectReq( int timeout, uint flags, byte llVersion, uint bufsize)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            return _awaitingConnectRsp.Start(sequenceId, timeout, () => LinkControl.SendConnectReq(this, sequenceId, flags, llVersion, bufsize));
        }

        public IPendingScalarRequest<LinkControl.GetLinkTypesRsp> SendGetLinkTypesReq( int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            return _awaitingGetLinkTypesRsp.Start(sequenceId, timeout, () => LinkControl.SendGetLinkTypesReq(this, sequenceId));
        }

        public IPendingScalarRequest<LinkControl.OpenLinkRsp> SendOpenLinkReq( int timeout, byte linkId, PtclTypes linkType, PtclDirection direction)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            return _awaitingOpenLinkRsp.Start(sequenceId, timeout, () => LinkControl.SendOpenLinkReq(this, sequenceId, linkId, linkType, direction));
        }

        public IPendingScalarRequest<LinkControl.CloseLinkRsp> SendCloseLinkReq( int timeout, byte linkId)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            return _awaitingCloseLinkRsp.Start(sequenceId, timeout, () => LinkControl.SendCloseLinkReq(this, sequenceId, linkId));
        }

        public IPendingScalarRequest<LinkControl.GetOpenLinksRsp> SendGetOpenLinksReq( int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            return _awaitingGetOpenLinksRsp.Start(sequenceId, timeout, () => LinkControl.SendGetOpenLinksReq(this, sequenceId));
        }

        /// <summary>
        /// Answers a peer's ping by echoing its sequence id; nothing is queued because no reply
        /// follows.
        /// </summary>
        public void SendPingRsp(ushort sequenceId)
        {
            AssertIsRunning();

            LinkControl.SendPingRsp(this, sequenceId);
        }

        public void SendDisconnectedInd(uint flags)
        {
            AssertIsRunning();

            // An indication takes a fresh id but, unlike the requests, registers nothing to await.
            LinkControl.SendDisconnectedInd(this, _idGenerator.Next(), flags);
        }
        #endregion

        #region IProtocolCtrl
        public override void HandleMessage(IStreamReader msg)
        {
            // Messages are decoded only when LinkId is above zero; at zero they are logged as
            // spurious and dropped.
            if (LinkId > 0)
            {
                // This instance is passed in as the ILinkControlMessageHandler, so decoded
                // messages come back through the explicit TryHandle methods below.
                LinkControl.HandleMessage(this, msg, _log);
                return;
            }

            _log.Info("Spurious message (LinkControl)");
        }

        public override void CancelPendingResponses(Exception reason)
        {
            // Every reply queue is cancelled with the same reason, so all six kinds of pending
            // request end together.
            _awaitingPingRsp.Cancel(reason);
            _awaitingConnectRsp.Cancel(reason);
            _awaitingGetLinkTypesRsp.Cancel(reason);
            _awaitingOpenLinkRsp.Cancel(reason);
            _awaitingCloseLinkRsp.Cancel(reason);
            _awaitingGetOpenLinksRsp.Cancel(reason);
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                // SafeCast rejects callbacks that don't implement ILinkControlMasterCallbacks with
                // an ArgumentException. List.Add accepts duplicates, so an object registered twice
                // is called twice per message.
                _callbacksPool.Add(SafeCast<ILinkControlMasterCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                // List.Remove drops only the first matching entry and does nothing if the object
                // isn't registered.
                _callbacksPool.Remove(SafeCast<ILinkControlMasterCallbacks>(callbacks));
            }
        }
        #endregion

        #region ProtocolCtrlBase
        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // Clearing also drops the callbacks given to the constructor, and it is done
                // before the base teardown runs.
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }
        #endregion

        #region ILinkControlMessageHandler
        bool ILinkControlMessageHandler.TryHandlePingReq(LinkControl.PingReq msg)
        {
            // looks a bit frightening but that's thread-safe as a snapshot is taken under the lock
            // Within callbacks there could be UnregisterCallbacks or RegisterCallbacks calls!
            foreach (var callback in _callbacksPool.ToArrayLocked())
                callback.PingReq(this, msg);

            // Returns true once the snapshot has been walked, even when the pool is empty.
            return true;
        }

        bool ILinkControlMessageHandler.TryHandleConnectReq(LinkControl.ConnectReq msg)
        {
            // A master doesn't serve link requests, so this and the other request handlers return
            // false to report the message as not handled.
            return false;
        }

        bool ILinkControlMessageHandler.TryHandleGetLinkTypesReq(LinkControl.GetLinkTypesReq msg)
        {
            return false;
        }

        bool ILinkControlMessageHandler.TryHandleOpenLinkReq(LinkControl.OpenLinkReq msg)
        {
            return false;
        }

        bool ILinkControlMessageHandler.TryHandleCloseLinkReq(LinkControl.CloseLinkReq msg)
        {
            return false;
        }

        bool ILinkControlMessageHandler.TryHandleGetOpenLinksReq(LinkControl.GetOpenLinksReq msg)
        {
            return false;
        }

        bool ILinkControlMessageHandler.TryHandlePingRsp(LinkControl.PingRsp msg)
        {
            // Completes the pending ping whose sequence id equals msg.sequenceId; the result of
            // Set becomes the handled flag.
            return _awaitingPingRsp.Set(_log, msg.sequenceId, msg);
        }

        bool ILinkControlMessageHandler.TryHandleConnectRsp(LinkControl.ConnectRsp msg)
        {
            return _awaitingConnectRsp.Set(_log, msg.sequenceId, msg);
        }

        bool ILinkControlMessageHandler.TryHandleGetLinkTypesRsp(LinkControl.GetLinkTypesRsp msg)
        {
            // AddFragment returns null while fragments are still missing, and that case returns
            // true because the fragment was consumed. Once the reply is complete, the merged
            // message replaces msg and completes the pending request by its sequence id.
            var acc = _accumulatingGetLinkTypesRsp.AddFragment(msg.sequenceId, msg, _log);
            if (acc != null)
            {
                msg = acc;
                return _awaitingGetLinkTypesRsp.Set(_log, msg.sequenceId, msg);
            }

            return true;
        }

        bool ILinkControlMessageHandler.TryHandleOpenLinkRsp(LinkControl.OpenLinkRsp msg)
        {
            return _awaitingOpenLinkRsp.Set(_log, msg.sequenceId, msg);
        }

        bool ILinkControlMessageHandler.TryHandleCloseLinkRsp(LinkControl.CloseLinkRsp msg)
        {
            return _awaitingCloseLinkRsp.Set(_log, msg.sequenceId, msg);
        }

        bool ILinkControlMessageHandler.TryHandleGetOpenLinksRsp(LinkControl.GetOpenLinksRsp msg)
        {
            // Follows the same fragment handling as GetLinkTypesRsp, applied to the open-links
            // list.
            var acc = _accumulatingGetOpenLinksRsp.AddFragment(msg.sequenceId, msg, _log);
            if (acc != null)
            {
                msg = acc;
                return _awaitingGetOpenLinksRsp.Set(_log, msg.sequenceId, msg);
            }

            return true;
        }

        bool ILinkControlMessageHandler.TryHandleDisconnectedInd(LinkControl.DisconnectedInd msg)
        {
            // Disconnect indications are acted on only by the slave side; here they are reported
            // as not handled.
            return false;
        }
        #endregion

        /// <summary>
        /// Narrows a generic callbacks object to the interface this side needs. For example,
        /// passing an object that implements only ILinkControlSlaveCallbacks to the master's
        /// RegisterCallbacks throws an ArgumentException naming both types.
        /// </summary>
        private static T SafeCast<T>(object value) where T: class
        {
            Guard.ArgumentNotNull(value, "value");
            var result = value as T;
            if (result == null)
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name,value.GetType().Name));

            return result;
        }
    }
}
