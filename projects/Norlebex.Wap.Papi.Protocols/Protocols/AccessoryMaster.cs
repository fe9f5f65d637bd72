/*
 * Implements the requesting side of the Accessory protocol. Each Send*Req method checks that the
 * client runs and draws a new sequence ID. It then starts a pending request in the queue for that
 * response type, handing the queue a lambda that writes the request with that ID. Incoming
 * messages go through HandleMessage to Accessory.HandleMessage, which calls the
 * IAccessoryMessageHandler methods: a response completes the pending request with its sequence ID,
 * and a request is reported as not handled. Callbacks sit in a pool that is changed under a lock
 * on the list.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class AccessoryMaster : ProtocolCtrlBase, IAccessoryMaster, IAccessoryMessageHandler
    {
        #region Fields
        /// <summary>
        /// Starts with the constructor's callbacks; later adds, removes and the clear in TearDown
        /// all lock this list.
        /// </summary>
        readonly List<IAccessoryMasterCallbacks> _callbacksPool = new List<IAccessoryMasterCallbacks>();

        #region PendingScalarRequest Queues
        /// <summary>
        /// One queue per response type, each keyed by sequence ID, so the TryHandle*Rsp methods
        /// below can find the waiting request from msg.sequenceId.
        /// </summary>
        readonly RequestQueue<PendingScalarRequest<Accessory.SetUniqueIdRsp>> _awaitingSetUniqueIdRsp =
            new RequestQueue<PendingScalarRequest<Accessory.SetUniqueIdRsp>>();

        readonly RequestQueue<PendingScalarRequest<Accessory.SetAccTypeVersionRsp>> _awaitingSetAccTypeVersionRsp =
            new RequestQueue<PendingScalarRequest<Accessory.SetAccTypeVersionRsp>>();

        readonly RequestQueue<PendingScalarRequest<Accessory.SetSerialNumberCustomRsp>> _awaitingSetSerialNumberCustomRsp =
            new RequestQueue<PendingScalarRequest<Accessory.SetSerialNumberCustomRsp>>();

        #endregion PendingScalarRequest Queues

        #endregion Fields


        #region Constructors

        public AccessoryMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory,
            IAccessoryMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.Accessory, PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        #endregion

        #region Public Api
        public IPendingScalarRequest<Accessory.SetUniqueIdRsp> SendSetUniqueIdReq(
            int timeout, Byte[] uniqueID)
        {
            AssertIsRunning();

            // The same ID keys the pending request and goes into the outgoing request, so the
            // matching response can be found by its sequenceId.
            var sequenceId = _idGenerator.Next();
            return _awaitingSetUniqueIdRsp.Start(sequenceId, timeout, () =>
                Accessory.SendSetUniqueIdReq(
                this, sequenceId, uniqueID)
                );
        }

        public IPendingScalarRequest<Accessory.SetAccTypeVersionRsp> SendSetAccTypeVersionReq(
            int timeout, Byte[] ownType, Byte[] ownVersion)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            // Same pattern as SendSetUniqueIdReq; ownType and ownVersion go into the request
            // unchanged.
            return _awaitingSetAccTypeVersionRsp.Start(sequenceId, timeout, () =>
                Accessory.SendSetAccTypeVersionReq(
                this, sequenceId, ownType, ownVersion)
                );
        }

        public IPendingScalarRequest<Accessory.SetSerialNumberCustomRsp> SendSetSerialNumberCustomReq(
            int timeout, Byte[] serialNumberCustom)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            // Same pattern again, with its own queue, so responses of the three kinds never
            // complete one another's requests.
            return _awaitingSetSerialNumberCustomRsp.Start(sequenceId, timeout, () =>
                Accessory.SendSetSerialNumberCustomReq(
                this, sequenceId, serialNumberCustom)
                );
        }

        #endregion

        public override void HandleMessage(IStreamReader msg)
        {
            // A nonzero LinkId exists only after TryRun has assigned one (16 or above); with 0, as
            // in NotRunning, the message is logged and dropped.
            if (LinkId > 0)
            {
                //first byte should be protocol id ( as it has been entered into the linkId
                Accessory.HandleMessage(
                    this, msg, _log);
                return;
            }
            _log.Info("Spurious message (Accessory)");
        }

        public override void CancelPendingResponses(Exception reason)
        {
            // The same reason goes to all three queues, so no response type keeps a request
            // waiting.
            _awaitingSetUniqueIdRsp.Cancel(reason);
            _awaitingSetAccTypeVersionRsp.Cancel(reason);
            _awaitingSetSerialNumberCustomRsp.Cancel(reason);
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            // SafeCast throws ArgumentException for callbacks that are not
            // IAccessoryMasterCallbacks, so the pool holds only that type.
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
                _callbacksPool.Add(SafeCast<IAccessoryMasterCallbacks>(callbacks));
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            // List.Remove does nothing for a callback that is not in the pool.
            lock (_callbacksPool)
                _callbacksPool.Remove(SafeCast<IAccessoryMasterCallbacks>(callbacks));
        }

        public override void TearDown(int timeout)
        {
            // The pool is emptied before the base teardown runs.
            lock (_callbacksPool)
                _callbacksPool.Clear();

            base.TearDown(timeout);
        }

        #region IAccessoryMessageHandler
        bool IAccessoryMessageHandler.TryHandleSetUniqueIdReq(Accessory.SetUniqueIdReq msg)
        {
            // The master only sends requests; returning false reports an incoming request as not
            // handled.
            return false; // we only accept RSP 
        }

        bool IAccessoryMessageHandler.TryHandleSetAccTypeVersionReq(
            Accessory.SetAccTypeVersionReq msg)
        {
            return false; // we only accept RSP 

        }

        bool IAccessoryMessageHandler.TryHandleSetSerialNumberCustomReq(
            Accessory.SetSerialNumberCustomReq msg)
        {
            return false; // we only accept RSP 

        }



        bool IAccessoryMessageHandler.TryHandleSetUniqueIdRsp(
            Accessory.SetUniqueIdRsp msg)
        {
            // The queue's Set result is returned as the handled flag for this response.
            return _awaitingSetUniqueIdRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IAccessoryMessageHandler.TryHandleSetAccTypeVersionRsp(
            Accessory.SetAccTypeVersionRsp msg)
        {
            return _awaitingSetAccTypeVersionRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IAccessoryMessageHandler.TryHandleSetSerialNumberCustomRsp(
            Accessory.SetSerialNumberCustomRsp msg)
        {
            return _awaitingSetSerialNumberCustomRsp.Set(_log, msg.sequenceId, msg);
        }

        #endregion


        /// <summary>
        /// A null value fails in Guard; an object of another type throws ArgumentException naming
        /// both the expected and the received type names.
        /// </summary>
        static T SafeCast<T>(object value)
            where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var ret = value as T;
            if (ret == null)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }
            return ret;
        }

    }
}
