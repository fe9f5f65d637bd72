/*
 * Implements the slave side of the RelayHiRemoteControl protocol on top of ProtocolCtrlBase.
 * Outgoing responses and indications are encoded by the static RelayHiRemoteControl helpers.
 * Incoming messages are decoded by RelayHiRemoteControl.HandleMessage, which calls back into the
 * explicit IRelayHiRemoteControlMessageHandler methods here. Each request kind is fanned out to
 * every registered callbacks object. Response and indication kinds are reported as not handled.
 * The callback list is shared between registration, teardown and dispatch, so changes to it happen
 * under a lock on the list itself.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;

namespace Norlebex.Wap.Papi.Protocols
{
    public class RelayHiRemoteControlSlave : ProtocolCtrlBase, IRelayHiRemoteControlSlave, IRelayHiRemoteControlMessageHandler
    {
        /// <summary>
        /// Holds every registered callbacks object in registration order, duplicates included. The
        /// constructor's callbacks object is always the first entry.
        /// </summary>
        readonly List<IRelayHiRemoteControlSlaveCallbacks> _callbacksPool = new List<IRelayHiRemoteControlSlaveCallbacks>();

        public RelayHiRemoteControlSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IRelayHiRemoteControlSlaveCallbacks callbacks) : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.RelayHiRemoteControl, PtclDirection.Slave)
        {
            // No lock is taken here because the object is not yet shared. Guard.ArgumentNotNull
            // returns its argument, which lets the check and the Add sit in one expression.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Each response method passes back the sequenceId it is given, so the caller must supply
        /// the id from the request being answered. AssertIsRunning runs before encoding, so the
        /// base class's running check gates every send.
        /// </summary>
        public void SendVolumeUpRsp(ushort sequenceId, RelayHiRemoteControl.Result status)
        {
            AssertIsRunning();
            RelayHiRemoteControl.SendVolumeUpRsp(this, sequenceId, status);
        }

        public void SendVolumeDownRsp(ushort sequenceId, RelayHiRemoteControl.Result status)
        {
            AssertIsRunning();
            RelayHiRemoteControl.SendVolumeDownRsp(this, sequenceId, status);
        }

        public void SendSetVolumeRsp(ushort sequenceId, RelayHiRemoteControl.Result status)
        {
            AssertIsRunning();
            RelayHiRemoteControl.SendSetVolumeRsp(this, sequenceId, status);
        }

        public void SendMicMuteRsp(ushort sequenceId, RelayHiRemoteControl.Result status)
        {
            AssertIsRunning();
            RelayHiRemoteControl.SendMicMuteRsp(this, sequenceId, status);
        }

        public void SendMicUnmuteRsp(ushort sequenceId, RelayHiRemoteControl.Result status)
        {
            AssertIsRunning();
            RelayHiRemoteControl.SendMicUnmuteRsp(this, sequenceId, status);
        }

        public void SendSetZoomRsp(ushort sequenceId, RelayHiRemoteControl.Result status)
        {
            AssertIsRunning();
            RelayHiRemoteControl.SendSetZoomRsp(this, sequenceId, status);
        }

        public void SendSetProgramNextRsp(ushort sequenceId, RelayHiRemoteControl.Result status)
        {
            AssertIsRunning();
            RelayHiRemoteControl.SendSetProgramNextRsp(this, sequenceId, status);
        }

        public void SendSetProgramRsp(ushort sequenceId, RelayHiRemoteControl.Result status)
        {
            AssertIsRunning();
            RelayHiRemoteControl.SendSetProgramRsp(this, sequenceId, status);
        }

        public void SendSendBeepRsp(ushort sequenceId, RelayHiRemoteControl.Result status)
        {
            AssertIsRunning();
            RelayHiRemoteControl.SendSendBeepRsp(this, sequenceId, status);
        }

        public void SendSendBeep2Rsp(ushort sequenceId, RelayHiRemoteControl.Result status)
        {
            AssertIsRunning();
            RelayHiRemoteControl.SendSendBeep2Rsp(this, sequenceId, status);
        }

        /// <summary>
        /// Unlike responses, indications are unsolicited, so each one takes a fresh id from
        /// _idGenerator.Next() instead of a caller-supplied sequence id.
        /// </summary>
        public void SendProgramChangeInd(RelayHiRemoteControl.HiSide hiSelection, RelayHiRemoteControl.EndUserProgramId endUserProgramId)
        {
            AssertIsRunning();
            RelayHiRemoteControl.SendProgramChangeInd(this, _idGenerator.Next(), hiSelection, endUserProgramId);
        }

        public void SendProgramChangeNextInd(RelayHiRemoteControl.HiSide hiSelection)
        {
            AssertIsRunning();
            RelayHiRemoteControl.SendProgramChangeNextInd(this, _idGenerator.Next(), hiSelection);
        }

        /// <summary>
        /// Messages are decoded only while LinkId is positive. Otherwise the message is logged at
        /// Info level and dropped without being read.
        /// </summary>
        public override void HandleMessage(IStreamReader msg)
        {
            if (LinkId > 0)
            {
                // The decoder dispatches back into the TryHandle methods below, passing this
                // object as the handler.
                RelayHiRemoteControl.HandleMessage(this, msg, _log);
                return;
            }

            _log.Info("Spurious message (RelayHiRemoteControl)", null);
        }

        /// <summary>
        /// The shown code of this class sends only responses and indications and issues no requests
        /// of its own, so it has no pending responses to cancel.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            // do nothing
        }

        /// <summary>
        /// SafeCast throws ArgumentException for callbacks of the wrong interface. Adding the same
        /// object twice is allowed, and it will then receive each request twice.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<IRelayHiRemoteControlSlaveCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// List.Remove drops only the first matching entry and returns false without throwing if
        /// none matches. An object registered twice must therefore be unregistered twice to stop
        /// receiving requests.
        /// </summary>
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<IRelayHiRemoteControlSlaveCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// The callback list is emptied before base.TearDown runs, so any message decoded while the
        /// base is tearing down finds no callbacks to notify.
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
        /// Loops over the array from ToArrayLocked rather than the list itself. A callback that
        /// registers or unregisters during dispatch then changes the list, not the sequence being
        /// looped over. Returns true even when no callbacks are registered, so the request counts
        /// as handled regardless of listener count. An exception from one callback stops the loop,
        /// and later callbacks are skipped.
        /// </summary>
        bool IRelayHiRemoteControlMessageHandler.TryHandleVolumeUpReq(RelayHiRemoteControl.VolumeUpReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.VolumeUpReq(this, msg);
            }

            return true;
        }

        /// <summary>
        /// Same dispatch pattern as the volume-up request: each callback receives this object and
        /// the decoded message, and true is returned unconditionally.
        /// </summary>
        bool IRelayHiRemoteControlMessageHandler.TryHandleVolumeDownReq(RelayHiRemoteControl.VolumeDownReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.VolumeDownReq(this, msg);
            }

            return true;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSetVolumeReq(RelayHiRemoteControl.SetVolumeReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.SetVolumeReq(this, msg);
            }

            return true;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleMicMuteReq(RelayHiRemoteControl.MicMuteReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.MicMuteReq(this, msg);
            }

            return true;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleMicUnmuteReq(RelayHiRemoteControl.MicUnmuteReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.MicUnmuteReq(this, msg);
            }

            return true;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSetZoomReq(RelayHiRemoteControl.SetZoomReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.SetZoomReq(this, msg);
            }

            return true;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSetProgramNextReq(RelayHiRemoteControl.SetProgramNextReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.SetProgramNextReq(this, msg);
            }

            return true;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSetProgramReq(RelayHiRemoteControl.SetProgramReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.SetProgramReq(this, msg);
            }

            return true;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSendBeepReq(RelayHiRemoteControl.SendBeepReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.SendBeepReq(this, msg);
            }

            return true;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSendBeep2Req(RelayHiRemoteControl.SendBeep2Req msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.SendBeep2Req(this, msg);
            }

            return true;
        }

        /// <summary>
        /// Response and indication kinds are messages the slave sends, not ones it consumes. Every
        /// handler from here on returns false to report the message as not handled and notifies no
        /// callbacks.
        /// </summary>
        bool IRelayHiRemoteControlMessageHandler.TryHandleVolumeUpRsp(RelayHiRemoteControl.VolumeUpRsp msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleVolumeDownRsp(RelayHiRemoteControl.VolumeDownRsp msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSetVolumeRsp(RelayHiRemoteControl.SetVolumeRsp msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleMicMuteRsp(RelayHiRemoteControl.MicMuteRsp msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleMicUnmuteRsp(RelayHiRemoteControl.MicUnmuteRsp msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSetZoomRsp(RelayHiRemoteControl.SetZoomRsp msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSetProgramNextRsp(RelayHiRemoteControl.SetProgramNextRsp msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSetProgramRsp(RelayHiRemoteControl.SetProgramRsp msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSendBeepRsp(RelayHiRemoteControl.SendBeepRsp msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleSendBeep2Rsp(RelayHiRemoteControl.SendBeep2Rsp msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleProgramChangeInd(RelayHiRemoteControl.ProgramChangeInd msg)
        {
            return false;
        }

        bool IRelayHiRemoteControlMessageHandler.TryHandleProgramChangeNextInd(RelayHiRemoteControl.ProgramChangeNextInd msg)
        {
            return false;
        }

        /// <summary>
        /// Null is rejected first through Guard. After that, a failed as-cast is the only way
        /// result can be null. The exception message names both the expected type and the actual
        /// runtime type, for example the expected IRelayHiRemoteControlSlaveCallbacks against
        /// whatever type was passed in.
        /// </summary>
        static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");

            var result = value as T;
            if (result == null)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof (T).Name, value.GetType().Name));
            }

            return result;
        }
    }
}
