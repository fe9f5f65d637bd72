/*
 * Implements the answering side of the Accessory protocol. HandleMessage passes incoming messages
 * to Accessory.HandleMessage, which calls the IAccessoryMessageHandler methods. Each request is
 * passed to every registered callback in turn, and callbacks can answer through the Send*Rsp
 * methods with the request's sequence ID and a status. Responses are reported as not handled, and
 * since no requests go out, there is nothing pending to cancel.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{

    public class AccessorySlave : ProtocolCtrlBase,
        IAccessorySlave, IAccessoryMessageHandler
    {
        #region Fields
        /// <summary>
        /// Holds the constructor's callbacks plus any registered later; it is changed under a lock
        /// on the list and read through locked copies in the request handlers.
        /// </summary>
        readonly List<IAccessorySlaveCallbacks> _callbacksPool = new List<IAccessorySlaveCallbacks>();
        #endregion Fields


        public AccessorySlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IAccessorySlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.Accessory, PtclDirection.Slave)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        #region Public Sender Functions
        /// <summary>
        /// The sequenceId should be the one from the received request, because the master completes
        /// its pending request by the sequenceId of the response.
        /// </summary>
        public void SendSetUniqueIdRsp(UInt16 sequenceId, Byte status)
        {
            AssertIsRunning();
            Accessory.SendSetUniqueIdRsp(
                this, sequenceId, status);
        }

        public void SendSetAccTypeVersionRsp(UInt16 sequenceId, Byte status)
        {
            AssertIsRunning();
            Accessory.SendSetAccTypeVersionRsp(
                this, sequenceId, status);
        }

        public void SendSetSerialNumberCustomRsp(UInt16 sequenceId, Byte status)
        {
            AssertIsRunning();
            Accessory.SendSetSerialNumberCustomRsp(
                this, sequenceId, status);
        }
        #endregion

        public override void HandleMessage(IStreamReader msg)
        {
            // A nonzero LinkId exists only once a link ID has been set; with 0 the message is
            // logged and dropped.
            if (LinkId > 0)
            {
                //first byte should be protocol id ( as it has been entered into the linkId
                Accessory.HandleMessage(
                    this, msg, _log);
                return;
            }
            _log.Info("Spurious message (Accessory)");
        }

        /// <summary>
        /// This side sends only responses, so it keeps no pending requests that could wait.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            // nothing to do here
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            // SafeCast throws ArgumentException for callbacks that are not
            // IAccessorySlaveCallbacks.
            lock (_callbacksPool)
                _callbacksPool.Add(SafeCast<IAccessorySlaveCallbacks>(callbacks));
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            // List.Remove does nothing for a callback that is not in the pool.
            lock (_callbacksPool)
                _callbacksPool.Remove(SafeCast<IAccessorySlaveCallbacks>(callbacks));
        }

        public override void TearDown(int timeout)
        {
            // After the pool is cleared, incoming requests reach no callback but are still
            // reported as handled.
            lock (_callbacksPool)
                _callbacksPool.Clear();

            base.TearDown(timeout);
        }

        #region IAccessoryMessageHandler
        bool IAccessoryMessageHandler.TryHandleSetUniqueIdReq(Accessory.SetUniqueIdReq msg)
        {
            // A copy of the pool, taken under the lock that the pool changes use, is iterated, so a
            // callback may register or unregister callbacks without breaking the loop.
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                // A callback that throws ends the loop, so later callbacks miss this request and
                // the exception leaves this method.
                cb.SetUniqueIdReq(this, msg);
            }
            // True is returned even when the pool is empty.
            return true;
        }

        bool IAccessoryMessageHandler.TryHandleSetAccTypeVersionReq(
            Accessory.SetAccTypeVersionReq msg)
        {
            // Same locked-copy iteration as TryHandleSetUniqueIdReq.
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.SetAccTypeVersionReq(this, msg);
            }
            return true;
        }

        bool IAccessoryMessageHandler.TryHandleSetSerialNumberCustomReq(
            Accessory.SetSerialNumberCustomReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.SetSerialNumberCustomReq(this, msg);
            }
            return true;
        }


        bool IAccessoryMessageHandler.TryHandleSetUniqueIdRsp(Accessory.SetUniqueIdRsp msg)
        {
            // The slave never sends requests, so a response is reported as not handled.
            return false; // we only accept REQ 
        }

        bool IAccessoryMessageHandler.TryHandleSetAccTypeVersionRsp(Accessory.SetAccTypeVersionRsp msg)
        {
            return false; // we only accept REQ 
        }

        bool IAccessoryMessageHandler.TryHandleSetSerialNumberCustomRsp(Accessory.SetSerialNumberCustomRsp msg)
        {
            return false; // we only accept REQ 
        }

        #endregion

        /// <summary>
        /// A null value fails in Guard; an object of another type throws ArgumentException naming
        /// both type names.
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
