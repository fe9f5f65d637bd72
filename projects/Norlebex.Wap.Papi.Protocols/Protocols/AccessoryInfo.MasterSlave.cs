/*
 * Two sides of the AccessoryInfo protocol built on ProtocolCtrlBase. The master takes a sequence
 * id from the shared generator for each AccInfoReq or AccDescrReq and parks the request in a
 * RequestQueue. Incoming messages go to AccessoryInfo.HandleMessage with this object as handler,
 * and the response handlers complete the queued request whose sequence id matches. The slave does
 * the reverse: each incoming request is handed to every registered callback, and the answer is
 * sent with SendAccInfoRsp or SendAccDescrRsp. Each side's callback list is guarded by a lock and
 * is cleared on TearDown before the base teardown runs.
 */
using System;

using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// AccessoryInfoMaster protocol implementation.
    /// </summary>
    public class AccessoryInfoMaster : ProtocolCtrlBase, IAccessoryInfoMaster, IAccessoryInfoMessageHandler
    {
        /// <summary>
        /// The constructor's callbacks become the first entry of the pool; the base is told this is
        /// the Master direction of PtclTypes.AccessoryInfo.
        /// </summary>
        public AccessoryInfoMaster(LinkLayer.ILinkLayer linkLayer, IIdGenerator idGenerator, Lib.ILog log, Lib.IExceptionFactory exceptionFactory, IAccessoryInfoMasterCallbacks callbacks) :
            base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.AccessoryInfo, PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }


        public IPendingScalarRequest<AccessoryInfo.AccInfoRsp> SendAccInfoReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            // Start receives the id, the timeout and a lambda that sends the request with that
            // same id. The response later reaches TryHandleAccInfoRsp and is matched by
            // msg.sequenceId.
            return _awaitingAccInfoRsp.Start(sequenceId, timeout, () => AccessoryInfo.SendAccInfoReq(this, sequenceId));
        }


        public IPendingScalarRequest<AccessoryInfo.AccDescrRsp> SendAccDescrReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingAccDescrRsp.Start(sequenceId, timeout, () => AccessoryInfo.SendAccDescrReq(this, sequenceId));
        }


        #region Overrides of ProtocolCtrl

        public override void HandleMessage(LinkLayer.IStreamReader msg)
        {
            // Messages that arrive while LinkId is 0 are logged and dropped without decoding.
            if (LinkId > 0)
            {
                AccessoryInfo.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (AccessoryInfo)");
            }
        }


        /// <summary>
        /// Fails every waiting request of both kinds with the given exception.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingAccInfoRsp.Cancel(reason);
            _awaitingAccDescrRsp.Cancel(reason);
        }


        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                // SafeCast rejects callbacks that are not IAccessoryInfoMasterCallbacks. List.Add
                // accepts duplicates, so an object registered twice stays in the pool twice.
                _callbacksPool.Add(SafeCast<IAccessoryInfoMasterCallbacks>(callbacks));
            }
        }


        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                // List.Remove drops only the first occurrence of a callback registered more than
                // once.
                _callbacksPool.Remove(SafeCast<IAccessoryInfoMasterCallbacks>(callbacks));
            }
        }


        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // The pool is emptied before base.TearDown runs.
                _callbacksPool.Clear();
            }

            base.TearDown(timeout);
        }

        #endregion

        #region Implementation of IAccessoryInfoMessageHandler

        bool IAccessoryInfoMessageHandler.TryHandleAccInfoReq(AccessoryInfo.AccInfoReq msg)
        {
            // The master side does not serve requests, so it reports them as not handled.
            return false;
        }


        bool IAccessoryInfoMessageHandler.TryHandleAccDescrReq(AccessoryInfo.AccDescrReq msg)
        {
            return false;
        }


        bool IAccessoryInfoMessageHandler.TryHandleAccInfoRsp(AccessoryInfo.AccInfoRsp msg)
        {
            // Set looks up the queued request by sequenceId and its result is returned unchanged.
            // Example: a response carrying id 105 completes the request started with id 105.
            return _awaitingAccInfoRsp.Set(_log, msg.sequenceId, msg);
        }


        bool IAccessoryInfoMessageHandler.TryHandleAccDescrRsp(AccessoryInfo.AccDescrRsp msg)
        {
            return _awaitingAccDescrRsp.Set(_log, msg.sequenceId, msg);
        }

        #endregion


        /// <summary>
        /// A null value fails in Guard. A value of the wrong type throws ArgumentException naming
        /// the expected and received type names, for example when slave callbacks are registered on
        /// a master.
        /// </summary>
        static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");

            var result = value as T;
            if (result == null)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }

            return result;
        }


        readonly System.Collections.Generic.List<IAccessoryInfoMasterCallbacks> _callbacksPool = new System.Collections.Generic.List<IAccessoryInfoMasterCallbacks>();
        readonly RequestQueue<PendingScalarRequest<AccessoryInfo.AccInfoRsp>> _awaitingAccInfoRsp = new RequestQueue<PendingScalarRequest<AccessoryInfo.AccInfoRsp>>();
        readonly RequestQueue<PendingScalarRequest<AccessoryInfo.AccDescrRsp>> _awaitingAccDescrRsp = new RequestQueue<PendingScalarRequest<AccessoryInfo.AccDescrRsp>>();
    }


    /// <summary>
    /// AccessoryInfoSlave protocol implementation.
    /// </summary>
    public class AccessoryInfoSlave : ProtocolCtrlBase, IAccessoryInfoSlave, IAccessoryInfoMessageHandler
    {
        /// <summary>
        /// Same setup as the master, but with the Slave direction and slave callbacks.
        /// </summary>
        public AccessoryInfoSlave(LinkLayer.ILinkLayer linkLayer, IIdGenerator idGenerator, Lib.ILog log, Lib.IExceptionFactory exceptionFactory, IAccessoryInfoSlaveCallbacks callbacks) :
            base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.AccessoryInfo, PtclDirection.Slave)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }


        /// <summary>
        /// The master pairs this response with its request by sequenceId, so callers pass the id of
        /// the AccInfoReq being answered.
        /// </summary>
        public void SendAccInfoRsp(ushort sequenceId, byte status, byte[] baseType, byte[] baseVersion, byte[] uniqueID, byte[] ownType, byte[] ownVersion)
        {
            AssertIsRunning();
            AccessoryInfo.SendAccInfoRsp(this, sequenceId, status, baseType, baseVersion, uniqueID, ownType, ownVersion);
        }


        public void SendAccDescrRsp(ushort sequenceId, byte status, byte[] baseType, byte[] baseVersion, byte[] uniqueID, byte[] ownType, byte[] ownVersion, byte[] hardwareId, byte[] serialNumberCustom, byte[] spareVersion, byte flags)
        {
            AssertIsRunning();
            AccessoryInfo.SendAccDescrRsp(this, sequenceId, status, baseType, baseVersion, uniqueID, ownType, ownVersion, hardwareId, serialNumberCustom, spareVersion, flags);
        }


        #region Overrides of ProtocolCtrl

        public override void HandleMessage(LinkLayer.IStreamReader msg)
        {
            if (LinkId > 0)
            {
                AccessoryInfo.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (AccessoryInfo)");
            }
        }


        /// <summary>
        /// Left empty because the slave sends no requests of its own, so nothing waits for a
        /// response.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        }


        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<IAccessoryInfoSlaveCallbacks>(callbacks));
            }
        }


        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<IAccessoryInfoSlaveCallbacks>(callbacks));
            }
        }


        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }

            base.TearDown(timeout);
        }

        #endregion


        #region Implementation of IAccessoryInfoMessageHandler

        bool IAccessoryInfoMessageHandler.TryHandleAccInfoReq(AccessoryInfo.AccInfoReq msg)
        {
            // Every registered callback gets the request. Callbacks are invoked directly, so an
            // exception from one stops the remaining callbacks and leaves this method. True is
            // returned even when no callback is registered.
            foreach (var callback in _callbacksPool.ToArrayLocked())
            {
                callback.AccInfoReq(this, msg);
            }

            return true;
        }


        bool IAccessoryInfoMessageHandler.TryHandleAccDescrReq(AccessoryInfo.AccDescrReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
            {
                callback.AccDescrReq(this, msg);
            }

            return true;
        }


        bool IAccessoryInfoMessageHandler.TryHandleAccInfoRsp(AccessoryInfo.AccInfoRsp msg)
        {
            // The slave side does not expect responses, so it reports them as not handled.
            return false;
        }


        bool IAccessoryInfoMessageHandler.TryHandleAccDescrRsp(AccessoryInfo.AccDescrRsp msg)
        {
            return false;
        }

        #endregion


        static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");

            var result = value as T;
            if (result == null)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }

            return result;
        }


        /// <summary>
        /// Holds the constructor's callbacks plus any registered later; emptied by TearDown.
        /// </summary>
        readonly System.Collections.Generic.List<IAccessoryInfoSlaveCallbacks> _callbacksPool = new System.Collections.Generic.List<IAccessoryInfoSlaveCallbacks>();
    }
}
