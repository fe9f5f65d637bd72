/*
 * Runs the master side of a request/response protocol over an ILinkLayer. Each Send*Req method
 * draws a sequence id, registers a pending request in the queue for its response type, and sends
 * the request. Incoming messages go through HandleMessage to the RelayHiRemoteControl decoder,
 * which calls back into the explicit TryHandle* methods. Responses complete the pending request
 * with the matching sequence id, and the two indication types are passed to every registered
 * callbacks object. The callbacks list is shared between registration, dispatch and TearDown and
 * is guarded by locking on the list itself.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class RelayHiRemoteControlMaster : ProtocolCtrlBase, IRelayHiRemoteControlMaster, IRelayHiRemoteControlMessageHandler
    {
        #region Constructor

        /// <summary>
        /// Registered receivers of ProgramChangeInd and ProgramChangeNextInd. The constructor seeds
        /// the list with one entry. Register, Unregister and TearDown change the list under
        /// lock(_callbacksPool), and dispatch loops over the array from ToArrayLocked rather than
        /// the list itself.
        /// </summary>
        readonly List<IRelayHiRemoteControlMasterCallbacks> _callbacksPool = new List<IRelayHiRemoteControlMasterCallbacks>();

        public RelayHiRemoteControlMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IRelayHiRemoteControlMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.RelayHiRemoteControl, PtclDirection.Master)
        {
            // Guard.ArgumentNotNull hands back its argument, so a null callbacks throws before
            // anything is added. This instance can later be removed by passing it to
            // UnregisterCallbacks.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        #endregion

        #region Protocol Service Requests

        /// <summary>
        /// Pending VolumeUp requests keyed by sequence id. Each response type has its own queue, so
        /// an id is only matched against requests of the same kind.
        /// </summary>
        readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl.VolumeUpRsp>> _awaitingVolumeUpRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl.VolumeUpRsp>>();

        public IPendingScalarRequest<RelayHiRemoteControl.VolumeUpRsp> SendVolumeUpReq(int timeout, RelayHiRemoteControl.HiSide hiSelection, RelayHiRemoteControl.VolType volumeType)
        {
            // The running check comes before the id is drawn, so a call made while not running
            // does not use up a sequence id.
            AssertIsRunning();

            // The peer echoes this id in its reply as msg.sequenceId, which TryHandleVolumeUpRsp
            // uses to find this request in _awaitingVolumeUpRsp.
            var sequenceId = _idGenerator.Next();

            // Start receives the id, the timeout and the send as a delegate, and returns the
            // pending handle the caller waits on for the VolumeUpRsp.
            return _awaitingVolumeUpRsp.Start(sequenceId, timeout, () =>
                RelayHiRemoteControl.SendVolumeUpReq(this, sequenceId, hiSelection, volumeType));
        }

        readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl.VolumeDownRsp>> _awaitingVolumeDownRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl.VolumeDownRsp>>();

        /// <summary>
        /// Same pattern as SendVolumeUpReq; replies are matched in _awaitingVolumeDownRsp.
        /// </summary>
        public IPendingScalarRequest<RelayHiRemoteControl.VolumeDownRsp> SendVolumeDownReq(int timeout, RelayHiRemoteControl.HiSide hiSelection, RelayHiRemoteControl.VolType volumeType)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingVolumeDownRsp.Start(sequenceId, timeout, () =>
                RelayHiRemoteControl.SendVolumeDownReq(this, sequenceId, hiSelection, volumeType));
        }

        readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl.SetVolumeRsp>> _awaitingSetVolumeRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl.SetVolumeRsp>>();

        /// <summary>
        /// volumeStep is a signed byte, so the value passed on ranges from -128 to 127.
        /// </summary>
        public IPendingScalarRequest<RelayHiRemoteControl.SetVolumeRsp> SendSetVolumeReq(int timeout, RelayHiRemoteControl.HiSide hiSelection, RelayHiRemoteControl.VolType volumeType, sbyte volumeStep)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingSetVolumeRsp.Start(sequenceId, timeout, () =>
                RelayHiRemoteControl.SendSetVolumeReq(this, sequenceId, hiSelection, volumeType, volumeStep));
        }

        readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl.MicMuteRsp>> _awaitingMicMuteRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl.MicMuteRsp>>();

        public IPendingScalarRequest<RelayHiRemoteControl.MicMuteRsp> SendMicMuteReq(int timeout, RelayHiRemoteControl.HiSide hiSelection)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingMicMuteRsp.Start(sequenceId, timeout, () =>
                RelayHiRemoteControl.SendMicMuteReq(this, sequenceId, hiSelection));
        }

        readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl.MicUnmuteRsp>> _awaitingMicUnmuteRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl.MicUnmuteRsp>>();

        public IPendingScalarRequest<RelayHiRemoteControl.MicUnmuteRsp> SendMicUnmuteReq(int timeout, RelayHiRemoteControl.HiSide hiSelection)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingMicUnmuteRsp.Start(sequenceId, timeout, () =>
                RelayHiRemoteControl.SendMicUnmuteReq(this, sequenceId, hiSelection));
        }

        readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl.SetZoomRsp>> _awaitingSetZoomRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl.SetZoomRsp>>();

        /// <summary>
        /// Unlike most requests here, this one takes no HiSide, only the zoom position.
        /// </summary>
        public IPendingScalarRequest<RelayHiRemoteControl.SetZoomRsp> SendSetZoomReq(int timeout, RelayHiRemoteControl.ZoomPosition zoomPosition)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingSetZoomRsp.Start(sequenceId, timeout, () =>
                RelayHiRemoteControl.SendSetZoomReq(this, sequenceId, zoomPosition));
        }

        readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl.SetProgramNextRsp>> _awaitingSetProgramNextRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl.SetProgramNextRsp>>();

        public IPendingScalarRequest<RelayHiRemoteControl.SetProgramNextRsp> SendSetProgramNextReq(int timeout, RelayHiRemoteControl.HiSide hiSelection)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingSetProgramNextRsp.Start(sequenceId, timeout, () =>
                RelayHiRemoteControl.SendSetProgramNextReq(this, sequenceId, hiSelection));
        }

        readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl.SetProgramRsp>> _awaitingSetProgramRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl.SetProgramRsp>>();

        public IPendingScalarRequest<RelayHiRemoteControl.SetProgramRsp> SendSetProgramReq(int timeout, RelayHiRemoteControl.HiSide hiSelection, RelayHiRemoteControl.EndUserProgramId endUserProgramId)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingSetProgramRsp.Start(sequenceId, timeout, () =>
                RelayHiRemoteControl.SendSetProgramReq(this, sequenceId, hiSelection, endUserProgramId));
        }

        readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl.SendBeepRsp>> _awaitingSendBeepRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl.SendBeepRsp>>();

        /// <summary>
        /// The plain beep request carries only the tone. SendSendBeep2Req below adds a HiSide, and
        /// its replies go to a separate queue.
        /// </summary>
        public IPendingScalarRequest<RelayHiRemoteControl.SendBeepRsp> SendSendBeepReq(int timeout, byte tone)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingSendBeepRsp.Start(sequenceId, timeout, () =>
                RelayHiRemoteControl.SendSendBeepReq(this, sequenceId, tone));
        }

        readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl.SendBeep2Rsp>> _awaitingSendBeep2Rsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl.SendBeep2Rsp>>();

        public IPendingScalarRequest<RelayHiRemoteControl.SendBeep2Rsp> SendSendBeep2Req(int timeout, RelayHiRemoteControl.HiSide hiSelection, byte tone)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingSendBeep2Rsp.Start(sequenceId, timeout, () =>
                RelayHiRemoteControl.SendSendBeep2Req(this, sequenceId, hiSelection, tone));
        }
        #endregion

        #region ProtocolCtrlBase

        public override void HandleMessage(IStreamReader msg)
        {
            // A LinkId of zero or below means there is no link to attribute the message to. The
            // message is logged as spurious and dropped without being decoded.
            if (LinkId <= 0)
            {
                _log.Info("Spurious message (RelayHiRemoteControl)", null);
            }
            else
            {
                // The decoder parses msg and calls the matching
                // IRelayHiRemoteControlMessageHandler method on this object.
                RelayHiRemoteControl.HandleMessage(this, msg, _log);
            }
        }

        /// <summary>
        /// Fails every outstanding request in all ten queues with the same reason. A queue that is
        /// not listed here keeps its requests pending after a cancel.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            // reason is passed unchanged to each queue. The queues are cancelled one after another
            // in this order.
            _awaitingVolumeUpRsp.Cancel(reason);
            _awaitingVolumeDownRsp.Cancel(reason);
            _awaitingSetVolumeRsp.Cancel(reason);
            _awaitingMicMuteRsp.Cancel(reason);
            _awaitingMicUnmuteRsp.Cancel(reason);
            _awaitingSetZoomRsp.Cancel(reason);
            _awaitingSetProgramNextRsp.Cancel(reason);
            _awaitingSetProgramRsp.Cancel(reason);
            _awaitingSendBeepRsp.Cancel(reason);
            _awaitingSendBeep2Rsp.Cancel(reason);
        }

        /// <summary>
        /// The parameter is the general callbacks interface, but only
        /// IRelayHiRemoteControlMasterCallbacks objects are stored. Anything else makes SafeCast
        /// throw ArgumentException. List.Add accepts duplicates, so registering the same object
        /// twice makes it receive each indication twice.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<IRelayHiRemoteControlMasterCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // List.Remove drops only the first matching entry and returns false without
                // throwing when the object is absent. An object registered twice stays registered
                // once after one unregister.
                _callbacksPool.Remove(SafeCast<IRelayHiRemoteControlMasterCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// The callbacks are cleared before the base teardown runs. Any indication dispatched after
        /// the Clear then reaches no callbacks.
        /// </summary>
        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }

            base.TearDown(timeout);
        }

        #endregion

        #region IRelayHiRemoteControlMessageHandler

        /// <summary>
        /// The master does not serve requests, so every *Req handler returns false and reports the
        /// message as not handled to the decoder.
        /// </summary>
        bool IRelayHiRemoteControlMessageHandler.TryHandleVolumeUpReq(RelayHiRemoteControl.VolumeUpReq msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleVolumeDownReq(RelayHiRemoteControl.VolumeDownReq msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSetVolumeReq(RelayHiRemoteControl.SetVolumeReq msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleMicMuteReq(RelayHiRemoteControl.MicMuteReq msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleMicUnmuteReq(RelayHiRemoteControl.MicUnmuteReq msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSetZoomReq(RelayHiRemoteControl.SetZoomReq msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSetProgramNextReq(RelayHiRemoteControl.SetProgramNextReq msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSetProgramReq(RelayHiRemoteControl.SetProgramReq msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSendBeepReq(RelayHiRemoteControl.SendBeepReq msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSendBeep2Req(RelayHiRemoteControl.SendBeep2Req msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleVolumeUpRsp(RelayHiRemoteControl.VolumeUpRsp msg)
        {
            // Set looks up the pending VolumeUp request by msg.sequenceId and completes it with
            // msg. Its boolean result is passed back to the decoder as the handled flag.
            return _awaitingVolumeUpRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleVolumeDownRsp(RelayHiRemoteControl.VolumeDownRsp msg)
        {
            // Same matching as TryHandleVolumeDownRsp's neighbours, against the VolumeDown queue
            // only.
            return _awaitingVolumeDownRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSetVolumeRsp(RelayHiRemoteControl.SetVolumeRsp msg)
        {
            return _awaitingSetVolumeRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleMicMuteRsp(RelayHiRemoteControl.MicMuteRsp msg)
        {
            return _awaitingMicMuteRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleMicUnmuteRsp(RelayHiRemoteControl.MicUnmuteRsp msg)
        {
            return _awaitingMicUnmuteRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSetZoomRsp(RelayHiRemoteControl.SetZoomRsp msg)
        {
            return _awaitingSetZoomRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSetProgramNextRsp(RelayHiRemoteControl.SetProgramNextRsp msg)
        {
            return _awaitingSetProgramNextRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSetProgramRsp(RelayHiRemoteControl.SetProgramRsp msg)
        {
            return _awaitingSetProgramRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSendBeepRsp(RelayHiRemoteControl.SendBeepRsp msg)
        {
            return _awaitingSendBeepRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSendBeep2Rsp(RelayHiRemoteControl.SendBeep2Rsp msg)
        {
            // The last of the response handlers; each forwards to its own queue, mirroring the
            // Send methods above.
            return _awaitingSendBeep2Rsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// Indications have no pending request. They go to every registered callbacks object, and
        /// the method returns true even when none are registered. An exception from one callback
        /// leaves the loop, and later callbacks do not see that indication.
        /// </summary>
        bool IRelayHiRemoteControlMessageHandler.TryHandleProgramChangeInd(RelayHiRemoteControl.ProgramChangeInd msg)
        {
            // The loop runs over the array returned by ToArrayLocked, not over the list that
            // Register and Unregister modify.
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.ProgramChangeInd(this, msg);
            }

            return true;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleProgramChangeNextInd(RelayHiRemoteControl.ProgramChangeNextInd msg)
        {
            // Same fan-out as ProgramChangeInd, calling ProgramChangeNextInd on each callbacks
            // object.
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.ProgramChangeNextInd(this, msg);
            }

            return true;
        }

        #endregion

        #region Implementation Details

        /// <summary>
        /// Turns a value of the wrong type into an ArgumentException instead of a null result. For
        /// a callbacks object of type Foo and T of IRelayHiRemoteControlMasterCallbacks, the
        /// message names both type names.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");

            var casted = value as T;
            // The 'as' cast yields null for an incompatible type. Null input was already rejected
            // by Guard, so a null result here can only mean a type mismatch.
            if (null == casted)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }

            return casted;
        }

        #endregion
    }
}
