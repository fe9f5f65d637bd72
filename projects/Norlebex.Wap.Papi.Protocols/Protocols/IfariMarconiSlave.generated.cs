namespace Norlebex.Wap.Papi.Protocols {

    using System;
    using System.Collections.Generic;
    using Norlebex.Wap.Papi.LinkLayer;
    using Norlebex.Wap.Papi.Lib;
    using Norlebex.Wap.Papi.Protocols.Common;


    /// <summary>Generated IfariMarconi slave protocol controller.</summary>
    /// <exclude/>
    public class IfariMarconiSlave : ProtocolCtrlBase, IIfariMarconiSlave, IIfariMarconiMessageHandler
    {
        /// <summary>
        /// Callback sinks for this controller. Changes to this list are made under a lock on the
        /// list, and the constructor always seeds it with one non-null entry.
        /// </summary>
        readonly List<IIfariMarconiSlaveCallbacks> _callbacksPool = new List<IIfariMarconiSlaveCallbacks>();

        /// <summary>The constructor.</summary>
        /// <param name="linkLayer">Associated ILinkLayer.</param>
        /// <param name="idGenerator">Associated IIdGenerator.</param>
        /// <param name="log">Associated logging interface.</param>
        /// <param name="exceptionFactory">Exception factory.</param>
        /// <param name="callbacks">Message callbacks.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public IfariMarconiSlave(ILinkLayer linkLayer, IIdGenerator idGenerator,
            ILog log, IExceptionFactory exceptionFactory, IIfariMarconiSlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariMarconi, PtclDirection.Slave)
        {
            // The constructor's callbacks object is added without SafeCast, because the parameter
            // is already typed as the slave callbacks interface.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Sends a response message immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public void SendEnableTestModeRsp(ushort sequenceId, IfariMarconi.ExecuteResult executeResult)
        {
            // Responses are sent straight away with the sequenceId the caller supplies. No state
            // is kept here, so the caller must echo the id from the request for the master to
            // match the response.
            AssertIsRunning();
            IfariMarconi.SendEnableTestModeRsp(this, sequenceId, executeResult);
        }

        /// <summary>
        /// Sends a response message immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public void SendContinuousWaveTxRsp(ushort sequenceId, IfariMarconi.ExecuteResult executeResult)
        {
            AssertIsRunning();
            IfariMarconi.SendContinuousWaveTxRsp(this, sequenceId, executeResult);
        }

        /// <summary>
        /// Sends a response message immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public void SendBerTxRsp(ushort sequenceId, IfariMarconi.ExecuteResult executeResult)
        {
            AssertIsRunning();
            IfariMarconi.SendBerTxRsp(this, sequenceId, executeResult);
        }

        /// <summary>
        /// Sends a response message immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public void SendBerRxRsp(ushort sequenceId, IfariMarconi.ExecuteResult executeResult, uint measurementValid, uint framesWithValidHeader, uint framesWithInvalidHeader, uint framesLost, uint bitErrors, uint bitsPerFrame, uint viterbiErrors, uint packetErrorRatePpm, uint bitErrorRatePpm, uint viterbiErrorRatePpm)
        {
            AssertIsRunning();
            IfariMarconi.SendBerRxRsp(this, sequenceId, executeResult, measurementValid, framesWithValidHeader, framesWithInvalidHeader, framesLost, bitErrors, bitsPerFrame, viterbiErrors, packetErrorRatePpm, bitErrorRatePpm, viterbiErrorRatePpm);
        }

        /// <summary>
        /// Sends a response message immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public void SendSendRcCommandRsp(ushort sequenceId, IfariMarconi.ExecuteResult executeResult)
        {
            AssertIsRunning();
            IfariMarconi.SendSendRcCommandRsp(this, sequenceId, executeResult);
        }

        /// <summary>
        /// Sends a response message immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public void SendSendHpPingRsp(ushort sequenceId, IfariMarconi.ExecuteResult executeResult, bool responseReceived)
        {
            AssertIsRunning();
            IfariMarconi.SendSendHpPingRsp(this, sequenceId, executeResult, responseReceived);
        }

        /// <summary>
        /// Sends a response message immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public void SendAutomaticTrimmingRsp(ushort sequenceId, IfariMarconi.ExecuteResult executeResult, IfariMarconi.TrimmingResult responseReceived)
        {
            AssertIsRunning();
            IfariMarconi.SendAutomaticTrimmingRsp(this, sequenceId, executeResult, responseReceived);
        }

        /// <summary>
        /// Sends a response message immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public void SendGetTrimmingDataRsp(ushort sequenceId, IfariMarconi.ExecuteResult executeResult, uint hppVersion, uint hppUid1, uint hppUid2, uint hppTrim1, uint hppTrim2, uint hppTrim3, uint hppTrim4, uint hppTrim5, uint hppTrim6, uint hppTrim7, uint hppTrim8, uint hppTrim9, uint hppTrim10, uint hppTrim11, uint hppTrim12, uint hppTrim13, uint hppTrim14, uint sppVersion, uint sppTrim8, uint sppTrim10, uint sppTrim11, uint sppTrim12)
        {
            AssertIsRunning();
            IfariMarconi.SendGetTrimmingDataRsp(this, sequenceId, executeResult, hppVersion, hppUid1, hppUid2, hppTrim1, hppTrim2, hppTrim3, hppTrim4, hppTrim5, hppTrim6, hppTrim7, hppTrim8, hppTrim9, hppTrim10, hppTrim11, hppTrim12, hppTrim13, hppTrim14, sppVersion, sppTrim8, sppTrim10, sppTrim11, sppTrim12);
        }

        /// <summary>
        /// Sends a response message immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public void SendSetConfigTxPowerRsp(ushort sequenceId, IfariMarconi.ExecuteResult executeResult)
        {
            AssertIsRunning();
            IfariMarconi.SendSetConfigTxPowerRsp(this, sequenceId, executeResult);
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // A LinkId of zero or less is treated as having no active link. Incoming requests are
            // logged and dropped without being decoded, so no callback is invoked for them.
            if (LinkId > 0)
            {
                IfariMarconi.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (IfariMarconi)", null);
            }
        }
        /// <summary>
        /// Cancels all pending responses. Only call this method if the connection is interrupted permanently.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        }

        /// <summary>
        /// Registers IProtocolCtrlCallbacks at this ProtocolCtrl instance.
        /// </summary>
        /// <exception cref="ArgumentException">If callbacks is not a valid type.</exception>
        /// <exception cref="ArgumentNullException"></exception>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            // This null check comes before SafeCast, so a null argument raises
            // ArgumentNullException rather than ArgumentException.
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<IIfariMarconiSlaveCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// Unregisters IProtocolCtrlCallbacks from this ProtocolCtrl instance.
        /// </summary>
        /// <exception cref="ArgumentException">If callbacks is not a valid type.</exception>
        /// <exception cref="ArgumentNullException"></exception>
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<IIfariMarconiSlaveCallbacks>(callbacks));
            }
        }

        /// <summary>Tear down procedures ran on IProtocolCtrl deregistration.</summary>
        /// <exception cref="TimeoutException"/>
        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // The callbacks are cleared before the base tear-down, so any requests dispatched
                // later reach no callbacks.
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }


        bool IIfariMarconiMessageHandler.TryHandleEnableTestModeReq(IfariMarconi.EnableTestModeReq msg)
        {
            // The request handlers read a snapshot of the pool taken under the lock, so a
            // callback may register or unregister during dispatch without breaking the loop.
            // Callbacks run in registration order, and an exception thrown by one stops the
            // callbacks after it.
            foreach (var c in _callbacksPool.ToArrayLocked())
            {
                c.EnableTestModeReq(this, msg);
            }
            // True is returned even when the pool is empty, so a request with no callbacks
            // registered still counts as handled.
            return true;
        }

        bool IIfariMarconiMessageHandler.TryHandleContinuousWaveTxReq(IfariMarconi.ContinuousWaveTxReq msg)
        {
            foreach (var c in _callbacksPool.ToArrayLocked())
            {
                c.ContinuousWaveTxReq(this, msg);
            }
            return true;
        }

        bool IIfariMarconiMessageHandler.TryHandleBerTxReq(IfariMarconi.BerTxReq msg)
        {
            foreach (var c in _callbacksPool.ToArrayLocked())
            {
                c.BerTxReq(this, msg);
            }
            return true;
        }

        bool IIfariMarconiMessageHandler.TryHandleBerRxReq(IfariMarconi.BerRxReq msg)
        {
            foreach (var c in _callbacksPool.ToArrayLocked())
            {
                c.BerRxReq(this, msg);
            }
            return true;
        }

        bool IIfariMarconiMessageHandler.TryHandleSendRcCommandReq(IfariMarconi.SendRcCommandReq msg)
        {
            foreach (var c in _callbacksPool.ToArrayLocked())
            {
                c.SendRcCommandReq(this, msg);
            }
            return true;
        }

        bool IIfariMarconiMessageHandler.TryHandleSendHpPingReq(IfariMarconi.SendHpPingReq msg)
        {
            foreach (var c in _callbacksPool.ToArrayLocked())
            {
                c.SendHpPingReq(this, msg);
            }
            return true;
        }

        bool IIfariMarconiMessageHandler.TryHandleAutomaticTrimmingReq(IfariMarconi.AutomaticTrimmingReq msg)
        {
            foreach (var c in _callbacksPool.ToArrayLocked())
            {
                c.AutomaticTrimmingReq(this, msg);
            }
            return true;
        }

        bool IIfariMarconiMessageHandler.TryHandleGetTrimmingDataReq(IfariMarconi.GetTrimmingDataReq msg)
        {
            foreach (var c in _callbacksPool.ToArrayLocked())
            {
                c.GetTrimmingDataReq(this, msg);
            }
            return true;
        }

        bool IIfariMarconiMessageHandler.TryHandleSetConfigTxPowerReq(IfariMarconi.SetConfigTxPowerReq msg)
        {
            foreach (var c in _callbacksPool.ToArrayLocked())
            {
                c.SetConfigTxPowerReq(this, msg);
            }
            return true;
        }

        /// <summary>
        /// A slave only expects requests, so every response type that reaches it is reported as
        /// unhandled by returning false.
        /// </summary>
        bool IIfariMarconiMessageHandler.TryHandleEnableTestModeRsp(IfariMarconi.EnableTestModeRsp msg)
        {
            return false; // ignore unexpected message
        }

        bool IIfariMarconiMessageHandler.TryHandleContinuousWaveTxRsp(IfariMarconi.ContinuousWaveTxRsp msg)
        {
            return false; // ignore unexpected message
        }

        bool IIfariMarconiMessageHandler.TryHandleBerTxRsp(IfariMarconi.BerTxRsp msg)
        {
            return false; // ignore unexpected message
        }

        bool IIfariMarconiMessageHandler.TryHandleBerRxRsp(IfariMarconi.BerRxRsp msg)
        {
            return false; // ignore unexpected message
        }

        bool IIfariMarconiMessageHandler.TryHandleSendRcCommandRsp(IfariMarconi.SendRcCommandRsp msg)
        {
            return false; // ignore unexpected message
        }

        bool IIfariMarconiMessageHandler.TryHandleSendHpPingRsp(IfariMarconi.SendHpPingRsp msg)
        {
            return false; // ignore unexpected message
        }

        bool IIfariMarconiMessageHandler.TryHandleAutomaticTrimmingRsp(IfariMarconi.AutomaticTrimmingRsp msg)
        {
            return false; // ignore unexpected message
        }

        bool IIfariMarconiMessageHandler.TryHandleGetTrimmingDataRsp(IfariMarconi.GetTrimmingDataRsp msg)
        {
            return false; // ignore unexpected message
        }

        bool IIfariMarconiMessageHandler.TryHandleSetConfigTxPowerRsp(IfariMarconi.SetConfigTxPowerRsp msg)
        {
            return false; // ignore unexpected message
        }


        /// <summary>
        /// This narrows the general callbacks interface to the slave callbacks interface. A wrong
        /// type becomes an ArgumentException naming both the expected and the received type.
        /// </summary>
        static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var result = value as T;
            if (result == null)
            {
                throw new ArgumentException(
                    Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }
            return result;
        }
    }
}
