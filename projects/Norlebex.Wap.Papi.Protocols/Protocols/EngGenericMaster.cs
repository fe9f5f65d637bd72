/*
 * Runs the master side of the EngGeneric protocol over a link layer. Each Send...Req method checks
 * that the controller is running, draws a new sequence id, and starts a pending request in the
 * queue kept for that response type, passing a delegate that sends the request through EngGeneric.
 * Incoming data goes through HandleMessage to EngGeneric.HandleMessage together with this object.
 * Response handlers complete the waiting request whose sequence id matches, and request handlers
 * decline by returning false. The object holds a callbacks list that is locked on itself, plus
 * eleven request queues that CancelPendingResponses fails together.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using System;
    using System.Collections.Generic;
    using Norlebex.Wap.Papi.LinkLayer;
    using Norlebex.Wap.Papi.Lib;
    using Norlebex.Wap.Papi.Protocols.Common;

    public class EngGenericMaster : ProtocolCtrlBase, IEngGenericMaster, IEngGenericMessageHandler
    {
        /// <summary>
        /// Guard.ArgumentNotNull returns the value it checks, so the given callbacks become the
        /// first entry of the pool. The base class receives the fixed protocol type and the master
        /// direction.
        /// </summary>
        public EngGenericMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IEngGenericMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngGeneric, PtclDirection.Master)
        {
            // No lock is taken here because the object is not yet visible to other threads while
            // its constructor runs.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// The returned pending request completes when a SetTraceLevelRsp with the same sequenceId
        /// reaches TryHandleSetTraceLevelRsp. The timeout is handed to Start unchanged. The send
        /// itself is passed as a delegate, so Start controls when it runs, and the id is already
        /// fixed when it does.
        /// </summary>
        public IPendingScalarRequest<EngGeneric.SetTraceLevelRsp> SendSetTraceLevelReq(int timeout, byte[] traceLevel)
        {
            // This check comes before the id is drawn, so a call made while stopped fails without
            // consuming a sequence id if the assertion throws.
            AssertIsRunning();

            // Every request takes a fresh id. That id is the only key the matching Set call uses
            // to pair the reply with this request.
            var sequenceId = _idGenerator.Next();

            return _awaitingSetTraceLevelRsp.Start(sequenceId, timeout, () => EngGeneric.SendSetTraceLevelReq(this, sequenceId, traceLevel));
        }

        public IPendingScalarRequest<EngGeneric.SetTestmodeRsp> SendSetTestmodeReq(int timeout, byte testModeNr)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingSetTestmodeRsp.Start(sequenceId, timeout, () => EngGeneric.SendSetTestmodeReq(this, sequenceId, testModeNr));
        }

        public IPendingScalarRequest<EngGeneric.GetTestmodeRsp> SendGetTestmodeReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingGetTestmodeRsp.Start(sequenceId, timeout, () => EngGeneric.SendGetTestmodeReq(this, sequenceId));
        }

        public IPendingScalarRequest<EngGeneric.GetNrOfTestmodesRsp> SendGetNrOfTestmodesReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingGetNrOfTestmodesRsp.Start(sequenceId, timeout, () => EngGeneric.SendGetNrOfTestmodesReq(this, sequenceId));
        }

        /// <summary>
        /// memoryId, address and length are forwarded to EngGeneric unchanged. This method does no
        /// range or overflow check on address plus length.
        /// </summary>
        public IPendingScalarRequest<EngGeneric.ReadMemoryRsp> SendReadMemoryReq(int timeout, UInt16 memoryId, UInt32 address, UInt32 length)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingReadMemoryRsp.Start(sequenceId, timeout, () => EngGeneric.SendReadMemoryReq(this, sequenceId, memoryId, address, length));
        }

        /// <summary>
        /// accessWidth and data pass through without validation here. Any rule linking the data
        /// length to the access width is left to EngGeneric or the device.
        /// </summary>
        public IPendingScalarRequest<EngGeneric.WriteMemoryRsp> SendWriteMemoryReq(int timeout, UInt16 memoryId, UInt32 address, Byte accessWidth, byte[] data)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingWriteMemoryRsp.Start(sequenceId, timeout, () => EngGeneric.SendWriteMemoryReq(this, sequenceId, memoryId, address, accessWidth, data));
        }

        public IPendingScalarRequest<EngGeneric.PrintToDeviceLogRsp> SendPrintToDeviceLogReq(int timeout, byte[] msg)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingPrintToDeviceLogRsp.Start(sequenceId, timeout, () => EngGeneric.SendPrintToDeviceLogReq(this, sequenceId, msg));
        }

        public IPendingScalarRequest<EngGeneric.EnableSleepModeRsp> SendEnableSleepModeReq(int timeout, bool enable)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingEnableSleepModeRsp.Start(sequenceId, timeout, () => EngGeneric.SendEnableSleepModeReq(this, sequenceId, enable));
        }

        /// <summary>
        /// There are two different timeouts here. The first bounds how long the pending request
        /// waits, and timeoutS is only a field of the request payload sent to the device.
        /// </summary>
        public IPendingScalarRequest<EngGeneric.SimulateUsbConnectionStateRsp> SendSimulateUsbConnectionStateReq(int timeout, EngGeneric.UsbConnectionState connectionState, UInt32 timeoutS)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingSimulateUsbConnectionStateRsp.Start(sequenceId, timeout, () => EngGeneric.SendSimulateUsbConnectionStateReq(this, sequenceId, connectionState, timeoutS));
        }

        /// <summary>
        /// ledId, brightness and on are sent as given. Like every other request, it is matched to
        /// its reply by sequence id alone.
        /// </summary>
        public IPendingScalarRequest<EngGeneric.LedDriverTestRsp> SendLedDriverTestReq(int timeout, Byte ledId, Byte brightness, Boolean on)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingLedDriverTestRsp.Start(sequenceId, timeout, () => EngGeneric.SendLedDriverTestReq(this, sequenceId, ledId, brightness, on));
        }

        public IPendingScalarRequest<EngGeneric.EnableStopModeRsp> SendEnableStopModeReq(int timeout, bool enable)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingEnableStopModeRsp.Start(sequenceId, timeout, () => EngGeneric.SendEnableStopModeReq(this, sequenceId, enable));
        }

        /// <summary>
        /// A LinkId of zero or below counts as having no link. In that case the message is only
        /// logged at info level and never decoded, and pending requests stay untouched.
        /// </summary>
        public override void HandleMessage(IStreamReader msg)
        {
            if (LinkId > 0)
            {
                EngGeneric.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (EngGeneric)");
            }
        }

        /// <summary>
        /// Every queue is cancelled with the same reason. A new request type needs its queue added
        /// here, or its callers would keep waiting after the others are failed.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingSetTraceLevelRsp.Cancel(reason);
            _awaitingSetTestmodeRsp.Cancel(reason);
            _awaitingGetTestmodeRsp.Cancel(reason);
            _awaitingGetNrOfTestmodesRsp.Cancel(reason);
            _awaitingReadMemoryRsp.Cancel(reason);
            _awaitingWriteMemoryRsp.Cancel(reason);
            _awaitingPrintToDeviceLogRsp.Cancel(reason);
            _awaitingEnableSleepModeRsp.Cancel(reason);
            _awaitingSimulateUsbConnectionStateRsp.Cancel(reason);
            _awaitingLedDriverTestRsp.Cancel(reason);
            _awaitingEnableStopModeRsp.Cancel(reason);
        }

        /// <summary>
        /// The null check runs before the lock. SafeCast throws if the object is not an
        /// IEngGenericMasterCallbacks, so nothing is added in that case. List.Add accepts
        /// duplicates, so the same callbacks can be registered more than once.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<IEngGenericMasterCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// List.Remove drops only the first equal entry and returns false without error when none
        /// exists. Callbacks that were registered twice therefore need two calls to be fully
        /// removed.
        /// </summary>
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<IEngGenericMasterCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// The pool is emptied under its lock before the base teardown runs, so registrations made
        /// earlier do not outlive the controller.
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
        /// The master never serves incoming requests. Each TryHandle...Req method returns false,
        /// which tells the caller that the message was not handled.
        /// </summary>
        bool IEngGenericMessageHandler.TryHandleSetTraceLevelReq(EngGeneric.SetTraceLevelReq msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleSetTestmodeReq(EngGeneric.SetTestmodeReq msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleGetTestmodeReq(EngGeneric.GetTestmodeReq msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleGetNrOfTestmodesReq(EngGeneric.GetNrOfTestmodesReq msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleReadMemoryReq(EngGeneric.ReadMemoryReq msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleWriteMemoryReq(EngGeneric.WriteMemoryReq msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandlePrintToDeviceLogReq(EngGeneric.PrintToDeviceLogReq msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleEnableSleepModeReq(EngGeneric.EnableSleepModeReq msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleSimulateUsbConnectionStateReq(EngGeneric.SimulateUsbConnectionStateReq msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleLedDriverTestReq(EngGeneric.LedDriverTestReq msg)
        {
            return false;
        }

        bool IEngGenericMessageHandler.TryHandleEnableStopModeReq(EngGeneric.EnableStopModeReq msg)
        {
            return false;
        }

        /// <summary>
        /// Set receives the log and the response's sequenceId and returns whether the response was
        /// taken. Its result is passed straight back as the handled flag for EngGeneric.
        /// </summary>
        bool IEngGenericMessageHandler.TryHandleSetTraceLevelRsp(EngGeneric.SetTraceLevelRsp msg)
        {
            // For example, if a request started with sequence id 7 is still waiting, a response
            // carrying sequenceId 7 completes it. A response with an id that nothing is waiting on
            // gets whatever result Set returns for an unknown id.
            return _awaitingSetTraceLevelRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngGenericMessageHandler.TryHandleSetTestmodeRsp(EngGeneric.SetTestmodeRsp msg)
        {
            return _awaitingSetTestmodeRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngGenericMessageHandler.TryHandleGetTestmodeRsp(EngGeneric.GetTestmodeRsp msg)
        {
            return _awaitingGetTestmodeRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngGenericMessageHandler.TryHandleGetNrOfTestmodesRsp(EngGeneric.GetNrOfTestmodesRsp msg)
        {
            return _awaitingGetNrOfTestmodesRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngGenericMessageHandler.TryHandleReadMemoryRsp(EngGeneric.ReadMemoryRsp msg)
        {
            return _awaitingReadMemoryRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngGenericMessageHandler.TryHandleWriteMemoryRsp(EngGeneric.WriteMemoryRsp msg)
        {
            return _awaitingWriteMemoryRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngGenericMessageHandler.TryHandlePrintToDeviceLogRsp(EngGeneric.PrintToDeviceLogRsp msg)
        {
            return _awaitingPrintToDeviceLogRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngGenericMessageHandler.TryHandleEnableSleepModeRsp(EngGeneric.EnableSleepModeRsp msg)
        {
            return _awaitingEnableSleepModeRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngGenericMessageHandler.TryHandleSimulateUsbConnectionStateRsp(EngGeneric.SimulateUsbConnectionStateRsp msg)
        {
            return _awaitingSimulateUsbConnectionStateRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngGenericMessageHandler.TryHandleLedDriverTestRsp(EngGeneric.LedDriverTestRsp msg)
        {
            return _awaitingLedDriverTestRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngGenericMessageHandler.TryHandleEnableStopModeRsp(EngGeneric.EnableStopModeRsp msg)
        {
            return _awaitingEnableStopModeRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// The `as` cast yields null on a type mismatch instead of throwing, and the null is then
        /// turned into an ArgumentException. That message names both the expected type and the
        /// received type. For example, passing another protocol's callbacks object reports
        /// IEngGenericMasterCallbacks as expected and that object's runtime type name as received.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            // This check runs first because value.GetType() in the error message would fail on
            // null.
            Guard.ArgumentNotNull(value, "value");
            var casted = value as T;
            if (casted == null)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }

            return casted;
        }

        /// <summary>
        /// Access happens under a lock on this list in RegisterCallbacks, UnregisterCallbacks and
        /// TearDown. The only add outside a lock is the one in the constructor.
        /// </summary>
        private readonly List<IEngGenericMasterCallbacks> _callbacksPool = new List<IEngGenericMasterCallbacks>();

        /// <summary>
        /// There is one queue per response type, and each holds that type's pending requests by
        /// sequence id. A response only ever reaches the queue of its own type, so ids from
        /// different queues cannot be confused.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<EngGeneric.SetTraceLevelRsp>> _awaitingSetTraceLevelRsp = new RequestQueue<PendingScalarRequest<EngGeneric.SetTraceLevelRsp>>();

        private readonly RequestQueue<PendingScalarRequest<EngGeneric.SetTestmodeRsp>> _awaitingSetTestmodeRsp = new RequestQueue<PendingScalarRequest<EngGeneric.SetTestmodeRsp>>();

        private readonly RequestQueue<PendingScalarRequest<EngGeneric.GetTestmodeRsp>> _awaitingGetTestmodeRsp = new RequestQueue<PendingScalarRequest<EngGeneric.GetTestmodeRsp>>();

        private readonly RequestQueue<PendingScalarRequest<EngGeneric.GetNrOfTestmodesRsp>> _awaitingGetNrOfTestmodesRsp = new RequestQueue<PendingScalarRequest<EngGeneric.GetNrOfTestmodesRsp>>();

        private readonly RequestQueue<PendingScalarRequest<EngGeneric.ReadMemoryRsp>> _awaitingReadMemoryRsp = new RequestQueue<PendingScalarRequest<EngGeneric.ReadMemoryRsp>>();

        private readonly RequestQueue<PendingScalarRequest<EngGeneric.WriteMemoryRsp>> _awaitingWriteMemoryRsp = new RequestQueue<PendingScalarRequest<EngGeneric.WriteMemoryRsp>>();

        private readonly RequestQueue<PendingScalarRequest<EngGeneric.PrintToDeviceLogRsp>> _awaitingPrintToDeviceLogRsp = new RequestQueue<PendingScalarRequest<EngGeneric.PrintToDeviceLogRsp>>();

        private readonly RequestQueue<PendingScalarRequest<EngGeneric.EnableSleepModeRsp>> _awaitingEnableSleepModeRsp = new RequestQueue<PendingScalarRequest<EngGeneric.EnableSleepModeRsp>>();

        private readonly RequestQueue<PendingScalarRequest<EngGeneric.SimulateUsbConnectionStateRsp>> _awaitingSimulateUsbConnectionStateRsp = new RequestQueue<PendingScalarRequest<EngGeneric.SimulateUsbConnectionStateRsp>>();

        private readonly RequestQueue<PendingScalarRequest<EngGeneric.LedDriverTestRsp>> _awaitingLedDriverTestRsp = new RequestQueue<PendingScalarRequest<EngGeneric.LedDriverTestRsp>>();

        /// <summary>
        /// This is the last of the eleven queues. The send methods, the response handlers and
        /// CancelPendingResponses must each stay in step with this set.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<EngGeneric.EnableStopModeRsp>> _awaitingEnableStopModeRsp = new RequestQueue<PendingScalarRequest<EngGeneric.EnableStopModeRsp>>();
    }
}
