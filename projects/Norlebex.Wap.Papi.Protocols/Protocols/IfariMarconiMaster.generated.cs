/*
 * Drives the master side of the IfariMarconi protocol. Each public request method checks that the
 * controller is running, draws a sequence id and hands the send to the queue for the matching
 * response type, so the caller gets an awaitable handle at once. Incoming link messages reach
 * HandleMessage, which passes them to IfariMarconi.HandleMessage with this object, which
 * implements the TryHandle methods of IIfariMarconiMessageHandler. Response handlers give each
 * response to its queue by sequence id, while request handlers decline every request by returning
 * false. The nine queues hold all per-request state and CancelPendingResponses fails them
 * together, while the callback list is changed under a lock on itself.
 */
namespace Norlebex.Wap.Papi.Protocols {

    using System;
    using System.Collections.Generic;
    using Norlebex.Wap.Papi.LinkLayer;
    using Norlebex.Wap.Papi.Lib;
    using Norlebex.Wap.Papi.Protocols.Common;


    /// <summary>Generated IfariMarconi master protocol controller.</summary>
    /// <exclude/>
    public class IfariMarconiMaster : ProtocolCtrlBase, IIfariMarconiMaster, IIfariMarconiMessageHandler
    {
        /// <summary>
        /// Starts with the instance given to the constructor and is changed afterwards only under a
        /// lock on the list itself, in RegisterCallbacks, UnregisterCallbacks and TearDown. A List
        /// allows duplicates, so registering one instance twice stores it twice.
        /// </summary>
        readonly List<IIfariMarconiMasterCallbacks> _callbacksPool = new List<IIfariMarconiMasterCallbacks>();

        /// <summary>
        /// There is one queue per response type, and each keys its waiting requests by sequence id.
        /// Start is called from the matching Send method, Set from the matching TryHandle method
        /// with the arriving response, and Cancel from CancelPendingResponses. Because each type
        /// has its own queue, a response is only ever matched against requests of its own kind.
        /// </summary>
        readonly RequestQueue<PendingScalarRequest<IfariMarconi.EnableTestModeRsp>> _awaitingEnableTestModeRsp
            = new RequestQueue<PendingScalarRequest<IfariMarconi.EnableTestModeRsp>>();
        readonly RequestQueue<PendingScalarRequest<IfariMarconi.ContinuousWaveTxRsp>> _awaitingContinuousWaveTxRsp
            = new RequestQueue<PendingScalarRequest<IfariMarconi.ContinuousWaveTxRsp>>();
        readonly RequestQueue<PendingScalarRequest<IfariMarconi.BerTxRsp>> _awaitingBerTxRsp
            = new RequestQueue<PendingScalarRequest<IfariMarconi.BerTxRsp>>();
        readonly RequestQueue<PendingScalarRequest<IfariMarconi.BerRxRsp>> _awaitingBerRxRsp
            = new RequestQueue<PendingScalarRequest<IfariMarconi.BerRxRsp>>();
        readonly RequestQueue<PendingScalarRequest<IfariMarconi.SendRcCommandRsp>> _awaitingSendRcCommandRsp
            = new RequestQueue<PendingScalarRequest<IfariMarconi.SendRcCommandRsp>>();
        readonly RequestQueue<PendingScalarRequest<IfariMarconi.SendHpPingRsp>> _awaitingSendHpPingRsp
            = new RequestQueue<PendingScalarRequest<IfariMarconi.SendHpPingRsp>>();
        readonly RequestQueue<PendingScalarRequest<IfariMarconi.AutomaticTrimmingRsp>> _awaitingAutomaticTrimmingRsp
            = new RequestQueue<PendingScalarRequest<IfariMarconi.AutomaticTrimmingRsp>>();
        readonly RequestQueue<PendingScalarRequest<IfariMarconi.GetTrimmingDataRsp>> _awaitingGetTrimmingDataRsp
            = new RequestQueue<PendingScalarRequest<IfariMarconi.GetTrimmingDataRsp>>();
        /// <summary>
        /// A queue added for a new response type must also get a Cancel call in
        /// CancelPendingResponses, or requests waiting in it are skipped when all pending responses
        /// are cancelled.
        /// </summary>
        readonly RequestQueue<PendingScalarRequest<IfariMarconi.SetConfigTxPowerRsp>> _awaitingSetConfigTxPowerRsp
            = new RequestQueue<PendingScalarRequest<IfariMarconi.SetConfigTxPowerRsp>>();

