/*
 * Runs the slave side of the CustomAction protocol. Execute requests parsed by
 * CustomAction.HandleMessage are passed to every registered callback object, which answers through
 * SendExecuteRsp with the request's sequence id. Responses are declined, and since nothing is
 * awaited, CancelPendingResponses has nothing to cancel.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class CustomActionSlave : ProtocolCtrlBase, ICustomActionSlave, ICustomActionMessageHandler
    {
        #region Private Data Members

        /// <summary>
        /// The list is changed only under a lock on itself. An object registered twice gets each
        /// request twice, and Remove drops only one occurrence.
        /// </summary>
        private readonly List<ICustomActionSlaveCallbacks> _callbacksPool = new List<ICustomActionSlaveCallbacks>();

        #endregion 

        #region Constructor

        public CustomActionSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, ICustomActionSlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.CustomAction, PtclDirection.Slave)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        #endregion

        #region ICustomActionSlave Members

        /// <summary>
        /// Writes the reply at once. The caller must pass the sequenceId from the ExecuteReq so the
        /// master can match the reply.
        /// </summary>
        public void SendExecuteRsp(UInt16 sequenceId, CustomAction.ExecuteResult result, byte[] outputArgs)
        {
            AssertIsRunning();
            CustomAction.SendExecuteRsp(this, sequenceId, result, outputArgs);
        }

        #endregion

        #region ProtocolCtrlBase Overrides

        /// <summary>
        /// Frames are parsed only while LinkId is positive.
        /// </summary>
        public override void HandleMessage(IStreamReader msg)
        {
            if (LinkId > 0)
            {
                CustomAction.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (CustomAction)");
            }
        }

        public override void CancelPendingResponses(Exception reason)
        {  //guard
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<ICustomActionSlaveCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<ICustomActionSlaveCallbacks>(callbacks));
            }
        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // After clearing, execute requests still count as handled but reach no callback.
                _callbacksPool.Clear();
            }
            
            base.TearDown(timeout);
        }
        #endregion

        #region Protocol Message Handlers

        /// <summary>
        /// Dispatch runs over the ToArrayLocked result instead of the live list. It returns true
        /// even with no callbacks, so no warning is logged for a request that no callback saw.
        /// </summary>
        bool ICustomActionMessageHandler.TryHandleExecuteReq(CustomAction.ExecuteReq msg)
        {
            var callbacks = _callbacksPool.ToArrayLocked();
            foreach (var item in callbacks) { item.ExecuteReq(this, msg); }
            return true;
        }

        bool ICustomActionMessageHandler.TryHandleExecuteRsp(CustomAction.ExecuteRsp msg)
        {
            // Declining makes CustomAction.HandleMessage log the response as spurious.
            return false; //guard
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Null fails Guard, and a non-null object of another type gives an ArgumentException with
        /// both type names.
        /// </summary>
        private static T SafeCast<T>(object value)
                  where T : class
        {
            Guard.ArgumentNotNull(value, "value");

            var result = value as T;

            if (result == null)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'",
                                              typeof(T).Name, value.GetType().Name));
            }
            return result;
        }

        #endregion
    }

}
