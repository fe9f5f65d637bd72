/*
 * Runs the master end of the IfariGeneric protocol: it sends three kinds of request and matches
 * each reply to the call that sent it. Each Send method checks that the controller is running,
 * draws a sequence id and starts an entry in the queue for that reply type, handing over the
 * actual send as a delegate. Incoming bytes go to IfariGeneric.HandleMessage with this object as
 * handler, and the explicit handler methods complete the queue entry whose sequence id matches the
 * reply. CancelPendingResponses passes one reason to all three queues.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using System;
    using System.Collections.Generic;
    using Norlebex.Wap.Papi.LinkLayer;
    using Norlebex.Wap.Papi.Lib;
    using Norlebex.Wap.Papi.Protocols.Common;

    public class IfariGenericMaster : ProtocolCtrlBase, IIfariGenericMaster, IIfariGenericMessageHandler
    {
        /// <summary>
        /// Registered callbacks. Register, unregister and teardown lock the list itself before
        /// changing it. Add does no membership check, so the same callback can appear twice.
        /// </summary>
        private readonly List<IIfariGenericMasterCallbacks> _callbacksPool =
            new List<IIfariGenericMasterCallbacks>();

        /// <summary>
        /// There is one queue per reply type, so a reply is only matched against requests of its
        /// own kind.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<IfariGeneric.GetProductionDataRsp>>
            _awaitingGetProductionDataRsp =
                new RequestQueue<PendingScalarRequest<IfariGeneric.GetProductionDataRsp>>();

        private readonly RequestQueue<PendingScalarRequest<IfariGeneric.SetProductionDataRsp>>
            _awaitingSetProductionDataRsp =
                new RequestQueue<PendingScalarRequest<IfariGeneric.SetProductionDataRsp>>();

        private readonly RequestQueue<PendingScalarRequest<IfariGeneric.SetConfigSimulateUsbPluggedRsp>>
            _awaitingSetConfigSimulateUsbPluggedRsp =
                new RequestQueue<PendingScalarRequest<IfariGeneric.SetConfigSimulateUsbPluggedRsp>>();

        public IfariGenericMaster(
            ILinkLayer linkLayer,
            IIdGenerator idGenerator,
            ILog log,
            IExceptionFactory exceptionFactory,
            IIfariGenericMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariGeneric, PtclDirection.Master)
        {
            // No lock is needed here because the object isn't shared until the constructor
            // returns. Guard rejects a null callbacks argument before the list is touched.
            this._callbacksPool.Add(Guard.ArgumentNotNull(callbacks, nameof(callbacks)));
        }

        public IPendingScalarRequest<IfariGeneric.GetProductionDataRsp> SendGetProductionDataReq(int timeout)
        {
            // This check runs before an id is drawn, so a call on a stopped controller consumes no
            // sequence id.
            this.AssertIsRunning();

            var sequenceId = this._idGenerator.Next();
            // The lambda captures sequenceId, so the request on the wire carries the same id that
            // the queue keys its entry on. TryHandleGetProductionDataRsp later completes that
            // entry by matching msg.sequenceId.
            return this._awaitingGetProductionDataRsp.Start(
                sequenceId,
                timeout,
                () => IfariGeneric.SendGetProductionDataReq(this, sequenceId));
        }

        public IPendingScalarRequest<IfariGeneric.SetProductionDataRsp> SendSetProductionDataReq(int timeout, Byte[] productionData)
        {
            this.AssertIsRunning();

            var sequenceId = this._idGenerator.Next();
            // The lambda holds the caller's productionData array reference, not a copy of it.
            return this._awaitingSetProductionDataRsp.Start(
                sequenceId,
                timeout,
                () => IfariGeneric.SendSetProductionDataReq(this, sequenceId, productionData));
        }

        public IPendingScalarRequest<IfariGeneric.SetConfigSimulateUsbPluggedRsp> SendSetConfigSimulateUsbPluggedReq(int timeout, Boolean simulatePlugged)
        {
            this.AssertIsRunning();

            var sequenceId = this._idGenerator.Next();
            return this._awaitingSetConfigSimulateUsbPluggedRsp.Start(
                sequenceId,
                timeout,
                () => IfariGeneric.SendSetConfigSimulateUsbPluggedReq(this, sequenceId, simulatePlugged));
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // A non-positive LinkId is treated as having no link, so the message is logged and
            // dropped without being parsed.
            if (this.LinkId <= 0)
            {
                this._log.Info("Spurious message (IfariGeneric)", null);
                return;
            }

            IfariGeneric.HandleMessage(this, msg, this._log);
        }

        /// <summary>
        /// All three queues receive the same reason. A new request type needs its queue added here
        /// too, or its pending entries are left out of cancellation.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            this._awaitingGetProductionDataRsp.Cancel(reason);
            this._awaitingSetProductionDataRsp.Cancel(reason);
            this._awaitingSetConfigSimulateUsbPluggedRsp.Cancel(reason);
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, nameof(callbacks));

            lock (this._callbacksPool)
            {
                // SafeCast throws ArgumentException inside the lock for callbacks that don't
                // implement IIfariGenericMasterCallbacks, and the list is left unchanged.
                this._callbacksPool.Add(SafeCast<IIfariGenericMasterCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, nameof(callbacks));

            lock (this._callbacksPool)
            {
                // List.Remove drops only the first match and does nothing when the callback is
                // absent, so a callback registered twice needs two calls. A wrong type still
                // throws.
                this._callbacksPool.Remove(SafeCast<IIfariGenericMasterCallbacks>(callbacks));
            }
        }

        public override void TearDown(int timeout)
        {
            lock (this._callbacksPool)
            {
                // The list is cleared before base.TearDown runs, so no callbacks are registered
                // while the base tears down.
                this._callbacksPool.Clear();
            }

            base.TearDown(timeout);
        }

        bool IIfariGenericMessageHandler.TryHandleGetProductionDataReq(IfariGeneric.GetProductionDataReq msg)
        {
            // The master takes no requests. Returning false reports each request message as not
            // handled.
            return false;
        }

        bool IIfariGenericMessageHandler.TryHandleSetProductionDataReq(IfariGeneric.SetProductionDataReq msg)
        {
            return false;
        }

        bool IIfariGenericMessageHandler.TryHandleSetConfigSimulateUsbPluggedReq(IfariGeneric.SetConfigSimulateUsbPluggedReq msg)
        {
            return false;
        }

        bool IIfariGenericMessageHandler.TryHandleGetProductionDataRsp(IfariGeneric.GetProductionDataRsp msg)
        {
            // Set returns whether an entry with this sequence id was waiting, and that result is
            // passed back to the decoder as the handled flag.
            return this._awaitingGetProductionDataRsp.Set(this._log, msg.sequenceId, msg);
        }

        bool IIfariGenericMessageHandler.TryHandleSetProductionDataRsp(IfariGeneric.SetProductionDataRsp msg)
        {
            return this._awaitingSetProductionDataRsp.Set(this._log, msg.sequenceId, msg);
        }

        bool IIfariGenericMessageHandler.TryHandleSetConfigSimulateUsbPluggedRsp(IfariGeneric.SetConfigSimulateUsbPluggedRsp msg)
        {
            return this._awaitingSetConfigSimulateUsbPluggedRsp.Set(this._log, msg.sequenceId, msg);
        }

        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, nameof(value));
            // A failed `as` yields null instead of throwing. The check below can then build a
            // message that names both the expected interface and the received runtime type.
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