        /// <summary>The constructor.</summary>
        /// <param name="linkLayer">Associated ILinkLayer.</param>
        /// <param name="idGenerator">Associated IIdGenerator.</param>
        /// <param name="log">Associated logging interface.</param>
        /// <param name="exceptionFactory">Exception factory.</param>
        /// <param name="callbacks">Message callbacks.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public IfariMarconiMaster(ILinkLayer linkLayer, IIdGenerator idGenerator,
            ILog log, IExceptionFactory exceptionFactory, IIfariMarconiMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariMarconi, PtclDirection.Master)
        {
            // Guard.ArgumentNotNull returns its argument, so a null callbacks throws
            // ArgumentNullException here after the base constructor has run, and otherwise becomes
            // the first pool entry. No lock is needed because no other thread can reach the list
            // yet.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Sends request and return asynchronously awaitable type instance immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public IPendingScalarRequest<IfariMarconi.EnableTestModeRsp> SendEnableTestModeReq(int timeout, bool enabled, bool reset)
        {
            // The check comes before the id is drawn, so a call on a controller that is not
            // running throws InvalidOperationException without using up a sequence id.
            AssertIsRunning();
            // This id is passed to the send and must come back as msg.sequenceId in the response,
            // because that is the key TryHandleEnableTestModeRsp gives to Set.
            var sequenceId = _idGenerator.Next();
            // The send is wrapped in a delegate and handed to Start instead of being called here,
            // so the queue controls when it runs relative to recording the entry under sequenceId.
            // The timeout is passed to Start unchanged.
            return _awaitingEnableTestModeRsp.Start(sequenceId, timeout, () =>
                IfariMarconi.SendEnableTestModeReq(this, sequenceId, enabled, reset)
            );
        }

        /// <summary>
        /// Sends request and return asynchronously awaitable type instance immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public IPendingScalarRequest<IfariMarconi.ContinuousWaveTxRsp> SendContinuousWaveTxReq(int timeout, bool enable, byte txPower, IfariMarconi.WirelessInterface antenna, bool halfPower)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            // This follows the same steps as SendEnableTestModeReq, but the entry goes into
            // _awaitingContinuousWaveTxRsp, so only a ContinuousWaveTxRsp carrying this id can
            // answer it.
            return _awaitingContinuousWaveTxRsp.Start(sequenceId, timeout, () =>
                IfariMarconi.SendContinuousWaveTxReq(this, sequenceId, enable, txPower, antenna, halfPower)
            );
        }

