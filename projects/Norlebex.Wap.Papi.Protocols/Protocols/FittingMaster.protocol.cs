/*
 * Implements the requesting side of the fitting protocol, which both sends and answers messages.
 * OrderRequestStartReq is awaited through a request queue keyed by a freshly drawn sequence id and
 * is completed by the matching response handler. OrderConfirmStartRsp echoes an id supplied by the
 * caller, and the indications go out with fresh ids and no waiting. Incoming confirm-start
 * requests, lost-instrument and device-error indications go to every registered callback.
 * OrderConfirmInd fragments are reassembled first and reach the callbacks only once complete.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class FittingMaster : ProtocolCtrlBase, IFittingMaster, IFittingMessageHandler
    {
        // * * * Construction and fields

        #region

        readonly List<IFittingMasterCallbacks> _callbacksPool = new List<IFittingMasterCallbacks>();

        /// <summary>
        /// Holds OrderConfirmInd fragments, with a byte element type, until AddFragment returns the
        /// assembled indication.
        /// </summary>
        readonly ListMessageAccumulator<Fitting.OrderConfirmInd, byte> _accumulatingOrderConfirmInd = new ListMessageAccumulator<Fitting.OrderConfirmInd, byte>();
        /// <summary>
        /// This is the only awaited response here, opened by SendOrderRequestStartReq and cancelled
        /// by CancelPendingResponses.
        /// </summary>
        readonly RequestQueue<PendingScalarRequest<Fitting.OrderRequestStartRsp>> _awaitingOrderRequestStartRsp = new RequestQueue<PendingScalarRequest<Fitting.OrderRequestStartRsp>>();

        /// <summary>
        /// The constructor's callbacks become the first pool entry after the null check.
        /// </summary>
        public FittingMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory,IFittingMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.Fitting, PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        #endregion

        // * * * Implementation of IFittingMaster

        #region

        public IPendingScalarRequest<Fitting.OrderRequestStartRsp> SendOrderRequestStartReq(int timeout, byte sequenceNumber, UInt32 requestLength, UInt32 maxConfirmLength)
        {
            AssertIsRunning();

            // The id keys the queue entry and is sent in the request; sequenceNumber is a separate
            // value supplied by the caller.
            var sequenceId = _idGenerator.Next();

            // Start receives the send as a delegate, along with the id and timeout, and returns
            // the handle that is completed when a matching OrderRequestStartRsp arrives.
            return _awaitingOrderRequestStartRsp.Start(sequenceId, timeout,
                () => Fitting.SendOrderRequestStartReq(this, sequenceId, sequenceNumber, requestLength, maxConfirmLength));
        }

        public void SendOrderConfirmStartRsp(UInt16 sequenceId, bool accept)
        {
            AssertIsRunning();

            // This answers a peer's confirm-start request, so the caller passes that request's
            // sequenceId instead of a new one being drawn.
            Fitting.SendOrderConfirmStartRsp(this, sequenceId, accept);
        }

        public void SendOrderRequestStartV2Ind(byte sequenceNumber, UInt32 requestLength, UInt32 maxConfirmLength)
        {
            AssertIsRunning();

            // The V2 start goes out as an indication with a fresh id, and no response is queued
            // for it, unlike SendOrderRequestStartReq.
            Fitting.SendOrderRequestStartV2Ind(this, _idGenerator.Next(), sequenceNumber, requestLength, maxConfirmLength);
        }

        public void SendOrderRequestInd(Fitting.Data data)
        {
            AssertIsRunning();

            Fitting.SendOrderRequestInd(this, _idGenerator.Next(), data);
        }

        #endregion

        // * * * Implementation of IProtocolCtrl

        #region

        public override void HandleMessage(IStreamReader msg)
        {
            // Messages are decoded only while LinkId is greater than zero; otherwise they are
            // logged and dropped.
            if (LinkId > 0)
                Fitting.HandleMessage(this, msg, _log);
            else
                _log.Info("Spurious message (Fitting)");
        }

        public override void CancelPendingResponses(Exception reason)
        {
            // Only this queue exists; partial OrderConfirmInd fragments stay in the accumulator.
            _awaitingOrderRequestStartRsp.Cancel(reason);   
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            // Changes to the pool happen under its lock; List.Add allows duplicates.
            lock (_callbacksPool)
                _callbacksPool.Add(SafeCast<IFittingMasterCallbacks>(callbacks));
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            // List.Remove removes one occurrence at most.
            lock (_callbacksPool)
                _callbacksPool.Remove(SafeCast<IFittingMasterCallbacks>(callbacks));
        }

        public override void TearDown(int timeout)
        {
            // The pool is emptied before base teardown.
            lock (_callbacksPool)
                _callbacksPool.Clear();
            
            base.TearDown(timeout);
        }
        #endregion

        // * * * Implementation of IFittingMessageHandler

        #region

        bool IFittingMessageHandler.TryHandleOrderRequestStartReq(Fitting.OrderRequestStartReq msg)
        {
            // Messages this side only sends are reported as not handled by returning false.
            return false;
        }

        bool IFittingMessageHandler.TryHandleOrderConfirmStartReq(Fitting.OrderConfirmStartReq msg)
        {
            // Every registered callback gets the request, and one of them is expected to answer
            // through SendOrderConfirmStartRsp.
            foreach (var cb in _callbacksPool.ToArrayLocked())
                cb.OrderConfirmStartReq(this, msg);

            return true;
        }

        bool IFittingMessageHandler.TryHandleOrderRequestStartRsp(Fitting.OrderRequestStartRsp msg)
        {
            // The response's sequenceId selects the queued entry, and the result of Set is
            // returned.
            return _awaitingOrderRequestStartRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IFittingMessageHandler.TryHandleOrderConfirmStartRsp(Fitting.OrderConfirmStartRsp msg)
        {
            return false;
        }

        bool IFittingMessageHandler.TryHandleOrderRequestStartV2Ind(Fitting.OrderRequestStartV2Ind msg)
        {
            return false;
        }

        bool IFittingMessageHandler.TryHandleOrderRequestInd(Fitting.OrderRequestInd msg)
        {
            return false;
        }

        bool IFittingMessageHandler.TryHandleOrderConfirmStartV2Ind(Fitting.OrderConfirmStartV2Ind msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
                cb.OrderConfirmStartV2Ind(this, msg);

            return true;
        }

        bool IFittingMessageHandler.TryHandleOrderConfirmInd(Fitting.OrderConfirmInd msg)
        {
            // Fragments are keyed by sequenceId; with two fragments, the first call returns null
            // and the second returns the joined indication.
            var completeMsg = _accumulatingOrderConfirmInd.AddFragment(msg.sequenceId, msg, _log);

            if (completeMsg != null)
            {
                msg = completeMsg;

                foreach (var cb in _callbacksPool.ToArrayLocked())
                    cb.OrderConfirmInd(this, msg);
            }

            // True is returned in both cases, so a fragment still waiting for the rest counts as
            // consumed.
            return true;
        }

        bool IFittingMessageHandler.TryHandleInstrumentLostInd(Fitting.InstrumentLostInd msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
                cb.InstrumentLostInd(this, msg);

            return true;
        }

        bool IFittingMessageHandler.TryHandleInstrumentLostP3Ind(Fitting.InstrumentLostP3Ind msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
                cb.InstrumentLostP3Ind(this, msg);

            return true;
        }

        bool IFittingMessageHandler.TryHandleFittingDeviceErrorInd(Fitting.FittingDeviceErrorInd msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
                cb.FittingDeviceErrorInd(this, msg);

            return true;
        }
        #endregion

        private static T SafeCast<T>(object value) where T : class
        {
            // This runs before the cast because the error text calls value.GetType().
            Guard.ArgumentNotNull(value, "value");

            var casted = value as T;

            // The as cast returns null for a wrong type, which leads to an ArgumentException
            // naming both types.
            if (casted == null)
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));

            return casted;
        }
    }
}
