/*
 * Implements the slave side of the EngMarconi protocol on top of ProtocolCtrlBase. Incoming
 * messages reach HandleMessage, which passes this object as the handler to
 * EngMarconi.HandleMessage; that parser then calls back into the explicit
 * IEngMarconiMessageHandler methods below. Each request kind is fanned out to every callback
 * object in a shared pool, and replies go out through the Send*Rsp methods, which hand encoding to
 * the static EngMarconi class with this object as sender. Response kinds are declined. The pool is
 * guarded by locking on the list itself, and TearDown empties it before the base shutdown runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// Registered with the base as PtclTypes.EngMarconi in PtclDirection.Slave. The constructor's
    /// callbacks object is the first pool member, so requests have a receiver until it is
    /// unregistered or TearDown clears the pool.
    /// </summary>
    public class EngMarconiSlave : ProtocolCtrlBase, IEngMarconiSlave, IEngMarconiMessageHandler
    {
        /// <summary>
        /// Receivers of decoded requests. A List allows duplicates, so an object registered twice
        /// is called twice per request, and Remove drops only one occurrence. After construction,
        /// all access locks on this list.
        /// </summary>
        private readonly List<IEngMarconiSlaveCallbacks> _callbacksPool = new List<IEngMarconiSlaveCallbacks>(); 

        public EngMarconiSlave(
            ILinkLayer linkLayer, 
            IIdGenerator idGenerator, 
            ILog log, 
            IExceptionFactory exceptionFactory,
            IEngMarconiSlaveCallbacks callbacks)
            : base(
                linkLayer, 
                idGenerator, 
                log, 
                exceptionFactory,
                PtclTypes.EngMarconi, 
                PtclDirection.Slave)
        {
            // Guard.ArgumentNotNull returns the checked value, so a null callbacks throws before
            // anything is added to the pool.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        public void SendGetVersionRsp(ushort sequenceId, EngMarconi.ExecuteResult executeResult, byte[] version, byte hwVersion, byte romVersion, byte ramVersion, byte ramVariant, byte airInterface, byte hostInterface, byte debugFlag, byte buildYear, byte buildMonth, byte buildDay, uint svnRev)
        {
            // Each Send*Rsp below checks the base's running state before encoding. It then hands
            // all arguments unchanged to the matching EngMarconi encoder, with this object as
            // sender.
            AssertIsRunning();
            // sequenceId is passed through as given; it is not checked against any received
            // request here.
            EngMarconi.SendGetVersionRsp(this, sequenceId, executeResult, version, hwVersion, romVersion, ramVersion, ramVariant, airInterface, hostInterface, debugFlag, buildYear, buildMonth, buildDay, svnRev);
        }

        public void SendGetPowerStateRsp(ushort sequenceId, EngMarconi.ExecuteResult executeResult, EngMarconi.PowerState powerState)
        {
            AssertIsRunning();
            EngMarconi.SendGetPowerStateRsp(this, sequenceId, executeResult, powerState);
        }

        public void SendChangePowerStateRsp(ushort sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngMarconi.SendChangePowerStateRsp(this, sequenceId, executeResult);
        }

        public void SendResetRsp(ushort sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngMarconi.SendResetRsp(this, sequenceId, executeResult);
        }

        public void SendSpiThroughputTestRsp(ushort sequenceId, EngMarconi.ExecuteResult executeResult, uint numOfBytesWritten, uint durationMs, uint throughputKbps)
        {
            AssertIsRunning();
            EngMarconi.SendSpiThroughputTestRsp(this, sequenceId, executeResult, numOfBytesWritten, durationMs, throughputKbps);
        }

        /// <summary>
        /// The 23 counters (7 valid, 7 invalid-header, 7 invalid-data, 2 false-positive CRC) are
        /// passed on in declaration order. Since they are all uint, a swapped argument would still
        /// compile, so the order must match the encoder's parameters.
        /// </summary>
        public void SendGetLinkStatisticsRsp(ushort sequenceId, EngMarconi.ExecuteResult executeResult, uint rxValidFrames, uint rxValidCorrPeak, uint rxValidNbRssi, uint rxValidNbRssiSymb, uint rxValidDevm, uint rxValidDevmSymb, uint rxValidDevmDb, uint rxInvHeaderFrames, uint rxInvHeaderCorrPeak, uint rxInvHeaderNbRssi, uint rxInvHeaderNbRssiSymb, uint rxInvHeaderDevm, uint rxInvHeaderDevmSymb, uint rxInvHeaderDevmDb, uint rxInvDataFrames, uint rxInvDataCorrPeak, uint rxInvDataNbRssi, uint rxInvDataNbRssiSymb, uint rxInvDataDevm, uint rxInvDataDevmSymb, uint rxInvDataDevmDb, uint falsePositiveHCrcs, uint falsePositiveDCrcs)
        {
            AssertIsRunning();
            EngMarconi.SendGetLinkStatisticsRsp(this, sequenceId, executeResult, rxValidFrames, rxValidCorrPeak, rxValidNbRssi, rxValidNbRssiSymb, rxValidDevm, rxValidDevmSymb, rxValidDevmDb, rxInvHeaderFrames, rxInvHeaderCorrPeak, rxInvHeaderNbRssi, rxInvHeaderNbRssiSymb, rxInvHeaderDevm, rxInvHeaderDevmSymb, rxInvHeaderDevmDb, rxInvDataFrames, rxInvDataCorrPeak, rxInvDataNbRssi, rxInvDataNbRssiSymb, rxInvDataDevm, rxInvDataDevmSymb, rxInvDataDevmDb, falsePositiveHCrcs, falsePositiveDCrcs);
        }

        public void SendBerTxBurstTestRsp(ushort sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngMarconi.SendBerTxBurstTestRsp(this, sequenceId, executeResult);
        }

        public void SendTrimmDeviceRsp(ushort sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngMarconi.SendTrimmDeviceRsp(this, sequenceId, executeResult);
        }

        public void SendSetTunnelModeRsp(ushort sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngMarconi.SendSetTunnelModeRsp(this, sequenceId, executeResult);
        }

        public void SendTunnelSendRsp(ushort sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngMarconi.SendTunnelSendRsp(this, sequenceId, executeResult);
        }

        /// <summary>
        /// data is forwarded as is, with no null or length check at this level.
        /// </summary>
        public void SendTunnelReceiveRsp(ushort sequenceId, EngMarconi.ExecuteResult executeResult, byte[] data)
        {
            AssertIsRunning();
            EngMarconi.SendTunnelReceiveRsp(this, sequenceId, executeResult, data);
        }

        public void SendBerRxEndlessRsp(ushort sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngMarconi.SendBerRxEndlessRsp(this, sequenceId, executeResult);
        }

        /// <summary>
        /// txRxFrequencyOffset is the only signed field in this response, so it can carry a
        /// negative value.
        /// </summary>
        public void SendGetBerRxStatisticsRsp(ushort sequenceId, EngMarconi.ExecuteResult executeResult, uint measurementValid, uint framesWithValidHeader, uint framesWithInvalidHeader, uint framesLost, uint bitErrors, uint bitsPerFrame, uint viterbiErrors, uint packetErrorRatePpm, uint bitErrorRatePpm, uint viterbiErrorRatePpm, int txRxFrequencyOffset)
        {
            AssertIsRunning();
            EngMarconi.SendGetBerRxStatisticsRsp(this, sequenceId, executeResult, measurementValid, framesWithValidHeader, framesWithInvalidHeader, framesLost, bitErrors, bitsPerFrame, viterbiErrors, packetErrorRatePpm, bitErrorRatePpm, viterbiErrorRatePpm, txRxFrequencyOffset);
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // A message that arrives while LinkId is zero or below is logged at info level and
            // dropped without being parsed.
            if (LinkId > 0)
            {
                // EngMarconi.HandleMessage decodes the message and reports it to one of the
                // TryHandle methods below, with this object as the handler.
                EngMarconi.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (EngMarconi)", null);
            }
        }

        /// <summary>
        /// This class sends only responses and keeps no record of outstanding requests, so there is
        /// nothing to cancel and reason is ignored.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            // nop
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            // SafeCast runs inside the lock; a callbacks object of another type throws
            // ArgumentException there and leaves the pool unchanged.
            lock (_callbacksPool) _callbacksPool.Add(SafeCast<IEngMarconiSlaveCallbacks>(callbacks));
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            // List.Remove uses default equality and removes only the first match; an object that
            // was never registered is ignored, because Remove just returns false.
            lock (_callbacksPool) _callbacksPool.Remove(SafeCast<IEngMarconiSlaveCallbacks>(callbacks));
        }

        public override void TearDown(int timeout)
        {
            // The pool is cleared before the base teardown, so a request dispatched afterwards
            // finds an empty copy and is still reported as handled.
            lock (_callbacksPool) _callbacksPool.Clear();
            base.TearDown(timeout);
        }

        bool IEngMarconiMessageHandler.TryHandleGetVersionReq(EngMarconi.GetVersionReq msg)
        {
            // ToArray copies the list, so a callback may register or unregister during dispatch
            // without invalidating the loop. The copy is taken under the lock. Returning true
            // marks the request handled even when no callbacks are registered.
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                // Callbacks run in registration order with no try/catch, so an exception from one
                // stops the loop and the later callbacks never see this request.
                callbacks.GetVersionReq(this, msg);
            }
            return true;
        }

        bool IEngMarconiMessageHandler.TryHandleGetPowerStateReq(EngMarconi.GetPowerStateReq msg)
        {
            // Same pattern as the version request: copy the pool, call each callback in order, and
            // report the message as handled.
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.GetPowerStateReq(this, msg);
            }
            return true;
        }

        bool IEngMarconiMessageHandler.TryHandleChangePowerStateReq(EngMarconi.ChangePowerStateReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.ChangePowerStateReq(this, msg);
            }
            return true;
        }

        bool IEngMarconiMessageHandler.TryHandleResetReq(EngMarconi.ResetReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.ResetReq(this, msg);
            }
            return true;
        }

        bool IEngMarconiMessageHandler.TryHandleSpiThroughputTestReq(EngMarconi.SpiThroughputTestReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.SpiThroughputTestReq(this, msg);
            }
            return true;
        }

        bool IEngMarconiMessageHandler.TryHandleGetLinkStatisticsReq(EngMarconi.GetLinkStatisticsReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.GetLinkStatisticsReq(this, msg);
            }
            return true;
        }

        bool IEngMarconiMessageHandler.TryHandleBerTxBurstTestReq(EngMarconi.BerTxBurstTestReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.BerTxBurstTestReq(this, msg);
            }
            return true;
        }

        bool IEngMarconiMessageHandler.TryHandleTrimmDeviceReq(EngMarconi.TrimmDeviceReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.TrimmDeviceReq(this, msg);
            }
            return true;
        }

        bool IEngMarconiMessageHandler.TryHandleSetTunnelModeReq(EngMarconi.SetTunnelModeReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.SetTunnelModeReq(this, msg);
            }
            return true;
        }

        bool IEngMarconiMessageHandler.TryHandleTunnelSendReq(EngMarconi.TunnelSendReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.TunnelSendReq(this, msg);
            }
            return true;
        }

        bool IEngMarconiMessageHandler.TryHandleTunnelReceiveReq(EngMarconi.TunnelReceiveReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.TunnelReceiveReq(this, msg);
            }
            return true;
        }

        bool IEngMarconiMessageHandler.TryHandleBerRxEndlessReq(EngMarconi.BerRxEndlessReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.BerRxEndlessReq(this, msg);
            }
            return true;
        }

        bool IEngMarconiMessageHandler.TryHandleGetBerRxStatisticsReq(EngMarconi.GetBerRxStatisticsReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.GetBerRxStatisticsReq(this, msg);
            }
            return true;
        }

        /// <summary>
        /// Each response kind returns false without touching the pool, which reports the message to
        /// EngMarconi.HandleMessage as not handled.
        /// </summary>
        bool IEngMarconiMessageHandler.TryHandleGetVersionRsp(EngMarconi.GetVersionRsp msg) { return false; }

        bool IEngMarconiMessageHandler.TryHandleGetPowerStateRsp(EngMarconi.GetPowerStateRsp msg) { return false; }

        bool IEngMarconiMessageHandler.TryHandleChangePowerStateRsp(EngMarconi.ChangePowerStateRsp msg) { return false; }

        bool IEngMarconiMessageHandler.TryHandleResetRsp(EngMarconi.ResetRsp msg) { return false; }

        bool IEngMarconiMessageHandler.TryHandleSpiThroughputTestRsp(EngMarconi.SpiThroughputTestRsp msg) { return false; }

        bool IEngMarconiMessageHandler.TryHandleGetLinkStatisticsRsp(EngMarconi.GetLinkStatisticsRsp msg) { return false; }

        bool IEngMarconiMessageHandler.TryHandleBerTxBurstTestRsp(EngMarconi.BerTxBurstTestRsp msg) { return false; }

        bool IEngMarconiMessageHandler.TryHandleTrimmDeviceRsp(EngMarconi.TrimmDeviceRsp msg) { return false; }

        bool IEngMarconiMessageHandler.TryHandleSetTunnelModeRsp(EngMarconi.SetTunnelModeRsp msg) { return false; }

        bool IEngMarconiMessageHandler.TryHandleTunnelSendRsp(EngMarconi.TunnelSendRsp msg) { return false; }

        bool IEngMarconiMessageHandler.TryHandleTunnelReceiveRsp(EngMarconi.TunnelReceiveRsp msg) { return false; }

        bool IEngMarconiMessageHandler.TryHandleBerRxEndlessRsp(EngMarconi.BerRxEndlessRsp msg) { return false; }

        bool IEngMarconiMessageHandler.TryHandleGetBerRxStatisticsRsp(EngMarconi.GetBerRxStatisticsRsp msg) { return false; }

        /// <summary>
        /// Narrows a registration argument to the slave callback type. A null value throws from
        /// Guard; a value of any other type throws ArgumentException naming both the expected and
        /// the received type.
        /// </summary>
        private static T SafeCast<T>(object value)
            where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var result = (value as T);
            // For a non-null value, as yields null only on a type mismatch, so this branch covers
            // just the wrong-type case.
            if (result == null)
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
