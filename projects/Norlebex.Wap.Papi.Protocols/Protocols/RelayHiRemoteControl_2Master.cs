/*
 * Acts as the master side of the RelayHiRemoteControl_2 protocol. It sends volume, microphone,
 * zoom, program, beep and balance requests and matches each reply to the request that caused it.
 * Each Send method draws a sequence id and registers a pending entry, together with the action
 * that writes the request, in a queue kept for that response type. Incoming link messages go
 * through the static RelayHiRemoteControl_2.HandleMessage, which reaches the explicit TryHandle
 * methods below. Responses complete the entry with the same sequenceId, and indications are passed
 * to every registered callbacks object. CancelPendingResponses and TearDown end outstanding waits
 * and registrations.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class RelayHiRemoteControl_2Master : ProtocolCtrlBase, IRelayHiRemoteControl_2Master, IProtocolCtrl, IRelayHiRemoteControl_2MessageHandler
    {
        /// <summary>
        /// Listeners for unsolicited indications. RegisterCallbacks, UnregisterCallbacks and
        /// TearDown change this list only while holding its lock. The indication handlers iterate
        /// the array returned by ToArrayLocked rather than the live list.
        /// </summary>
        private readonly List<IRelayHiRemoteControl_2MasterCallbacks> _callbacksPool = new List<IRelayHiRemoteControl_2MasterCallbacks>();
        /// <summary>
        /// There is one queue per response type, so a reply's sequenceId is looked up only among
        /// requests of the same kind. A VolumeUpRsp can never complete a pending VolumeDownReq,
        /// even if the ids are equal.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.VolumeUpRsp>> _awaitingVolumeUpRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.VolumeUpRsp>>();
        private readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.VolumeDownRsp>> _awaitingVolumeDownRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.VolumeDownRsp>>();
        private readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.SetVolumeRsp>> _awaitingSetVolumeRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.SetVolumeRsp>>();
        private readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.MicMuteRsp>> _awaitingMicMuteRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.MicMuteRsp>>();
        private readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.MicUnmuteRsp>> _awaitingMicUnmuteRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.MicUnmuteRsp>>();
        private readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.SetZoomRsp>> _awaitingSetZoomRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.SetZoomRsp>>();
        private readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.SetProgramNextRsp>> _awaitingSetProgramNextRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.SetProgramNextRsp>>();
        private readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.SetProgramRsp>> _awaitingSetProgramRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.SetProgramRsp>>();
        private readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.SendBeepRsp>> _awaitingSendBeepRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.SendBeepRsp>>();
        private readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.BalanceIndexUpRsp>> _awaitingBalanceIndexUpRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.BalanceIndexUpRsp>>();
        private readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.BalanceIndexDownRsp>> _awaitingBalanceIndexDownRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.BalanceIndexDownRsp>>();
        private readonly RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.SetBalanceIndexRsp>> _awaitingSetBalanceIndexRsp = new RequestQueue<PendingScalarRequest<RelayHiRemoteControl_2.SetBalanceIndexRsp>>();

        /// <summary>
        /// The first callbacks object is required. Guard.ArgumentNotNull hands back its argument,
        /// so the check and the Add happen in one expression. The base receives the protocol type
        /// and the Master direction.
        /// </summary>
        public RelayHiRemoteControl_2Master(LinkLayer.ILinkLayer linkLayer, IIdGenerator idGenerator, Lib.ILog log, Lib.IExceptionFactory exceptionFactory, IRelayHiRemoteControl_2MasterCallbacks callbacks) : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.RelayHiRemoteControl_2, PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// Request to incearse the volume by one step (as configured in the assistant).
        public IPendingScalarRequest<RelayHiRemoteControl_2.VolumeUpRsp> SendVolumeUpReq(int timeout, RelayHiRemoteControl_2.HiSide hiSelection, RelayHiRemoteControl_2.VolType volumeType)
        {
            // The running check comes before an id is drawn or anything is queued, so a call on a
            // controller that is not running does neither.
            AssertIsRunning();

            // The id is captured by the send lambda and written into the request. The reply
            // carries the same value in msg.sequenceId, which TryHandleVolumeUpRsp uses to find
            // this entry.
            var sequenceId = _idGenerator.Next();
            // The caller waits on or inspects the returned pending request. The timeout is passed
            // to the queue, not to the send action.
            return _awaitingVolumeUpRsp.Start<RelayHiRemoteControl_2.VolumeUpRsp>(sequenceId, timeout, () => RelayHiRemoteControl_2.SendVolumeUpReq(this, sequenceId, hiSelection, volumeType));
        }

        /// Request to decrease the volume by one step (as configured in the assistant).
        public IPendingScalarRequest<RelayHiRemoteControl_2.VolumeDownRsp> SendVolumeDownReq(int timeout, RelayHiRemoteControl_2.HiSide hiSelection, RelayHiRemoteControl_2.VolType volumeType)
        {
            AssertIsRunning();

            // Each call takes a fresh id, so two volume-down requests in flight are told apart by
            // id within _awaitingVolumeDownRsp.
            var sequenceId = _idGenerator.Next();
            return _awaitingVolumeDownRsp.Start<RelayHiRemoteControl_2.VolumeDownRsp>(sequenceId, timeout, () => RelayHiRemoteControl_2.SendVolumeDownReq(this, sequenceId, hiSelection, volumeType));
        }

        /// Request to set the volume to a certain step.
        public IPendingScalarRequest<RelayHiRemoteControl_2.SetVolumeRsp> SendSetVolumeReq(int timeout, RelayHiRemoteControl_2.HiSide hiSelection, RelayHiRemoteControl_2.VolType volumeType, sbyte volumeStep)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            // volumeStep is an sbyte, so values from -128 to 127 reach the message writer
            // unchanged. No range check happens here.
            return _awaitingSetVolumeRsp.Start<RelayHiRemoteControl_2.SetVolumeRsp>(sequenceId, timeout, () => RelayHiRemoteControl_2.SendSetVolumeReq(this, sequenceId, hiSelection, volumeType, volumeStep));
        }

        /// Mute microphone.
        public IPendingScalarRequest<RelayHiRemoteControl_2.MicMuteRsp> SendMicMuteReq(int timeout, RelayHiRemoteControl_2.HiSide hiSelection)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            // The mute request carries only the side selection besides the id.
            return _awaitingMicMuteRsp.Start<RelayHiRemoteControl_2.MicMuteRsp>(sequenceId, timeout, () => RelayHiRemoteControl_2.SendMicMuteReq(this, sequenceId, hiSelection));
        }

        /// Unmute microphone.
        public IPendingScalarRequest<RelayHiRemoteControl_2.MicUnmuteRsp> SendMicUnmuteReq(int timeout, RelayHiRemoteControl_2.HiSide hiSelection)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            return _awaitingMicUnmuteRsp.Start<RelayHiRemoteControl_2.MicUnmuteRsp>(sequenceId, timeout, () => RelayHiRemoteControl_2.SendMicUnmuteReq(this, sequenceId, hiSelection));
        }

        /// Set zoom position.
        public IPendingScalarRequest<RelayHiRemoteControl_2.SetZoomRsp> SendSetZoomReq(int timeout, RelayHiRemoteControl_2.ZoomPosition zoomPosition)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            // Zoom is the only request here that takes no hiSelection. The zoom position alone
            // goes into the message.
            return _awaitingSetZoomRsp.Start<RelayHiRemoteControl_2.SetZoomRsp>(sequenceId, timeout, () => RelayHiRemoteControl_2.SendSetZoomReq(this, sequenceId, zoomPosition));
        }

        /// Switch to next (end user) program.
        public IPendingScalarRequest<RelayHiRemoteControl_2.SetProgramNextRsp> SendSetProgramNextReq(int timeout, RelayHiRemoteControl_2.HiSide hiSelection)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            return _awaitingSetProgramNextRsp.Start<RelayHiRemoteControl_2.SetProgramNextRsp>(sequenceId, timeout, () => RelayHiRemoteControl_2.SendSetProgramNextReq(this, sequenceId, hiSelection));
        }

        /// Switch to a specific (end user) program or autophone mode according to some defined rules.
        public IPendingScalarRequest<RelayHiRemoteControl_2.SetProgramRsp> SendSetProgramReq(int timeout, RelayHiRemoteControl_2.HiSide hiSelection, RelayHiRemoteControl_2.EndUserProgramId endUserProgramId)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            // endUserProgramId is forwarded as given. Any rule for choosing a program or autophone
            // mode is applied by whatever answers the request.
            return _awaitingSetProgramRsp.Start<RelayHiRemoteControl_2.SetProgramRsp>(sequenceId, timeout, () => RelayHiRemoteControl_2.SendSetProgramReq(this, sequenceId, hiSelection, endUserProgramId));
        }

        /// Send a beep to the hearing instrument.
        public IPendingScalarRequest<RelayHiRemoteControl_2.SendBeepRsp> SendSendBeepReq(int timeout, RelayHiRemoteControl_2.HiSide hiSelection, byte tone)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            // tone is passed as a raw byte, with no check on its value.
            return _awaitingSendBeepRsp.Start<RelayHiRemoteControl_2.SendBeepRsp>(sequenceId, timeout, () => RelayHiRemoteControl_2.SendSendBeepReq(this, sequenceId, hiSelection, tone));
        }

        /// Shift balance to right channel by one step of 'configuration_support.json:acousticBalance:stepsize'.
        public IPendingScalarRequest<RelayHiRemoteControl_2.BalanceIndexUpRsp> SendBalanceIndexUpReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            // The balance step requests carry no side or step value, only the id. The step size is
            // not chosen by the caller.
            return _awaitingBalanceIndexUpRsp.Start<RelayHiRemoteControl_2.BalanceIndexUpRsp>(sequenceId, timeout, () => RelayHiRemoteControl_2.SendBalanceIndexUpReq(this, sequenceId));
        }

        /// Shift balance to left channel by one step of 'configuration_support.json:acousticBalance:stepsize'.
        public IPendingScalarRequest<RelayHiRemoteControl_2.BalanceIndexDownRsp> SendBalanceIndexDownReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            return _awaitingBalanceIndexDownRsp.Start<RelayHiRemoteControl_2.BalanceIndexDownRsp>(sequenceId, timeout, () => RelayHiRemoteControl_2.SendBalanceIndexDownReq(this, sequenceId));
        }

        /// Set balance to specific index.
        public IPendingScalarRequest<RelayHiRemoteControl_2.SetBalanceIndexRsp> SendSetBalanceIndexReq(int timeout, byte index)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();
            // index is forwarded as a byte (0 to 255) without validation.
            return _awaitingSetBalanceIndexRsp.Start<RelayHiRemoteControl_2.SetBalanceIndexRsp>(sequenceId, timeout, () => RelayHiRemoteControl_2.SendSetBalanceIndexReq(this, sequenceId, index));
        }

        public override void HandleMessage(LinkLayer.IStreamReader msg)
        {
            // Messages are decoded only when LinkId is positive. For a zero or negative id the
            // message is logged as spurious and dropped, so no handler or callback sees it.
            if (LinkId > 0)
            {
                // Passing this, which implements IRelayHiRemoteControl_2MessageHandler, lets the
                // static decoder deliver each decoded message to the matching TryHandle method of
                // this instance.
                RelayHiRemoteControl_2.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (RelayHiRemoteControl_2)", null);
            }
        }

        /// <summary>
        /// Every response queue is cancelled with the same reason. A request type added to this
        /// class needs its queue cancelled here as well, or its waiters are left out when the
        /// others are cancelled.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingVolumeUpRsp.Cancel(reason);
            _awaitingVolumeDownRsp.Cancel(reason);
            _awaitingSetVolumeRsp.Cancel(reason);
            _awaitingMicMuteRsp.Cancel(reason);
            _awaitingMicUnmuteRsp.Cancel(reason);
            _awaitingSetZoomRsp.Cancel(reason);
            _awaitingSetProgramNextRsp.Cancel(reason);
            _awaitingSetProgramRsp.Cancel(reason);
            _awaitingSendBeepRsp.Cancel(reason);
            _awaitingBalanceIndexUpRsp.Cancel(reason);
            _awaitingBalanceIndexDownRsp.Cancel(reason);
            _awaitingSetBalanceIndexRsp.Cancel(reason);
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            // A null argument is rejected before the lock is taken.
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // SafeCast throws ArgumentException for callbacks that do not implement the master
                // callbacks interface. List.Add allows duplicates, so registering the same object
                // twice makes each indication reach it twice.
                _callbacksPool.Add(SafeCast<IRelayHiRemoteControl_2MasterCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // List.Remove drops only the first matching entry. An object registered twice must
                // be unregistered twice before it stops receiving indications.
                _callbacksPool.Remove(SafeCast<IRelayHiRemoteControl_2MasterCallbacks>(callbacks));
            }
        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // Clearing also removes the callbacks given to the constructor. After this,
                // indications iterate an empty list and still return true.
                _callbacksPool.Clear();
            }
            // The callbacks are cleared before the base teardown runs with the given timeout.
            base.TearDown(timeout);
        }

        /// <summary>
        /// Requests flow from master to slave, so every Try*Req handler here declines by returning
        /// false. The result goes back to the dispatcher unchanged.
        /// </summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleVolumeUpReq(RelayHiRemoteControl_2.VolumeUpReq msg)
        {
            // Not a Master role message.
            return false;
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleVolumeDownReq(RelayHiRemoteControl_2.VolumeDownReq msg)
        {
            // Not a Master role message.
            return false;
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetVolumeReq(RelayHiRemoteControl_2.SetVolumeReq msg)
        {
            // Not a Master role message.
            return false;
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleMicMuteReq(RelayHiRemoteControl_2.MicMuteReq msg)
        {
            // Not a Master role message.
            return false;
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleMicUnmuteReq(RelayHiRemoteControl_2.MicUnmuteReq msg)
        {
            // Not a Master role message.
            return false;
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetZoomReq(RelayHiRemoteControl_2.SetZoomReq msg)
        {
            // Not a Master role message.
            return false;
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetProgramNextReq(RelayHiRemoteControl_2.SetProgramNextReq msg)
        {
            // Not a Master role message.
            return false;
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetProgramReq(RelayHiRemoteControl_2.SetProgramReq msg)
        {
            // Not a Master role message.
            return false;
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSendBeepReq(RelayHiRemoteControl_2.SendBeepReq msg)
        {
            // Not a Master role message.
            return false;
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleBalanceIndexUpReq(RelayHiRemoteControl_2.BalanceIndexUpReq msg)
        {
            // Not a Master role message.
            return false;
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleBalanceIndexDownReq(RelayHiRemoteControl_2.BalanceIndexDownReq msg)
        {
            // Not a Master role message.
            return false;
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetBalanceIndexReq(RelayHiRemoteControl_2.SetBalanceIndexReq msg)
        {
            // Not a Master role message.
            return false;
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleVolumeUpRsp(RelayHiRemoteControl_2.VolumeUpRsp msg)
        {
            // The queue searches for the pending entry by the reply's sequenceId and stores msg as
            // its result. Its boolean result tells the dispatcher whether this handler accepted
            // the message.
            return _awaitingVolumeUpRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleVolumeDownRsp(RelayHiRemoteControl_2.VolumeDownRsp msg)
        {
            // Same pattern as the other response handlers, restricted to pending volume-down
            // requests.
            return _awaitingVolumeDownRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetVolumeRsp(RelayHiRemoteControl_2.SetVolumeRsp msg)
        {
            // A SetVolumeRsp whose id matches a pending volume-up request is not found here,
            // because the queues are separate.
            return _awaitingSetVolumeRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleMicMuteRsp(RelayHiRemoteControl_2.MicMuteRsp msg)
        {
            return _awaitingMicMuteRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleMicUnmuteRsp(RelayHiRemoteControl_2.MicUnmuteRsp msg)
        {
            return _awaitingMicUnmuteRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetZoomRsp(RelayHiRemoteControl_2.SetZoomRsp msg)
        {
            return _awaitingSetZoomRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetProgramNextRsp(RelayHiRemoteControl_2.SetProgramNextRsp msg)
        {
            return _awaitingSetProgramNextRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetProgramRsp(RelayHiRemoteControl_2.SetProgramRsp msg)
        {
            // Pairs with SendSetProgramReq. Indications about program changes arrive through
            // TryHandleProgramChangeInd instead, not through this queue.
            return _awaitingSetProgramRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSendBeepRsp(RelayHiRemoteControl_2.SendBeepRsp msg)
        {
            return _awaitingSendBeepRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleBalanceIndexUpRsp(RelayHiRemoteControl_2.BalanceIndexUpRsp msg)
        {
            return _awaitingBalanceIndexUpRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleBalanceIndexDownRsp(RelayHiRemoteControl_2.BalanceIndexDownRsp msg)
        {
            return _awaitingBalanceIndexDownRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetBalanceIndexRsp(RelayHiRemoteControl_2.SetBalanceIndexRsp msg)
        {
            // This is the last response type. Its queue is also one of those cancelled in
            // CancelPendingResponses.
            return _awaitingSetBalanceIndexRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleProgramChangeInd(RelayHiRemoteControl_2.ProgramChangeInd msg)
        {
            // Iterating the returned array means a callback that registers or unregisters during
            // delivery changes the list without disturbing this loop.
            var callbacksList = _callbacksPool.ToArrayLocked();
            foreach (var callbacks in callbacksList)
            {
                // Callbacks run in registration order on the calling thread. An exception from one
                // stops delivery to the rest.
                callbacks.ProgramChangeInd(this, msg);
            }
            // The indication counts as handled even when no callbacks are registered, for example
            // after TearDown.
            return true;
        }

        bool IRelayHiRemoteControl_2MessageHandler.TryHandleProgramChangeNextInd(RelayHiRemoteControl_2.ProgramChangeNextInd msg)
        {
            // Same delivery pattern as ProgramChangeInd, using the same list of callbacks.
            var callbacksList = _callbacksPool.ToArrayLocked();
            foreach (var callbacks in callbacksList)
            {
                callbacks.ProgramChangeNextInd(this, msg);
            }
            return true;
        }

        /// <summary>
        /// Converts a general IProtocolCtrlCallbacks into the master-specific interface for
        /// registration. Null fails in Guard. A non-null object of the wrong type makes the as cast
        /// yield null and leads to the ArgumentException below. For example, passing an object of
        /// type Foo for T = IRelayHiRemoteControl_2MasterCallbacks produces a message naming both
        /// type names.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var castValue = value as T;
            if (castValue == null)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }
            return castValue;
        }
    }
}
