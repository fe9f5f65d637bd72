/*
 * Implements the master side of the EngMarconi protocol: each public Send method draws a fresh
 * sequence id, hands it with a timeout and a sending delegate to a response queue dedicated to
 * that request's response type, and returns the pending request to the caller. Incoming messages
 * enter through HandleMessage, which passes them to the static EngMarconi.HandleMessage along with
 * this object, whose IEngMarconiMessageHandler members are defined below. The response members
 * complete a pending entry by matching the message's sequenceId against the queue for that
 * response type. Request members all return false, because this side sends requests and does not
 * answer them. A shared callbacks list is kept under a lock for registration, removal and
 * teardown, and CancelPendingResponses fails every queue with one shared reason.
 */
using System;
using System.Collections.Generic;
using static Norlebex.Wap.Papi.Protocols.EngMarconi;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class EngMarconiMaster : ProtocolCtrlBase, IEngMarconiMaster, IEngMarconiMessageHandler
    {
        /// <summary>
        /// Callback sinks for this controller; the constructor seeds it with one entry, and
        /// RegisterCallbacks, UnregisterCallbacks and TearDown change it only while holding a lock
        /// on this list.
        /// </summary>
        private readonly List<IEngMarconiMasterCallbacks> _callbacksPool = new List<IEngMarconiMasterCallbacks>();

        /// <summary>
        /// One queue per response type, so a response is only ever matched against requests of its
        /// own kind; a GetPowerStateRsp can never complete a pending GetVersionReq, even when both
        /// carry the same sequence id.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<GetVersionRsp>> _awaitingGetVersionRsp =
            new RequestQueue<PendingScalarRequest<GetVersionRsp>>();

        private readonly RequestQueue<PendingScalarRequest<GetPowerStateRsp>> _awaitingGetPowerStateRsp =
            new RequestQueue<PendingScalarRequest<GetPowerStateRsp>>();

        private readonly RequestQueue<PendingScalarRequest<ChangePowerStateRsp>> _awaitingChangePowerStateRsp =
            new RequestQueue<PendingScalarRequest<ChangePowerStateRsp>>();

        private readonly RequestQueue<PendingScalarRequest<ResetRsp>> _awaitingResetRsp =
            new RequestQueue<PendingScalarRequest<ResetRsp>>();

        private readonly RequestQueue<PendingScalarRequest<SpiThroughputTestRsp>> _awaitingSpiThroughputTestRsp =
            new RequestQueue<PendingScalarRequest<SpiThroughputTestRsp>>();

        private readonly RequestQueue<PendingScalarRequest<GetLinkStatisticsRsp>> _awaitingGetLinkStatisticsRsp =
            new RequestQueue<PendingScalarRequest<GetLinkStatisticsRsp>>();

        private readonly RequestQueue<PendingScalarRequest<BerTxBurstTestRsp>> _awaitingBerTxBurstTestRsp =
            new RequestQueue<PendingScalarRequest<BerTxBurstTestRsp>>();

        private readonly RequestQueue<PendingScalarRequest<TrimmDeviceRsp>> _awaitingTrimmDeviceRsp =
            new RequestQueue<PendingScalarRequest<TrimmDeviceRsp>>();

        private readonly RequestQueue<PendingScalarRequest<SetTunnelModeRsp>> _awaitingSetTunnelModeRsp =
            new RequestQueue<PendingScalarRequest<SetTunnelModeRsp>>();

        private readonly RequestQueue<PendingScalarRequest<TunnelSendRsp>> _awaitingTunnelSendRsp =
            new RequestQueue<PendingScalarRequest<TunnelSendRsp>>();

        private readonly RequestQueue<PendingScalarRequest<TunnelReceiveRsp>> _awaitingTunnelReceiveRsp =
            new RequestQueue<PendingScalarRequest<TunnelReceiveRsp>>();

        private readonly RequestQueue<PendingScalarRequest<BerRxEndlessRsp>> _awaitingBerRxEndlessRsp =
            new RequestQueue<PendingScalarRequest<BerRxEndlessRsp>>();

        private readonly RequestQueue<PendingScalarRequest<GetBerRxStatisticsRsp>> _awaitingGetBerRxStatisticsRsp =
            new RequestQueue<PendingScalarRequest<GetBerRxStatisticsRsp>>();

        /// <summary>
        /// The protocol type and the Master direction are fixed here and passed to the base class;
        /// only the link layer, id source, log, exception factory and initial callbacks come from
        /// the caller.
        /// </summary>
        public EngMarconiMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log,
            IExceptionFactory exceptionFactory, IEngMarconiMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngMarconi, PtclDirection.Master)
        {
            // The value returned by Guard.ArgumentNotNull is the one stored, and no lock is taken
            // because no other thread can reach the list before the constructor finishes.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Asks the peer for its version and returns a pending request that is completed by a
        /// GetVersionRsp carrying the same sequence id; the same pattern is used by every Send
        /// method below.
        /// </summary>
        public IPendingScalarRequest<GetVersionRsp> SendGetVersionReq(int timeout)
        {
            // Runs before an id is drawn, so a sequence id is consumed only once the running check
            // has passed.
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            // The delegate captures the same sequenceId that is given to the queue, so the message
            // on the wire carries exactly the key that TryHandleGetVersionRsp will later look up.
            return _awaitingGetVersionRsp.Start<GetVersionRsp>(sequenceId, timeout,
                () => EngMarconi.SendGetVersionReq(this, sequenceId));
        }

        public IPendingScalarRequest<GetPowerStateRsp> SendGetPowerStateReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingGetPowerStateRsp.Start<GetPowerStateRsp>(sequenceId, timeout,
                () => EngMarconi.SendGetPowerStateReq(this, sequenceId));
        }

        /// <summary>
        /// The requested powerState is passed into the message unchanged; the outcome comes back in
        /// a ChangePowerStateRsp matched by sequence id.
        /// </summary>
        public IPendingScalarRequest<ChangePowerStateRsp> SendChangePowerStateReq(int timeout, PowerState powerState)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingChangePowerStateRsp.Start<ChangePowerStateRsp>(sequenceId, timeout,
                () => EngMarconi.SendChangePowerStateReq(this, sequenceId, powerState));
        }

        public IPendingScalarRequest<ResetRsp> SendResetReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingResetRsp.Start<ResetRsp>(sequenceId, timeout,
                () => EngMarconi.SendResetReq(this, sequenceId));
        }

        /// <summary>
        /// numOfRepetitions is a 16-bit count, so values range from 0 to 65535, and it is sent
        /// along with turboMode without any checking here.
        /// </summary>
        public IPendingScalarRequest<SpiThroughputTestRsp> SendSpiThroughputTestReq(int timeout,
            UInt16 numOfRepetitions, TurboMode turboMode)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingSpiThroughputTestRsp.Start<SpiThroughputTestRsp>(sequenceId, timeout,
                () =>
                    EngMarconi.SendSpiThroughputTestReq(this, sequenceId, numOfRepetitions, turboMode));
        }

        public IPendingScalarRequest<GetLinkStatisticsRsp> SendGetLinkStatisticsReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingGetLinkStatisticsRsp.Start<GetLinkStatisticsRsp>(sequenceId, timeout,
                () => EngMarconi.SendGetLinkStatisticsReq(this, sequenceId));
        }

        /// <summary>
        /// txPower, antenna and halfPower are forwarded to EngMarconi.SendBerTxBurstTestReq without
        /// validation.
        /// </summary>
        public IPendingScalarRequest<BerTxBurstTestRsp> SendBerTxBurstTestReq(int timeout, Byte txPower,
            WirelessInterface antenna, Boolean halfPower)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingBerTxBurstTestRsp.Start<BerTxBurstTestRsp>(sequenceId, timeout,
                () => EngMarconi.SendBerTxBurstTestReq(this, sequenceId, txPower, antenna, halfPower));
        }

        /// <summary>
        /// The mode and the four coarse and fine byte values are forwarded in this order to
        /// EngMarconi.SendTrimmDeviceReq; nothing here checks their range.
        /// </summary>
        public IPendingScalarRequest<TrimmDeviceRsp> SendTrimmDeviceReq(int timeout, TrimmingMode mode,
            Byte sysFroCoarse, Byte sysFroFine, Byte bbFroCoarse, Byte bbFroFine)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingTrimmDeviceRsp.Start<TrimmDeviceRsp>(sequenceId, timeout,
                () =>
                    EngMarconi.SendTrimmDeviceReq(this, sequenceId, mode, sysFroCoarse, sysFroFine,
                        bbFroCoarse, bbFroFine));
        }

        public IPendingScalarRequest<SetTunnelModeRsp> SendSetTunnelModeReq(int timeout, Boolean enable)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingSetTunnelModeRsp.Start<SetTunnelModeRsp>(sequenceId, timeout,
                () => EngMarconi.SendSetTunnelModeReq(this, sequenceId, enable));
        }

        /// <summary>
        /// Two timeouts are involved: timeout goes to the response queue for this call, while
        /// timeoutMs is a 32-bit value carried inside the request message to the peer. For example,
        /// timeout 2000 with timeoutMs 500 gives the queue 2000 and puts 500 in the message.
        /// </summary>
        public IPendingScalarRequest<TunnelSendRsp> SendTunnelSendReq(int timeout, UInt32 timeoutMs, Byte[] data)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            // The data array is captured by the delegate and used when the delegate runs, not
            // copied at this point.
            return _awaitingTunnelSendRsp.Start<TunnelSendRsp>(sequenceId, timeout,
                () => EngMarconi.SendTunnelSendReq(this, sequenceId, timeoutMs, data));
        }

        public IPendingScalarRequest<TunnelReceiveRsp> SendTunnelReceiveReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingTunnelReceiveRsp.Start<TunnelReceiveRsp>(sequenceId, timeout,
                () => EngMarconi.SendTunnelReceiveReq(this, sequenceId));
        }

        public IPendingScalarRequest<BerRxEndlessRsp> SendBerRxEndlessReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingBerRxEndlessRsp.Start<BerRxEndlessRsp>(sequenceId, timeout,
                () => EngMarconi.SendBerRxEndlessReq(this, sequenceId));
        }

        public IPendingScalarRequest<GetBerRxStatisticsRsp> SendGetBerRxStatisticsReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingGetBerRxStatisticsRsp.Start<GetBerRxStatisticsRsp>(sequenceId, timeout,
                () => EngMarconi.SendGetBerRxStatisticsReq(this, sequenceId));
        }

        /// <summary>
        /// Incoming messages are decoded and dispatched only while LinkId is positive; at zero or
        /// below they are logged at Info level as spurious and otherwise dropped.
        /// </summary>
        public override void HandleMessage(IStreamReader msg)
        {
            if (LinkId > 0)
            {
                EngMarconi.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (EngMarconi)", null);
            }
        }

        /// <summary>
        /// Each of the thirteen queues is cancelled with the same reason, in declaration order, so
        /// every request still waiting on any response type receives the same exception.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingGetVersionRsp.Cancel(reason);
            _awaitingGetPowerStateRsp.Cancel(reason);
            _awaitingChangePowerStateRsp.Cancel(reason);
            _awaitingResetRsp.Cancel(reason);
            _awaitingSpiThroughputTestRsp.Cancel(reason);
            _awaitingGetLinkStatisticsRsp.Cancel(reason);
            _awaitingBerTxBurstTestRsp.Cancel(reason);
            _awaitingTrimmDeviceRsp.Cancel(reason);
            _awaitingSetTunnelModeRsp.Cancel(reason);
            _awaitingTunnelSendRsp.Cancel(reason);
            _awaitingTunnelReceiveRsp.Cancel(reason);
            _awaitingBerRxEndlessRsp.Cancel(reason);
            _awaitingGetBerRxStatisticsRsp.Cancel(reason);
        }

        /// <summary>
        /// The argument must also implement IEngMarconiMasterCallbacks; SafeCast throws
        /// ArgumentException otherwise, and in that case nothing is added. Adding the same instance
        /// twice stores it twice.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<IEngMarconiMasterCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// List.Remove drops only the first matching entry, so an instance registered twice stays
        /// registered once; removing an instance that was never added leaves the list unchanged.
        /// </summary>
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<IEngMarconiMasterCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// The callbacks list is emptied under its lock first, and base.TearDown then runs with the
        /// caller's timeout outside that lock.
        /// </summary>
        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }

        /// <summary>
        /// Converts with the as operator, so a mismatched type yields null and is turned into an
        /// ArgumentException naming both the expected type and the received type. For example,
        /// passing a plain IProtocolCtrlCallbacks instance where T is IEngMarconiMasterCallbacks
        /// reports 'IEngMarconiMasterCallbacks' as expected and the received object's runtime type
        /// name.
        /// </summary>
        private static T SafeCast<T>(Object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var of = value as T;
            if (of == null)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'",
                    typeof (T).Name, value.GetType().Name));
            }
            return of;
        }

        /// <summary>
        /// Every request member of the handler interface returns false: a request arriving at the
        /// master side is reported as not handled, and no reply is built.
        /// </summary>
        bool IEngMarconiMessageHandler.TryHandleGetVersionReq(GetVersionReq msg)
        {
            return false;
        }

        bool IEngMarconiMessageHandler.TryHandleGetPowerStateReq(GetPowerStateReq msg)
        {
            return false;
        }

        bool IEngMarconiMessageHandler.TryHandleChangePowerStateReq(ChangePowerStateReq msg)
        {
            return false;
        }

        bool IEngMarconiMessageHandler.TryHandleResetReq(ResetReq msg)
        {
            return false;
        }

        bool IEngMarconiMessageHandler.TryHandleSpiThroughputTestReq(SpiThroughputTestReq msg)
        {
            return false;
        }

        bool IEngMarconiMessageHandler.TryHandleGetLinkStatisticsReq(GetLinkStatisticsReq msg)
        {
            return false;
        }

        bool IEngMarconiMessageHandler.TryHandleBerTxBurstTestReq(BerTxBurstTestReq msg)
        {
            return false;
        }

        bool IEngMarconiMessageHandler.TryHandleTrimmDeviceReq(TrimmDeviceReq msg)
        {
            return false;
        }

        bool IEngMarconiMessageHandler.TryHandleSetTunnelModeReq(SetTunnelModeReq msg)
        {
            return false;
        }

        bool IEngMarconiMessageHandler.TryHandleTunnelSendReq(TunnelSendReq msg)
        {
            return false;
        }

        bool IEngMarconiMessageHandler.TryHandleTunnelReceiveReq(TunnelReceiveReq msg)
        {
            return false;
        }

        bool IEngMarconiMessageHandler.TryHandleBerRxEndlessReq(BerRxEndlessReq msg)
        {
            return false;
        }

        bool IEngMarconiMessageHandler.TryHandleGetBerRxStatisticsReq(GetBerRxStatisticsReq msg)
        {
            return false;
        }

        /// <summary>
        /// Hands the response to the GetVersion queue keyed by msg.sequenceId and returns the
        /// result of Set as the handled flag. For example, after SendGetVersionReq drew id 7, a
        /// GetVersionRsp with sequenceId 7 is looked up under 7 in the same queue that Start was
        /// given.
        /// </summary>
        bool IEngMarconiMessageHandler.TryHandleGetVersionRsp(GetVersionRsp msg)
        {
            return _awaitingGetVersionRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// The remaining response members follow the same pattern: each response type completes
        /// only through its own queue, matched by the sequenceId the peer echoes back, and the bool
        /// from Set is passed back to the dispatcher.
        /// </summary>
        bool IEngMarconiMessageHandler.TryHandleGetPowerStateRsp(GetPowerStateRsp msg)
        {
            return _awaitingGetPowerStateRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngMarconiMessageHandler.TryHandleChangePowerStateRsp(ChangePowerStateRsp msg)
        {
            return _awaitingChangePowerStateRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngMarconiMessageHandler.TryHandleResetRsp(ResetRsp msg)
        {
            return _awaitingResetRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngMarconiMessageHandler.TryHandleSpiThroughputTestRsp(SpiThroughputTestRsp msg)
        {
            return _awaitingSpiThroughputTestRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngMarconiMessageHandler.TryHandleGetLinkStatisticsRsp(GetLinkStatisticsRsp msg)
        {
            return _awaitingGetLinkStatisticsRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngMarconiMessageHandler.TryHandleBerTxBurstTestRsp(BerTxBurstTestRsp msg)
        {
            return _awaitingBerTxBurstTestRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// A TrimmDeviceRsp is matched only against pending trimming requests, regardless of any
        /// other queue that holds the same id.
        /// </summary>
        bool IEngMarconiMessageHandler.TryHandleTrimmDeviceRsp(TrimmDeviceRsp msg)
        {
            return _awaitingTrimmDeviceRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngMarconiMessageHandler.TryHandleSetTunnelModeRsp(SetTunnelModeRsp msg)
        {
            return _awaitingSetTunnelModeRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngMarconiMessageHandler.TryHandleTunnelSendRsp(TunnelSendRsp msg)
        {
            // The TunnelSendRsp is matched using the timeout given to the queue in
            // SendTunnelSendReq, not the timeoutMs that was placed in the message.
            return _awaitingTunnelSendRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngMarconiMessageHandler.TryHandleTunnelReceiveRsp(TunnelReceiveRsp msg)
        {
            return _awaitingTunnelReceiveRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngMarconiMessageHandler.TryHandleBerRxEndlessRsp(BerRxEndlessRsp msg)
        {
            return _awaitingBerRxEndlessRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// This is the last response type; its queue is also the last one cancelled in
        /// CancelPendingResponses.
        /// </summary>
        bool IEngMarconiMessageHandler.TryHandleGetBerRxStatisticsRsp(GetBerRxStatisticsRsp msg)
        {
            return _awaitingGetBerRxStatisticsRsp.Set(_log, msg.sequenceId, msg);
        }
    }
}