        /// <summary>
        /// Sends request and return asynchronously awaitable type instance immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public IPendingScalarRequest<IfariMarconi.BerTxRsp> SendBerTxReq(int timeout, byte txPower, IfariMarconi.WirelessInterface antenna, bool halfPower, uint DelayMs, uint DurationMs)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            // The lambda captures all arguments, including DelayMs and DurationMs, and passes them
            // to IfariMarconi.SendBerTxReq as they are. No range check is made here, so any uint
            // value goes through.
            return _awaitingBerTxRsp.Start(sequenceId, timeout, () =>
                IfariMarconi.SendBerTxReq(this, sequenceId, txPower, antenna, halfPower, DelayMs, DurationMs)
            );
        }

        /// <summary>
        /// Sends request and return asynchronously awaitable type instance immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public IPendingScalarRequest<IfariMarconi.BerRxRsp> SendBerRxReq(int timeout, uint DelayMs, uint DurationMs)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            // This request carries only the two uint timings and is answered through
            // _awaitingBerRxRsp.
            return _awaitingBerRxRsp.Start(sequenceId, timeout, () =>
                IfariMarconi.SendBerRxReq(this, sequenceId, DelayMs, DurationMs)
            );
        }

        /// <summary>
        /// Sends request and return asynchronously awaitable type instance immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public IPendingScalarRequest<IfariMarconi.SendRcCommandRsp> SendSendRcCommandReq(int timeout, IfariMarconi.RcCmdId cmdId, sbyte value, byte option, IfariMarconi.RcHiSide hiSide, IfariMarconi.DestLinkLayerAddr destLinkLayerAddr, IfariMarconi.Antenna antenna)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            // The six payload arguments are captured and passed in the order
            // IfariMarconi.SendSendRcCommandReq takes them. The sbyte value and byte option are
            // not checked here.
            return _awaitingSendRcCommandRsp.Start(sequenceId, timeout, () =>
                IfariMarconi.SendSendRcCommandReq(this, sequenceId, cmdId, value, option, hiSide, destLinkLayerAddr, antenna)
            );
        }

        /// <summary>
        /// Sends request and return asynchronously awaitable type instance immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public IPendingScalarRequest<IfariMarconi.SendHpPingRsp> SendSendHpPingReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            // Requests with no payload still get a fresh sequence id. Several pings can be
            // outstanding at once, each waiting in the queue under its own id.
            return _awaitingSendHpPingRsp.Start(sequenceId, timeout, () =>
                IfariMarconi.SendSendHpPingReq(this, sequenceId)
            );
        }

        /// <summary>
        /// Sends request and return asynchronously awaitable type instance immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public IPendingScalarRequest<IfariMarconi.AutomaticTrimmingRsp> SendAutomaticTrimmingReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            // This payload-free request is answered through _awaitingAutomaticTrimmingRsp.
            return _awaitingAutomaticTrimmingRsp.Start(sequenceId, timeout, () =>
                IfariMarconi.SendAutomaticTrimmingReq(this, sequenceId)
            );
        }

        /// <summary>
        /// Sends request and return asynchronously awaitable type instance immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public IPendingScalarRequest<IfariMarconi.GetTrimmingDataRsp> SendGetTrimmingDataReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            // This payload-free request is answered through _awaitingGetTrimmingDataRsp.
            return _awaitingGetTrimmingDataRsp.Start(sequenceId, timeout, () =>
                IfariMarconi.SendGetTrimmingDataReq(this, sequenceId)
            );
        }

        /// <summary>
        /// Sends request and return asynchronously awaitable type instance immediately.
        /// </summary>
        /// <exception cref="InvalidOperationException">If controller is not running.</exception>
        public IPendingScalarRequest<IfariMarconi.SetConfigTxPowerRsp> SendSetConfigTxPowerReq(int timeout, byte txPower)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            // txPower is a byte, so its range of 0 to 255 comes from the type alone and nothing
            // here narrows it further.
            return _awaitingSetConfigTxPowerRsp.Start(sequenceId, timeout, () =>
                IfariMarconi.SendSetConfigTxPowerReq(this, sequenceId, txPower)
            );
        }

        /// <summary>
        /// Messages are dispatched only while LinkId is positive. With a LinkId of 0 or less the
        /// message is logged as spurious and dropped, so it cannot complete any pending request.
        /// </summary>
        public override void HandleMessage(IStreamReader msg)
        {
            if (LinkId > 0)
            {
                IfariMarconi.HandleMessage(this, msg, _log);
            }
            else
            {
                // This is logged at Info level with a null second argument, and msg is not read on
                // this path.
                _log.Info("Spurious message (IfariMarconi)", null);
            }
        }

        /// <summary>
        /// Cancels all pending responses. Only call this method if the connection is interrupted permanently.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            // Each of the nine queues is cancelled with the same reason, one after another in
            // field order. This method does not check LinkId or whether the controller is running.
            _awaitingEnableTestModeRsp.Cancel(reason);
            _awaitingContinuousWaveTxRsp.Cancel(reason);
            _awaitingBerTxRsp.Cancel(reason);
            _awaitingBerRxRsp.Cancel(reason);
            _awaitingSendRcCommandRsp.Cancel(reason);
            _awaitingSendHpPingRsp.Cancel(reason);
            _awaitingAutomaticTrimmingRsp.Cancel(reason);
            _awaitingGetTrimmingDataRsp.Cancel(reason);
            _awaitingSetConfigTxPowerRsp.Cancel(reason);
        }


        /// <summary>
        /// Registers IProtocolCtrlCallbacks at this ProtocolCtrl instance.
        /// </summary>
        /// <exception cref="ArgumentException">If callbacks is not a valid type.</exception>
        /// <exception cref="ArgumentNullException"></exception>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            // Null is rejected before the lock is taken. SafeCast then runs inside the lock, so a
            // callbacks object of the wrong type throws ArgumentException before the list is
            // changed.
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // No duplicate check is made, so the same instance registered twice appears twice
                // in the pool.
                _callbacksPool.Add(SafeCast<IIfariMarconiMasterCallbacks>(callbacks));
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
                // List.Remove drops only the first equal entry and returns false when there is
                // none. That result is ignored, so unregistering an unknown instance does nothing,
                // and an instance registered twice needs two calls.
                _callbacksPool.Remove(SafeCast<IIfariMarconiMasterCallbacks>(callbacks));
            }
        }

        /// <summary>Tear down procedures ran on IProtocolCtrl deregistration.</summary>
        /// <exception cref="TimeoutException"/>
        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // The pool is emptied before base.TearDown runs, so the callbacks are already gone
                // even if the base call throws TimeoutException.
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }


        /// <summary>
        /// The master only sends these requests and does not serve them. This handler and the eight
        /// like it return false to report the message as not handled.
        /// </summary>
        bool IIfariMarconiMessageHandler.TryHandleEnableTestModeReq(IfariMarconi.EnableTestModeReq msg)
        {
            return false; // ignore unexpected message
        }

        bool IIfariMarconiMessageHandler.TryHandleContinuousWaveTxReq(IfariMarconi.ContinuousWaveTxReq msg)
        {
            return false; // ignore unexpected message
        }

        bool IIfariMarconiMessageHandler.TryHandleBerTxReq(IfariMarconi.BerTxReq msg)
        {
            return false; // ignore unexpected message
        }

        bool IIfariMarconiMessageHandler.TryHandleBerRxReq(IfariMarconi.BerRxReq msg)
        {
            return false; // ignore unexpected message
        }

        bool IIfariMarconiMessageHandler.TryHandleSendRcCommandReq(IfariMarconi.SendRcCommandReq msg)
        {
            return false; // ignore unexpected message
        }

        bool IIfariMarconiMessageHandler.TryHandleSendHpPingReq(IfariMarconi.SendHpPingReq msg)
        {
            return false; // ignore unexpected message
        }

        bool IIfariMarconiMessageHandler.TryHandleAutomaticTrimmingReq(IfariMarconi.AutomaticTrimmingReq msg)
        {
            return false; // ignore unexpected message
        }

        bool IIfariMarconiMessageHandler.TryHandleGetTrimmingDataReq(IfariMarconi.GetTrimmingDataReq msg)
        {
            return false; // ignore unexpected message
        }

        bool IIfariMarconiMessageHandler.TryHandleSetConfigTxPowerReq(IfariMarconi.SetConfigTxPowerReq msg)
        {
            return false; // ignore unexpected message
        }

        bool IIfariMarconiMessageHandler.TryHandleEnableTestModeRsp(IfariMarconi.EnableTestModeRsp msg)
        {
            // Set receives the log, the response's sequenceId and the message, and its boolean
            // result is returned as this handler's result. The eight other response handlers
            // follow the same pattern with their own queues.
            return _awaitingEnableTestModeRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IIfariMarconiMessageHandler.TryHandleContinuousWaveTxRsp(IfariMarconi.ContinuousWaveTxRsp msg)
        {
            return _awaitingContinuousWaveTxRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IIfariMarconiMessageHandler.TryHandleBerTxRsp(IfariMarconi.BerTxRsp msg)
        {
            return _awaitingBerTxRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IIfariMarconiMessageHandler.TryHandleBerRxRsp(IfariMarconi.BerRxRsp msg)
        {
            return _awaitingBerRxRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IIfariMarconiMessageHandler.TryHandleSendRcCommandRsp(IfariMarconi.SendRcCommandRsp msg)
        {
            return _awaitingSendRcCommandRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IIfariMarconiMessageHandler.TryHandleSendHpPingRsp(IfariMarconi.SendHpPingRsp msg)
        {
            return _awaitingSendHpPingRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IIfariMarconiMessageHandler.TryHandleAutomaticTrimmingRsp(IfariMarconi.AutomaticTrimmingRsp msg)
        {
            return _awaitingAutomaticTrimmingRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IIfariMarconiMessageHandler.TryHandleGetTrimmingDataRsp(IfariMarconi.GetTrimmingDataRsp msg)
        {
            return _awaitingGetTrimmingDataRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IIfariMarconiMessageHandler.TryHandleSetConfigTxPowerRsp(IfariMarconi.SetConfigTxPowerRsp msg)
        {
            return _awaitingSetConfigTxPowerRsp.Set(_log, msg.sequenceId, msg);
        }


        /// <summary>
        /// The null check comes first so that value.GetType() in the message cannot throw
        /// NullReferenceException. The as cast turns a mismatch into an ArgumentException naming
        /// both types. For example, registering an IProtocolCtrlCallbacks that does not implement
        /// IIfariMarconiMasterCallbacks yields "expected: instaces of type
        /// 'IIfariMarconiMasterCallbacks', received: '&lt;runtime class name&gt;'".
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
