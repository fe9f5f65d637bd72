/*
 * Drives the master side of the EngBluetooth protocol: each Send*Req method draws a sequence id,
 * parks a pending entry in the queue for that message kind and sends the request. The matching
 * TryHandle*Rsp method, reached through EngBluetooth.HandleMessage, completes the pending entry
 * whose id equals the response's sequenceId. Seven queues, one per request/response pair, hold the
 * outstanding requests, and CancelPendingResponses fails all of them with one shared reason.
 * Callback objects sit in a list guarded by a lock on the list itself, and TearDown empties that
 * list before the base teardown runs.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class EngBluetoothMaster : ProtocolCtrlBase, IEngBluetoothMaster, IEngBluetoothMessageHandler
    {
        /// <summary>
        /// Guarded by a lock on the list itself in register, unregister and teardown; the
        /// constructor adds without the lock because no other thread can hold the object yet.
        /// </summary>
        private readonly List<IEngBluetoothMasterCallbacks> _callbacksPool = new List<IEngBluetoothMasterCallbacks>();
        /// <summary>
        /// One queue per response type: a response is looked up only in the queue for its own type,
        /// never in the others.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<EngBluetooth.SetPsKeyRsp>> _awaitingSetPsKeyRsp = new RequestQueue<PendingScalarRequest<EngBluetooth.SetPsKeyRsp>>();
        private readonly RequestQueue<PendingScalarRequest<EngBluetooth.GetPsKeyRsp>> _awaitingGetPsKeyRsp = new RequestQueue<PendingScalarRequest<EngBluetooth.GetPsKeyRsp>>();
        private readonly RequestQueue<PendingScalarRequest<EngBluetooth.StartPairingModeRsp>> _awaitingStartPairingModeRsp = new RequestQueue<PendingScalarRequest<EngBluetooth.StartPairingModeRsp>>();
        private readonly RequestQueue<PendingScalarRequest<EngBluetooth.IsPairingModeActiveRsp>> _awaitingIsPairingModeActiveRsp = new RequestQueue<PendingScalarRequest<EngBluetooth.IsPairingModeActiveRsp>>();
        private readonly RequestQueue<PendingScalarRequest<EngBluetooth.GetBcFeatureLevelRsp>> _awaitingGetBcFeatureLevelRsp = new RequestQueue<PendingScalarRequest<EngBluetooth.GetBcFeatureLevelRsp>>();
        private readonly RequestQueue<PendingScalarRequest<EngBluetooth.SetBcFeatureLevelRsp>> _awaitingSetBcFeatureLevelRsp = new RequestQueue<PendingScalarRequest<EngBluetooth.SetBcFeatureLevelRsp>>();
        private readonly RequestQueue<PendingScalarRequest<EngBluetooth.StopPairingModeRsp>> _awaitingStopPairingModeRsp = new RequestQueue<PendingScalarRequest<EngBluetooth.StopPairingModeRsp>>();

        /// <summary>
        /// The constructor callback is required and becomes the first pool entry;
        /// Guard.ArgumentNotNull hands back the checked value, so it can be added directly.
        /// </summary>
        public EngBluetoothMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IEngBluetoothMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngBluetooth, PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Each Send*Req method takes the same three steps: the running check, a fresh id, and a
        /// delegate for the queue that sends the request. The delegate captures sequenceId, so the
        /// outgoing message and the queued entry carry the same id, which TryHandleSetPsKeyRsp
        /// later matches on. The returned IPendingScalarRequest is the one the queue's Start
        /// creates for this id.
        /// </summary>
        public IPendingScalarRequest<EngBluetooth.SetPsKeyRsp> SendSetPsKeyReq(int timeout, byte id, byte[] data)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingSetPsKeyRsp.Start(sequenceId, timeout, () => EngBluetooth.SendSetPsKeyReq(this, sequenceId, id, data));
        }

        /// <summary>
        /// length travels as a byte, so a single request can ask for at most 255.
        /// </summary>
        public IPendingScalarRequest<EngBluetooth.GetPsKeyRsp> SendGetPsKeyReq(int timeout, byte id, byte length)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingGetPsKeyRsp.Start(sequenceId, timeout, () => EngBluetooth.SendGetPsKeyReq(this, sequenceId, id, length));
        }

        /// <summary>
        /// alternativePinUtf8 is forwarded as raw bytes; producing the UTF-8 encoding is left to
        /// the caller.
        /// </summary>
        public IPendingScalarRequest<EngBluetooth.StartPairingModeRsp> SendStartPairingModeReq(int timeout, byte[] alternativePinUtf8)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingStartPairingModeRsp.Start(sequenceId, timeout, () => EngBluetooth.SendStartPairingModeReq(this, sequenceId, alternativePinUtf8));
        }

        public IPendingScalarRequest<EngBluetooth.IsPairingModeActiveRsp> SendIsPairingModeActiveReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingIsPairingModeActiveRsp.Start(sequenceId, timeout, () => EngBluetooth.SendIsPairingModeActiveReq(this, sequenceId));
        }

        public IPendingScalarRequest<EngBluetooth.GetBcFeatureLevelRsp> SendGetBcFeatureLevelReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingGetBcFeatureLevelRsp.Start(sequenceId, timeout, () => EngBluetooth.SendGetBcFeatureLevelReq(this, sequenceId));
        }

        public IPendingScalarRequest<EngBluetooth.SetBcFeatureLevelRsp> SendSetBcFeatureLevelReq(int timeout, byte featureLevel)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingSetBcFeatureLevelRsp.Start(sequenceId, timeout, () => EngBluetooth.SendSetBcFeatureLevelReq(this, sequenceId, featureLevel));
        }

        public IPendingScalarRequest<EngBluetooth.StopPairingModeRsp> SendStopPairingModeReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingStopPairingModeRsp.Start(sequenceId, timeout, () => EngBluetooth.SendStopPairingModeReq(this, sequenceId));
        }

        /// <summary>
        /// Dispatch runs only while LinkId is positive; otherwise the message is logged as spurious
        /// and dropped, so it completes no pending request. EngBluetooth.HandleMessage gets this
        /// object as its IEngBluetoothMessageHandler, which leads into the explicit TryHandle*
        /// methods below.
        /// </summary>
        public override void HandleMessage(IStreamReader msg)
        {
            if (LinkId > 0) EngBluetooth.HandleMessage(this, msg, _log);
            else _log.Info("Spurious message (EngBluetooth)");
        }

        /// <summary>
        /// All seven queues are cancelled with the same reason, in the same order as the fields are
        /// declared.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingSetPsKeyRsp.Cancel(reason);
            _awaitingGetPsKeyRsp.Cancel(reason);
            _awaitingStartPairingModeRsp.Cancel(reason);
            _awaitingIsPairingModeActiveRsp.Cancel(reason);
            _awaitingGetBcFeatureLevelRsp.Cancel(reason);
            _awaitingSetBcFeatureLevelRsp.Cancel(reason);
            _awaitingStopPairingModeRsp.Cancel(reason);
        }

        /// <summary>
        /// The object must implement IEngBluetoothMasterCallbacks, or SafeCast throws
        /// ArgumentException. Registering the same object twice stores it twice, because List.Add
        /// does not check for duplicates.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) _callbacksPool.Add(SafeCast<IEngBluetoothMasterCallbacks>(callbacks));
        }

        /// <summary>
        /// List.Remove drops only the first matching entry and does nothing when the object is
        /// absent, so an object registered twice needs two calls.
        /// </summary>
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) _callbacksPool.Remove(SafeCast<IEngBluetoothMasterCallbacks>(callbacks));
        }

        /// <summary>
        /// The pool is emptied under the same lock that register and unregister use, and before
        /// base.TearDown runs.
        /// </summary>
        public override void TearDown(int timeout)
        {
            lock (_callbacksPool) _callbacksPool.Clear();
            base.TearDown(timeout);
        }

        #region Implementation of IEngBluetoothMessageHandler

        /// <summary>
        /// The master only sends these requests, so each incoming request kind is declined by
        /// returning false to the dispatcher.
        /// </summary>
        bool IEngBluetoothMessageHandler.TryHandleSetPsKeyReq(EngBluetooth.SetPsKeyReq msg)
        {
            return false;
        }

        bool IEngBluetoothMessageHandler.TryHandleGetPsKeyReq(EngBluetooth.GetPsKeyReq msg)
        {
            return false;
        }

        bool IEngBluetoothMessageHandler.TryHandleStartPairingModeReq(EngBluetooth.StartPairingModeReq msg)
        {
            return false;
        }

        bool IEngBluetoothMessageHandler.TryHandleIsPairingModeActiveReq(EngBluetooth.IsPairingModeActiveReq msg)
        {
            return false;
        }

        bool IEngBluetoothMessageHandler.TryHandleGetBcFeatureLevelReq(EngBluetooth.GetBcFeatureLevelReq msg)
        {
            return false;
        }

        bool IEngBluetoothMessageHandler.TryHandleSetBcFeatureLevelReq(EngBluetooth.SetBcFeatureLevelReq msg)
        {
            return false;
        }

        bool IEngBluetoothMessageHandler.TryHandleStopPairingModeReq(EngBluetooth.StopPairingModeReq msg)
        {
            return false;
        }
        
        /// <summary>
        /// The entry is looked up by msg.sequenceId in this response type's queue only. The bool
        /// from Set becomes the handler's answer to the dispatcher, and _log is passed along for
        /// Set's own use.
        /// </summary>
        bool IEngBluetoothMessageHandler.TryHandleSetPsKeyRsp(EngBluetooth.SetPsKeyRsp msg)
        {
            return _awaitingSetPsKeyRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngBluetoothMessageHandler.TryHandleGetPsKeyRsp(EngBluetooth.GetPsKeyRsp msg)
        {
            return _awaitingGetPsKeyRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngBluetoothMessageHandler.TryHandleStartPairingModeRsp(EngBluetooth.StartPairingModeRsp msg)
        {
            return _awaitingStartPairingModeRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngBluetoothMessageHandler.TryHandleIsPairingModeActiveRsp(EngBluetooth.IsPairingModeActiveRsp msg)
        {
            return _awaitingIsPairingModeActiveRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngBluetoothMessageHandler.TryHandleGetBcFeatureLevelRsp(EngBluetooth.GetBcFeatureLevelRsp msg)
        {
            return _awaitingGetBcFeatureLevelRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngBluetoothMessageHandler.TryHandleSetBcFeatureLevelRsp(EngBluetooth.SetBcFeatureLevelRsp msg)
        {
            return _awaitingSetBcFeatureLevelRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngBluetoothMessageHandler.TryHandleStopPairingModeRsp(EngBluetooth.StopPairingModeRsp msg)
        {
            return _awaitingStopPairingModeRsp.Set(_log, msg.sequenceId, msg);
        }

        #endregion

        /// <summary>
        /// Guard rejects null before the cast, so value.GetType() in the message cannot meet a
        /// null. The as cast yields null for any object that is not a T, which becomes an
        /// ArgumentException naming both types. For example, with T = IEngBluetoothMasterCallbacks,
        /// an object of a class that lacks that interface reports 'IEngBluetoothMasterCallbacks'
        /// and that class's name.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var result = value as T;
            if (result == null) throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            return result;
        }
    }
}
