/*
 * Serves the slave side of the link-control protocol. Requests arriving from the master are handed
 * to every registered callback, and the callbacks answer through the Send*Rsp methods by echoing
 * the request's sequence id. Ping is the only request this side originates, so it keeps a single
 * reply queue keyed by sequence id. Disconnect indications are also forwarded to the callbacks,
 * while every reply type except ping is reported as not handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class LinkControlSlave: ProtocolCtrlBase, ILinkControlSlave, ILinkControlMessageHandler
    {
        // This pool must be synchronized as ToArray could be used to get a snapshot of currently
        // attached climents. Be aware that some protocols could use RegisterCallbacks/UnregisterCallbacks
        // during callback processing, for example when a disconnect indication causes dettaching of a device.
        // This could clobber the callback list enumeration if atacch/detach isn't properly synchronized.
        private readonly List<ILinkControlSlaveCallbacks> _callbacksPool = new List<ILinkControlSlaveCallbacks>();

        /// <summary>
        /// Only pending pings are tracked, so CancelPendingResponses has just this one queue to
        /// cancel.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<LinkControl.PingRsp>> _awaitingPingRsp = new RequestQueue<PendingScalarRequest<LinkControl.PingRsp>>();

        public LinkControlSlave(
            ILinkLayer linkLayer,
            IIdGenerator idGenerator,
            ILog log,
            IExceptionFactory exceptionFactory,
            ILinkControlSlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.LinkControl, PtclDirection.Slave)
        {
            // The constructor's callbacks become the first pool entry and can be removed again by
            // TearDown or UnregisterCallbacks.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        #region ILinkControlSlave
        public IPendingScalarRequest<LinkControl.PingRsp> SendPingReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            // The captured sequenceId is both the id that is sent and the key TryHandlePingRsp
            // matches the reply on.
            return _awaitingPingRsp.Start(sequenceId, timeout, () => LinkControl.SendPingReq(this, sequenceId));
        }

        public void SendPingRsp(ushort sequenceId)
        {
            AssertIsRunning();

            LinkControl.SendPingRsp(this, sequenceId);
        }

        /// <summary>
        /// Replies reuse the sequence id of the request being answered so the master can match
        /// them, and nothing is queued on this side.
        /// </summary>
        public void SendConnectRsp( ushort sequenceId, uint flags, byte llVersion, uint bufsize)
        {
            AssertIsRunning();

            LinkControl.SendConnectRsp(this, sequenceId, flags, llVersion, bufsize);
        }

        public void SendGetLinkTypesRsp( ushort sequenceId, LinkControl.PtclTypesList linkTypes)
        {
            AssertIsRunning();

            LinkControl.SendGetLinkTypesRsp(this, sequenceId, linkTypes);
        }

        public void SendOpenLinkRsp( ushort sequenceId, bool opened, byte linkId, PtclTypes linkType, PtclDirection direction)
        {
            AssertIsRunning();

            LinkControl.SendOpenLinkRsp(this, sequenceId, opened, linkId, linkType, direction);
        }

        public void SendCloseLinkRsp( ushort sequenceId, byte linkId)
        {
            AssertIsRunning();

            LinkControl.SendCloseLinkRsp(this, sequenceId, linkId);
        }

        public void SendGetOpenLinksRsp( ushort sequenceId, LinkControl.LinkList links)
        {
            AssertIsRunning();

            LinkControl.SendGetOpenLinksRsp(this, sequenceId, links);
        }
        #endregion

        #region IProtocolCtrl
        public override void HandleMessage(IStreamReader msg)
        {
            // Decoding happens only when LinkId is above zero; otherwise the message is logged and
            // dropped.
            if (LinkId > 0)
            {
                LinkControl.HandleMessage(this, msg, _log);
                return;
            }

            _log.Info("Spurious message (LinkControl)");
        }

        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingPingRsp.Cancel(reason);
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                // Only objects implementing ILinkControlSlaveCallbacks are accepted, and any other
                // object makes SafeCast throw an ArgumentException.
                _callbacksPool.Add(SafeCast<ILinkControlSlaveCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                // Removes only the first matching entry, and an object that isn't registered is
                // silently ignored.
                _callbacksPool.Remove(SafeCast<ILinkControlSlaveCallbacks>(callbacks));
            }
        }
        #endregion
        
        #region ProtocolCtrlBase
        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // Clearing comes before base.TearDown, and the constructor's callbacks are removed
                // along with the rest.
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

            return true;
        }

        bool ILinkControlMessageHandler.TryHandleConnectReq(LinkControl.ConnectReq msg)
        {
            // Each request from the master is delivered to every callback in the snapshot. The
            // method returns true whether or not any callback sends a reply.
            foreach (var callback in _callbacksPool.ToArrayLocked())
                callback.ConnectReq(this, msg);

            return true;
        }

        bool ILinkControlMessageHandler.TryHandleGetLinkTypesReq(LinkControl.GetLinkTypesReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
                callback.GetLinkTypesReq(this, msg);

            return true;
        }

        bool ILinkControlMessageHandler.TryHandleOpenLinkReq(LinkControl.OpenLinkReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
                callback.OpenLinkReq(this, msg);

            return true;
        }

        bool ILinkControlMessageHandler.TryHandleCloseLinkReq(LinkControl.CloseLinkReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
                callback.CloseLinkReq(this, msg);

            return true;
        }

        bool ILinkControlMessageHandler.TryHandleGetOpenLinksReq(LinkControl.GetOpenLinksReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
                callback.GetOpenLinksReq(this, msg);

            return true;
        }

        bool ILinkControlMessageHandler.TryHandlePingRsp(LinkControl.PingRsp msg)
        {
            // Completes the pending ping with the matching sequence id; the result of Set is the
            // handled flag.
            return _awaitingPingRsp.Set(_log, msg.sequenceId, msg);
        }

        bool ILinkControlMessageHandler.TryHandleConnectRsp(LinkControl.ConnectRsp msg)
        {
            // The slave sends no request other than ping, so this and the other reply types are
            // reported as not handled.
            return false;
        }

        bool ILinkControlMessageHandler.TryHandleGetLinkTypesRsp(LinkControl.GetLinkTypesRsp msg)
        {
            return false;
        }

        bool ILinkControlMessageHandler.TryHandleOpenLinkRsp(LinkControl.OpenLinkRsp msg)
        {
            return false;
        }

        bool ILinkControlMessageHandler.TryHandleCloseLinkRsp(LinkControl.CloseLinkRsp msg)
        {
            return false;
        }

        bool ILinkControlMessageHandler.TryHandleGetOpenLinksRsp(LinkControl.GetOpenLinksRsp msg)
        {
            return false;
        }

        bool ILinkControlMessageHandler.TryHandleDisconnectedInd(LinkControl.DisconnectedInd msg)
        {
            // Every callback in the snapshot hears the indication, including any that another
            // callback unregisters during the loop.
            foreach (var callback in _callbacksPool.ToArrayLocked())
                callback.DisconnectedInd(this, msg);

            return true;
        }
        #endregion

        /// <summary>
        /// Performs the same check as the master's copy: an object not implementing
        /// ILinkControlSlaveCallbacks gets an ArgumentException naming the expected and the actual
        /// type.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var result = value as T;
            if (result == null)
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));

            return result;
        }
    }
}
