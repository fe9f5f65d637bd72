using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// Represents RelayHiRemoteControl_2 at the Hi (Slave) side.
    /// </summary>
    public class RelayHiRemoteControl_2Slave : ProtocolCtrlBase
      , IRelayHiRemoteControl_2Slave
      , IRelayHiRemoteControl_2MessageHandler
    {
        /// <summary>
        /// Listeners notified of incoming requests. The constructor's callbacks are always the
        /// first entry, and the list is locked whenever it is changed.
        /// </summary>
        private readonly List<IRelayHiRemoteControl_2SlaveCallbacks> _callbacksPool = new List<IRelayHiRemoteControl_2SlaveCallbacks>();

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayHiRemoteControl_2Slave"/> class.
        /// </summary>
        /// <param name="linkLayer">The link layer.</param>
        /// <param name="idGenerator">The ID generator.</param>
        /// <param name="log">The log.</param>
        /// <param name="exceptionFactory">The exception factory.</param>
        /// <param name="callbacks">The callbacks.</param>
        public RelayHiRemoteControl_2Slave(
            ILinkLayer linkLayer,
            IIdGenerator idGenerator,
            ILog log,
            IExceptionFactory exceptionFactory,
            IRelayHiRemoteControl_2SlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.RelayHiRemoteControl_2, PtclDirection.Slave)
        {
            // The callbacks given to the constructor are required; a null argument fails here,
            // before the instance can be used.
            this._callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Sends DRVolumeUp response.
        /// @brief Rsp to DRVolumeUp
        /// @param sequenceId
        /// @param status Result of calling VolumeUp() at the Slave
        /// </summary>
        public void SendVolumeUpRsp(ushort sequenceId, RelayHiRemoteControl_2.Result status)
        {
            // Sending is only allowed while the protocol instance is running; the check comes
            // before the message is built, so nothing is written to a stopped link.
            AssertIsRunning();

            // The sequenceId must be the one from the matching VolumeUpReq so the controller can
            // pair this response with its request.
            RelayHiRemoteControl_2.SendVolumeUpRsp(this, sequenceId, status);
        }

        /// <summary>
        /// Sends DRVolumeDown response.
        /// @brief Rsp to DRVolumeDown
        /// @param sequenceId
        /// @param status Result of calling VolumeDown() at the Slave
        /// </summary>
        public void SendVolumeDownRsp(ushort sequenceId, RelayHiRemoteControl_2.Result status)
        {
            AssertIsRunning();

            // Echo the sequenceId of the VolumeDownReq being answered.
            RelayHiRemoteControl_2.SendVolumeDownRsp(this, sequenceId, status);
        }

        /// <summary>
        /// Sends DRSetVolume response.
        /// @brief Rsp to DRSetVolume
        /// @param sequenceId
        /// @param status Result of calling SetVolume() at the Slave
        /// </summary>
        public void SendSetVolumeRsp(ushort sequenceId, RelayHiRemoteControl_2.Result status)
        {
            AssertIsRunning();

            // Echo the sequenceId of the SetVolumeReq being answered.
            RelayHiRemoteControl_2.SendSetVolumeRsp(this, sequenceId, status);
        }

        /// <summary>
        /// Sends DRMicMute response.
        /// @brief Rsp to DRMicMute
        /// @param sequenceId
        /// @param status Result of calling MicMute() at the Slave
        /// </summary>
        public void SendMicMuteRsp(ushort sequenceId, RelayHiRemoteControl_2.Result status)
        {
            AssertIsRunning();

            // Echo the sequenceId of the MicMuteReq being answered.
            RelayHiRemoteControl_2.SendMicMuteRsp(this, sequenceId, status);
        }

        /// <summary>
        /// Sends DRMicUnmute response.
        /// @brief Rsp to DRMicUnmute
        /// @param sequenceId
        /// @param status Result of calling MicUnmute() at the Slave
        /// </summary>
        public void SendMicUnmuteRsp(ushort sequenceId, RelayHiRemoteControl_2.Result status)
        {
            AssertIsRunning();

            // Echo the sequenceId of the MicUnmuteReq being answered.
            RelayHiRemoteControl_2.SendMicUnmuteRsp(this, sequenceId, status);
        }

        /// <summary>
        /// Sends DRSetZoom response.
        /// @brief Rsp to DRSetZoom
        /// @param sequenceId
        /// @param status Result of calling SetZoom() at the Slave
        /// </summary>
        public void SendSetZoomRsp(ushort sequenceId, RelayHiRemoteControl_2.Result status)
        {
            AssertIsRunning();

            // Echo the sequenceId of the SetZoomReq being answered.
            RelayHiRemoteControl_2.SendSetZoomRsp(this, sequenceId, status);
        }

        /// <summary>
        /// Sends DRSetProgramNext response.
        /// @brief Rsp to DRSetProgramNext
        /// @param sequenceId
        /// @param status Result of calling SetProgramNext() at the Slave
        /// </summary>
        public void SendSetProgramNextRsp(ushort sequenceId, RelayHiRemoteControl_2.Result status)
        {
            AssertIsRunning();

            // Echo the sequenceId of the SetProgramNextReq being answered.
            RelayHiRemoteControl_2.SendSetProgramNextRsp(this, sequenceId, status);
        }

        /// <summary>
        /// Sends DRSetProgram response.
        /// @brief Rsp to DRSetProgram
        /// @param sequenceId
        /// @param status Result of calling SetProgram() at the Slave
        /// </summary>
        public void SendSetProgramRsp(ushort sequenceId, RelayHiRemoteControl_2.Result status)
        {
            AssertIsRunning();

            // Echo the sequenceId of the SetProgramReq being answered.
            RelayHiRemoteControl_2.SendSetProgramRsp(this, sequenceId, status);
        }

        /// <summary>
        /// Sends DRSendBeep response.
        /// @brief Rsp to DRSendBeep
        /// @param sequenceId
        /// @param status Result of calling SendBeep() at the Slave
        /// </summary>
        public void SendSendBeepRsp(ushort sequenceId, RelayHiRemoteControl_2.Result status)
        {
            AssertIsRunning();

            // Echo the sequenceId of the SendBeepReq being answered.
            RelayHiRemoteControl_2.SendSendBeepRsp(this, sequenceId, status);
        }

        /// <summary>
        /// Sends DRBalanceIndexUp response.
        /// @brief Rsp to DRBalanceIndexUp
        /// @param sequenceId
        /// @param status Result of calling BalanceIndexUp() at the Slave
        /// </summary>
        public void SendBalanceIndexUpRsp(ushort sequenceId, RelayHiRemoteControl_2.Result status)
        {
            AssertIsRunning();

            // Echo the sequenceId of the BalanceIndexUpReq being answered.
            RelayHiRemoteControl_2.SendBalanceIndexUpRsp(this, sequenceId, status);
        }

        /// <summary>
        /// Sends DRBalanceIndexDown response.
        /// @brief Rsp to DRBalanceIndexDown
        /// @param sequenceId
        /// @param status Result of calling BalanceIndexDown() at the Slave
        /// </summary>
        public void SendBalanceIndexDownRsp(ushort sequenceId, RelayHiRemoteControl_2.Result status)
        {
            AssertIsRunning();

            // Echo the sequenceId of the BalanceIndexDownReq being answered.
            RelayHiRemoteControl_2.SendBalanceIndexDownRsp(this, sequenceId, status);
        }

        /// <summary>
        /// Sends DRSetBalanceIndex response.
        /// @brief Rsp to DRSetBalanceIndex
        /// @param sequenceId
        /// @param status Result of calling SetBalanceIndex() at the Slave
        /// </summary>
        public void SendSetBalanceIndexRsp(ushort sequenceId, RelayHiRemoteControl_2.Result status)
        {
            AssertIsRunning();

            // Echo the sequenceId of the SetBalanceIndexReq being answered.
            RelayHiRemoteControl_2.SendSetBalanceIndexRsp(this, sequenceId, status);
        }

        /// <summary>
        /// Sends DISyncSndProgramChange indication.
        /// @brief Send RC command Program Change to Hi instance where it was changed.
        ///        The program change occurr because of a command from
        ///        another source than the RC button, for eaxmple fitting software.
        ///        Only a RC button connected to one HI (non binaural device) can
        ///        get this indication, or for a binaural device only the HI were
        ///        the program was changed can get this indication.
        /// @param hiSelection HI side to which the indiaction should be sent.
        ///        Note that this command supports HIs that does not known their identity, such as former
        ///        models. Sending the HiSide Left to a HI with known side will ignore the setting and simply use the
        ///        identity of the HI.
        /// @param endUserProgramId End user program
        /// </summary>
        public void SendProgramChangeInd(RelayHiRemoteControl_2.HiSide hiSelection, RelayHiRemoteControl_2.EndUserProgramId endUserProgramId)
        {
            AssertIsRunning();

            // An indication starts its own exchange rather than answering a request, so it takes a
            // fresh sequence id from the generator. The response methods instead reuse the id of
            // the request they answer.
            RelayHiRemoteControl_2.SendProgramChangeInd(this, _idGenerator.Next(), hiSelection, endUserProgramId);
        }

        /// <summary>
        /// Sends DISyncSndProgramChange indication.
        /// @brief Send RC command Program Change to Hi instance where it was changed.
        ///        The program change occurr because of a command from
        ///        another source than the RC button, for eaxmple fitting software.
        ///        Only a RC button connected to one HI (non binaural device) can
        ///        get this indication, or for a binaural device only the HI were
        ///        the program was changed can get this indication.
        /// @param hiSelection HI side to which the indiaction should be sent.
        ///        Note that this command supports HIs that does not known their identity, such as former
        ///        models. Sending the HiSide Left to a HI with known side will ignore the setting and simply use the
        ///        identity of the HI.
        /// </summary>
        public void SendProgramChangeNextInd(RelayHiRemoteControl_2.HiSide hiSelection)
        {
            AssertIsRunning();

            // A fresh sequence id is taken here as well, because this indication is sent
            // unprompted rather than in reply to a request.
            RelayHiRemoteControl_2.SendProgramChangeNextInd(this, _idGenerator.Next(), hiSelection);
        }

        /// <summary>
        /// Handles incoming messages.
        /// </summary>
        public override void HandleMessage(IStreamReader msg)
        {
            // Only dispatch once the link layer has assigned a positive link id; a message that
            // arrives before that, or after the link is gone, is logged and dropped rather than
            // passed to listeners.
            if (LinkId > 0)
            {
                RelayHiRemoteControl_2.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (RelayHiRemoteControl_2)", null);
            }
        }

        /// <summary>
        /// This function is called when the protocol instance has to be shut down.
        /// </summary>
        /// <param name="reason">Exception object that caused the tear-down.</param>
        public override void CancelPendingResponses(Exception reason)
        {
        }

        /// <summary>
        /// Registers protocol callbacks.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            // Null is rejected up front, so the lock is never taken for an invalid argument.
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                // A callbacks object that does not implement the slave callbacks interface is
                // rejected before the lock changes anything. The same object may be added more
                // than once, and it is then notified once per registration.
                _callbacksPool.Add(SafeCast<IRelayHiRemoteControl_2SlaveCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// Unregisters protocol callbacks.
        /// </summary>
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            // Null is rejected up front, just as it is when callbacks are registered.
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                // List.Remove drops only the first matching entry, so a listener registered twice
                // needs two unregistrations. Removing one that was never registered does nothing.
                _callbacksPool.Remove(SafeCast<IRelayHiRemoteControl_2SlaveCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// End of life.
        /// </summary>
        public override void TearDown(int timeout)
        {
            // Listeners are dropped before the base tear-down so that no request still being
            // dispatched afterwards reaches a listener that is shutting down; a dispatch that
            // already took its snapshot still completes.
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }

            // The base tear-down runs last, after the pool has already been emptied.
            base.TearDown(timeout);
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleVolumeUpReq"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleVolumeUpReq(RelayHiRemoteControl_2.VolumeUpReq msg)
        {
            // The pool is copied before iterating so a listener may register or unregister
            // callbacks from inside its handler without invalidating the enumeration; changes made
            // during dispatch take effect only from the next message.
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                // Every registered listener receives the request, in registration order. If one
                // throws, the remaining listeners are skipped and the exception reaches the caller
                // of HandleMessage.
                callbacks.VolumeUpReq(this, msg);
            }
            // Returning true marks the request as handled by this instance even when the pool is
            // empty, for example after TearDown, so the request is still consumed.
            return true;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleVolumeDownReq"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleVolumeDownReq(RelayHiRemoteControl_2.VolumeDownReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.VolumeDownReq(this, msg);
            }
            return true;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleSetVolumeReq"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetVolumeReq(RelayHiRemoteControl_2.SetVolumeReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.SetVolumeReq(this, msg);
            }
            return true;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleMicMuteReq"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleMicMuteReq(RelayHiRemoteControl_2.MicMuteReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.MicMuteReq(this, msg);
            }
            return true;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleMicUnmuteReq"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleMicUnmuteReq(RelayHiRemoteControl_2.MicUnmuteReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.MicUnmuteReq(this, msg);
            }
            return true;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleSetZoomReq"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetZoomReq(RelayHiRemoteControl_2.SetZoomReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.SetZoomReq(this, msg);
            }
            return true;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleSetProgramNextReq"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetProgramNextReq(RelayHiRemoteControl_2.SetProgramNextReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.SetProgramNextReq(this, msg);
            }
            return true;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleSetProgramReq"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetProgramReq(RelayHiRemoteControl_2.SetProgramReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.SetProgramReq(this, msg);
            }
            return true;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleSendBeepReq"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSendBeepReq(RelayHiRemoteControl_2.SendBeepReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.SendBeepReq(this, msg);
            }
            return true;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleBalanceIndexUpReq"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleBalanceIndexUpReq(RelayHiRemoteControl_2.BalanceIndexUpReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.BalanceIndexUpReq(this, msg);
            }
            return true;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleBalanceIndexDownReq"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleBalanceIndexDownReq(RelayHiRemoteControl_2.BalanceIndexDownReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.BalanceIndexDownReq(this, msg);
            }
            return true;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleSetBalanceIndexReq"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetBalanceIndexReq(RelayHiRemoteControl_2.SetBalanceIndexReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.SetBalanceIndexReq(this, msg);
            }
            return true;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleVolumeUpRsp"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleVolumeUpRsp(RelayHiRemoteControl_2.VolumeUpRsp msg)
        {
            // Responses and indications are sent by this side, never received, so the slave
            // reports every one of them as not handled.
            return false;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleVolumeDownRsp"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleVolumeDownRsp(RelayHiRemoteControl_2.VolumeDownRsp msg)
        {
            return false;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleSetVolumeRsp"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetVolumeRsp(RelayHiRemoteControl_2.SetVolumeRsp msg)
        {
            return false;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleMicMuteRsp"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleMicMuteRsp(RelayHiRemoteControl_2.MicMuteRsp msg)
        {
            return false;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleMicUnmuteRsp"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleMicUnmuteRsp(RelayHiRemoteControl_2.MicUnmuteRsp msg)
        {
            return false;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleSetZoomRsp"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetZoomRsp(RelayHiRemoteControl_2.SetZoomRsp msg)
        {
            return false;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleSetProgramNextRsp"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetProgramNextRsp(RelayHiRemoteControl_2.SetProgramNextRsp msg)
        {
            return false;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleSetProgramRsp"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetProgramRsp(RelayHiRemoteControl_2.SetProgramRsp msg)
        {
            return false;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleSendBeepRsp"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSendBeepRsp(RelayHiRemoteControl_2.SendBeepRsp msg)
        {
            return false;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleBalanceIndexUpRsp"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleBalanceIndexUpRsp(RelayHiRemoteControl_2.BalanceIndexUpRsp msg)
        {
            return false;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleBalanceIndexDownRsp"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleBalanceIndexDownRsp(RelayHiRemoteControl_2.BalanceIndexDownRsp msg)
        {
            return false;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleSetBalanceIndexRsp"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleSetBalanceIndexRsp(RelayHiRemoteControl_2.SetBalanceIndexRsp msg)
        {
            return false;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleProgramChangeInd"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleProgramChangeInd(RelayHiRemoteControl_2.ProgramChangeInd msg)
        {
            return false;
        }

        /// <summary><see cref="IRelayHiRemoteControl_2MessageHandler.TryHandleProgramChangeNextInd"/></summary>
        bool IRelayHiRemoteControl_2MessageHandler.TryHandleProgramChangeNextInd(RelayHiRemoteControl_2.ProgramChangeNextInd msg)
        {
            return false;
        }

        /// <summary>
        /// Casts an untyped callbacks object to the protocol-specific interface. A null value fails
        /// the guard, and an object of another type raises ArgumentException naming both types,
        /// instead of an InvalidCastException or a null entry in the pool.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");

            T result = value as T;

            if (result == null)
            {
                throw new ArgumentException(
                    Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }

            return result;
        }
    }
}
