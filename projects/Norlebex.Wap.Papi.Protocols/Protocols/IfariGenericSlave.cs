/*
 * Runs the slave end of the IfariGeneric protocol: it receives three kinds of request and sends
 * back the matching responses. Incoming bytes go to IfariGeneric.HandleMessage with this object as
 * handler. Each decoded request is passed to every registered callback, which answers through a
 * Send*Rsp method using the request's sequence id. Responses arriving here are refused, and this
 * side keeps no pending requests.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using System;
    using System.Collections.Generic;
    using Norlebex.Wap.Papi.LinkLayer;
    using Norlebex.Wap.Papi.Lib;
    using Norlebex.Wap.Papi.Protocols.Common;

    public class IfariGenericSlave : ProtocolCtrlBase, IIfariGenericSlave, IIfariGenericMessageHandler
    {
        /// <summary>
        /// Callbacks that receive decoded requests. Every change to the list happens under a lock,
        /// and dispatch iterates a copy taken under that lock.
        /// </summary>
        private readonly List<IIfariGenericSlaveCallbacks> _callbacksPool =
            new List<IIfariGenericSlaveCallbacks>();

        public IfariGenericSlave(
            ILinkLayer linkLayer,
            IIdGenerator idGenerator,
            ILog log,
            IExceptionFactory exceptionFactory,
            IIfariGenericSlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariGeneric, PtclDirection.Slave)
        {
            this._callbacksPool.Add(Guard.ArgumentNotNull(callbacks, nameof(callbacks)));
        }

        public void SendGetProductionDataRsp(ushort sequenceId, IfariGeneric.ExecuteResult executeResult, Byte[] productionData)
        {
            // The Send*Rsp methods track nothing themselves. The caller must pass the sequenceId
            // from the request so the master can match the reply.
            this.AssertIsRunning();
            IfariGeneric.SendGetProductionDataRsp(this, sequenceId, executeResult, productionData);
        }

        public void SendSetProductionDataRsp(ushort sequenceId, IfariGeneric.ExecuteResult executeResult)
        {
            this.AssertIsRunning();
            IfariGeneric.SendSetProductionDataRsp(this, sequenceId, executeResult);
        }

        public void SendSetConfigSimulateUsbPluggedRsp(ushort sequenceId, IfariGeneric.ExecuteResult executeResult)
        {
            this.AssertIsRunning();
            IfariGeneric.SendSetConfigSimulateUsbPluggedRsp(this, sequenceId, executeResult);
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // Without a positive LinkId the message is logged as spurious and dropped unread.
            if (this.LinkId <= 0)
            {
                this._log.Info("Spurious message (IfariGeneric)", null);
                return;
            }

            IfariGeneric.HandleMessage(this, msg, this._log);
        }

        /// <summary>
        /// Left empty because this side only answers and holds no pending requests to cancel.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, nameof(callbacks));

            lock (this._callbacksPool)
            {
                // SafeCast throws ArgumentException inside the lock for callbacks that don't
                // implement IIfariGenericSlaveCallbacks, and the list is left unchanged. A
                // callback added twice would receive every request twice.
                this._callbacksPool.Add(SafeCast<IIfariGenericSlaveCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, nameof(callbacks));

            lock (this._callbacksPool)
            {
                // Only one occurrence is removed, and removing an unregistered callback does
                // nothing. A callback of the wrong type still throws.
                this._callbacksPool.Remove(SafeCast<IIfariGenericSlaveCallbacks>(callbacks));
            }
        }

        public override void TearDown(int timeout)
        {
            lock (this._callbacksPool)
            {
                // A dispatch that already took its snapshot still reaches the old callbacks.
                // Dispatches that start later find none.
                this._callbacksPool.Clear();
            }

            base.TearDown(timeout);
        }

        bool IIfariGenericMessageHandler.TryHandleGetProductionDataReq(IfariGeneric.GetProductionDataReq msg)
        {
            // Iterates a snapshot copy, so a callback may register or unregister during dispatch
            // without breaking the loop. The copy is taken under the lock.
            foreach (var slaveEntry in this._callbacksPool.ToArrayLocked())
            {
                slaveEntry.GetProductionDataReq(this, msg);
            }

            // This returns true even when no callback is registered, so the request counts as
            // handled and nothing here answers it.
            return true;
        }

        bool IIfariGenericMessageHandler.TryHandleSetProductionDataReq(IfariGeneric.SetProductionDataReq msg)
        {
            // The loop has no try/catch, so a callback that throws stops the loop and the
            // callbacks after it in the snapshot are not called.
            foreach (var slaveEntry in this._callbacksPool.ToArrayLocked())
            {
                slaveEntry.SetProductionDataReq(this, msg);
            }

            return true;
        }

        bool IIfariGenericMessageHandler.TryHandleSetConfigSimulateUsbPluggedReq(IfariGeneric.SetConfigSimulateUsbPluggedReq msg)
        {
            foreach (var slaveEntry in this._callbacksPool.ToArrayLocked())
            {
                slaveEntry.SetConfigSimulateUsbPluggedReq(this, msg);
            }

            return true;
        }

        bool IIfariGenericMessageHandler.TryHandleGetProductionDataRsp(IfariGeneric.GetProductionDataRsp msg)
        {
            // Responses belong to the master side. Returning false lets the decoder treat this
            // message as not handled.
            return false;
        }

        bool IIfariGenericMessageHandler.TryHandleSetProductionDataRsp(IfariGeneric.SetProductionDataRsp msg)
        {
            return false;
        }

        bool IIfariGenericMessageHandler.TryHandleSetConfigSimulateUsbPluggedRsp(IfariGeneric.SetConfigSimulateUsbPluggedRsp msg)
        {
            return false;
        }

        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, nameof(value));
            // A failed `as` returns null, and the check below turns that into an ArgumentException
            // that names both types.
            var result = value as T;
            if (null == result)
            {
                throw new ArgumentException(
                    Format.Invariant(
                        "expected: instaces of type '{0}', received: '{1}'",
                        typeof(T).Name,
                        value.GetType().Name));
            }

            return result;
        }
    }
}
