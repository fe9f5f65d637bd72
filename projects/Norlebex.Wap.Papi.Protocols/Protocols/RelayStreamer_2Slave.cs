/*
 * Serves the slave side of the RelayStreamer_2 protocol on one link: incoming requests are decoded
 * by the static RelayStreamer_2 class, which calls back into this object's explicit
 * IRelayStreamer_2MessageHandler methods. Those methods fan each request out to every registered
 * callbacks object. The callbacks then answer through the public Send*Rsp methods, passing back
 * the request's sequence id. The slave can also push unsolicited indications, which get fresh ids
 * from the shared id generator. The callbacks list is the only mutable state here: it is guarded
 * by locking the list itself, and TearDown empties it.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Lib;

namespace Norlebex.Wap.Papi.Protocols
{
    public class RelayStreamer_2Slave : ProtocolCtrlBase, IRelayStreamer_2Slave, IRelayStreamer_2MessageHandler
    {
        /// <summary>
        /// Holds every callbacks object that receives decoded requests. A List allows the same
        /// object to be added twice, in which case it is called twice per request. All changes
        /// after construction lock on this list.
        /// </summary>
        private readonly List<IRelayStreamer_2SlaveCallbacks> _callbacksPool = new List<IRelayStreamer_2SlaveCallbacks>();

        /// <summary>
        /// The callbacks passed here become the first pool entry. Guard.ArgumentNotNull is used as
        /// an expression that returns its argument, so a null argument fails before anything is
        /// added. No lock is taken because the object is not yet shared.
        /// </summary>
        public RelayStreamer_2Slave(
            ILinkLayer linkLayer,
            IIdGenerator idGenerator,
            ILog log,
            IExceptionFactory exceptionFactory,
            IRelayStreamer_2SlaveCallbacks callbacks
        ) : base(
            linkLayer,
            idGenerator,
            log,
            exceptionFactory,
            PtclTypes.RelayStreamer_2,
            PtclDirection.Slave
        )
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Each Send*Rsp method first checks the controller is running, then hands this controller
        /// and its arguments to the static encoder. The sequenceId is taken from the caller rather
        /// than the generator so the response carries the id of the request it answers, e.g. a
        /// request with id 17 must be answered with 17.
        /// </summary>
        public void SendIsNeckloopPluggedRsp(ushort sequenceId, RelayStreamer_2.Result status, bool plugged)
        {
            AssertIsRunning();

            RelayStreamer_2.SendIsNeckloopPluggedRsp(this, sequenceId, status, plugged);
        }

        public void SendIsRcFunctionEnabledRsp(ushort sequenceId, RelayStreamer_2.Result status, bool enabled)
        {
            AssertIsRunning();

            RelayStreamer_2.SendIsRcFunctionEnabledRsp(this, sequenceId, status, enabled);
        }

        public void SendGetFittingBlobInfoRsp(ushort sequenceId, RelayStreamer_2.Result status, RelayStreamer_2.Guid info)
        {
            AssertIsRunning();

            RelayStreamer_2.SendGetFittingBlobInfoRsp(this, sequenceId, status, info);
        }

        public void SendGetFittingBlobRsp(ushort sequenceId, RelayStreamer_2.Result status, RelayStreamer_2.Blob blob)
        {
            AssertIsRunning();

            RelayStreamer_2.SendGetFittingBlobRsp(this, sequenceId, status, blob);
        }

        public void SendStartPairingModeRsp(ushort sequenceId, RelayStreamer_2.Result status)
        {
            AssertIsRunning();

            RelayStreamer_2.SendStartPairingModeRsp(this, sequenceId, status);
        }

        public void SendIsInPairingModeRsp(ushort sequenceId, RelayStreamer_2.Result status, bool pairingActive)
        {
            AssertIsRunning();

            RelayStreamer_2.SendIsInPairingModeRsp(this, sequenceId, status, pairingActive);
        }

        public void SendConfigGetRsp(ushort sequenceId, RelayStreamer_2.Result status, int configValue)
        {
            AssertIsRunning();

            RelayStreamer_2.SendConfigGetRsp(this, sequenceId, status, configValue);
        }

        public void SendConfigSetRsp(ushort sequenceId, RelayStreamer_2.Result status)
        {
            AssertIsRunning();

            RelayStreamer_2.SendConfigSetRsp(this, sequenceId, status);
        }

        public void SendConfigSaveRsp(ushort sequenceId, RelayStreamer_2.Result status)
        {
            AssertIsRunning();

            RelayStreamer_2.SendConfigSaveRsp(this, sequenceId, status);
        }

        public void SendKeysLockRsp(ushort sequenceId, RelayStreamer_2.Result status)
        {
            AssertIsRunning();

            RelayStreamer_2.SendKeysLockRsp(this, sequenceId, status);
        }

        public void SendKeysUnlockRsp(ushort sequenceId, RelayStreamer_2.Result status)
        {
            AssertIsRunning();

            RelayStreamer_2.SendKeysUnlockRsp(this, sequenceId, status);
        }

        public void SendRebootDeviceRsp(ushort sequenceId, RelayStreamer_2.Result status)
        {
            AssertIsRunning();

            RelayStreamer_2.SendRebootDeviceRsp(this, sequenceId, status);
        }

        /// <summary>
        /// The byte array is handed to the encoder as given; this method neither copies nor checks
        /// it.
        /// </summary>
        public void SendConfigGetStringRsp(ushort sequenceId, RelayStreamer_2.Result status, byte[] configValue)
        {
            AssertIsRunning();

            RelayStreamer_2.SendConfigGetStringRsp(this, sequenceId, status, configValue);
        }

        public void SendConfigSetStringRsp(ushort sequenceId, RelayStreamer_2.Result status)
        {
            AssertIsRunning();

            RelayStreamer_2.SendConfigSetStringRsp(this, sequenceId, status);
        }

        public void SendIsConfigChangeableRsp(ushort sequenceId, RelayStreamer_2.Result status, bool isChangeable)
        {
            AssertIsRunning();

            RelayStreamer_2.SendIsConfigChangeableRsp(this, sequenceId, status, isChangeable);
        }

        public void SendIsKeysLockedRsp(ushort sequenceId, RelayStreamer_2.Result status, bool locked)
        {
            AssertIsRunning();

            RelayStreamer_2.SendIsKeysLockedRsp(this, sequenceId, status, locked);
        }

        /// <summary>
        /// Returns both the level byte and the battery state in one response, the same pair that
        /// SendBatteryChangedInd pushes without a request.
        /// </summary>
        public void SendGetBatteryRsp(ushort sequenceId, RelayStreamer_2.Result status, byte batteryLevel, RelayStreamer_2.BatteryState batteryState)
        {
            AssertIsRunning();

            RelayStreamer_2.SendGetBatteryRsp(this, sequenceId, status, batteryLevel, batteryState);
        }

        /// <summary>
        /// Indications answer no request, so each call draws a new id from _idGenerator; two calls
        /// in a row send two different ids.
        /// </summary>
        public void SendKeysActionInd(RelayStreamer_2.KeyAction keyAction)
        {
            AssertIsRunning();

            RelayStreamer_2.SendKeysActionInd(this, _idGenerator.Next(), keyAction);
        }

        public void SendBatteryChangedInd(byte batteryLevel, RelayStreamer_2.BatteryState batteryState)
        {
            AssertIsRunning();

            RelayStreamer_2.SendBatteryChangedInd(this, _idGenerator.Next(), batteryLevel, batteryState);
        }

        /// <summary>
        /// Parsing happens only while LinkId is positive. A message arriving without a link id is
        /// logged at info level and dropped without reading the stream.
        /// </summary>
        public override void HandleMessage(IStreamReader msg)
        {
            if(LinkId > 0) RelayStreamer_2.HandleMessage(this, msg, _log);
            else _log.Info("Spurious message (RelayStreamer_2)");
        }

        /// <summary>
        /// Left empty because this slave only sends responses and indications and never waits for
        /// an answer, so there is nothing pending to cancel.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        }

        /// <summary>
        /// The parameter has the base callbacks type so the base class can call this generically.
        /// SafeCast narrows it and throws ArgumentException when the object is of the wrong type,
        /// so a mismatched registration fails instead of being stored.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) _callbacksPool.Add(SafeCast<IRelayStreamer_2SlaveCallbacks>(callbacks));
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            // List.Remove drops only the first matching entry, so an object added twice must be
            // unregistered twice. Removing an object that was never added changes nothing and
            // raises no error.
            lock (_callbacksPool) _callbacksPool.Remove(SafeCast<IRelayStreamer_2SlaveCallbacks>(callbacks));
        }

        public override void TearDown(int timeout)
        {
            // The pool is cleared before the base teardown runs, so no callbacks are kept after
            // this point.
            lock (_callbacksPool) _callbacksPool.Clear();
            base.TearDown(timeout);
        }

        /// <summary>
        /// The pool is copied with ToArray so a callback may register or unregister during dispatch
        /// without breaking the loop. The copy is taken under the lock. Returning true marks the
        /// request as handled even when the pool is empty.
        /// </summary>
        bool IRelayStreamer_2MessageHandler.TryHandleIsNeckloopPluggedReq(RelayStreamer_2.IsNeckloopPluggedReq msg)
        {
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.IsNeckloopPluggedReq(this, msg);
            }
            return true;
        }

        /// <summary>
        /// Every request handler follows the same pattern. Callbacks run in registration order on
        /// the calling thread, and the return value is true once the loop finishes. There is no
        /// try/catch here, so an exception from one callback skips the rest and propagates to the
        /// caller of the message parser.
        /// </summary>
        bool IRelayStreamer_2MessageHandler.TryHandleIsRcFunctionEnabledReq(RelayStreamer_2.IsRcFunctionEnabledReq msg)
        {
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.IsRcFunctionEnabledReq(this, msg);
            }
            return true;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleGetFittingBlobInfoReq(RelayStreamer_2.GetFittingBlobInfoReq msg)
        {
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.GetFittingBlobInfoReq(this, msg);
            }
            return true;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleGetFittingBlobReq(RelayStreamer_2.GetFittingBlobReq msg)
        {
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.GetFittingBlobReq(this, msg);
            }
            return true;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleStartPairingModeReq(RelayStreamer_2.StartPairingModeReq msg)
        {
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.StartPairingModeReq(this, msg);
            }
            return true;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleIsInPairingModeReq(RelayStreamer_2.IsInPairingModeReq msg)
        {
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.IsInPairingModeReq(this, msg);
            }
            return true;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleConfigGetReq(RelayStreamer_2.ConfigGetReq msg)
        {
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.ConfigGetReq(this, msg);
            }
            return true;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleConfigSetReq(RelayStreamer_2.ConfigSetReq msg)
        {
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.ConfigSetReq(this, msg);
            }
            return true;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleConfigSaveReq(RelayStreamer_2.ConfigSaveReq msg)
        {
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.ConfigSaveReq(this, msg);
            }
            return true;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleKeysLockReq(RelayStreamer_2.KeysLockReq msg)
        {
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.KeysLockReq(this, msg);
            }
            return true;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleKeysUnlockReq(RelayStreamer_2.KeysUnlockReq msg)
        {
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.KeysUnlockReq(this, msg);
            }
            return true;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleRebootDeviceReq(RelayStreamer_2.RebootDeviceReq msg)
        {
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.RebootDeviceReq(this, msg);
            }
            return true;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleConfigGetStringReq(RelayStreamer_2.ConfigGetStringReq msg)
        {
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.ConfigGetStringReq(this, msg);
            }
            return true;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleConfigSetStringReq(RelayStreamer_2.ConfigSetStringReq msg)
        {
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.ConfigSetStringReq(this, msg);
            }
            return true;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleIsConfigChangeableReq(RelayStreamer_2.IsConfigChangeableReq msg)
        {
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.IsConfigChangeableReq(this, msg);
            }
            return true;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleIsKeysLockedReq(RelayStreamer_2.IsKeysLockedReq msg)
        {
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.IsKeysLockedReq(this, msg);
            }
            return true;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleGetBatteryReq(RelayStreamer_2.GetBatteryReq msg)
        {
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.GetBatteryReq(this, msg);
            }
            return true;
        }

        /// <summary>
        /// Response and indication handlers return false. This slave never sends requests, so any
        /// response that arrives is reported to the parser as unhandled rather than passed to
        /// callbacks.
        /// </summary>
        bool IRelayStreamer_2MessageHandler.TryHandleIsNeckloopPluggedRsp(RelayStreamer_2.IsNeckloopPluggedRsp msg)
        {
            return false;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleIsRcFunctionEnabledRsp(RelayStreamer_2.IsRcFunctionEnabledRsp msg)
        {
            return false;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleGetFittingBlobInfoRsp(RelayStreamer_2.GetFittingBlobInfoRsp msg)
        {
            return false;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleGetFittingBlobRsp(RelayStreamer_2.GetFittingBlobRsp msg)
        {
            return false;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleStartPairingModeRsp(RelayStreamer_2.StartPairingModeRsp msg)
        {
            return false;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleIsInPairingModeRsp(RelayStreamer_2.IsInPairingModeRsp msg)
        {
            return false;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleConfigGetRsp(RelayStreamer_2.ConfigGetRsp msg)
        {
            return false;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleConfigSetRsp(RelayStreamer_2.ConfigSetRsp msg)
        {
            return false;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleConfigSaveRsp(RelayStreamer_2.ConfigSaveRsp msg)
        {
            return false;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleKeysLockRsp(RelayStreamer_2.KeysLockRsp msg)
        {
            return false;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleKeysUnlockRsp(RelayStreamer_2.KeysUnlockRsp msg)
        {
            return false;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleRebootDeviceRsp(RelayStreamer_2.RebootDeviceRsp msg)
        {
            return false;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleConfigGetStringRsp(RelayStreamer_2.ConfigGetStringRsp msg)
        {
            return false;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleConfigSetStringRsp(RelayStreamer_2.ConfigSetStringRsp msg)
        {
            return false;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleIsConfigChangeableRsp(RelayStreamer_2.IsConfigChangeableRsp msg)
        {
            return false;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleIsKeysLockedRsp(RelayStreamer_2.IsKeysLockedRsp msg)
        {
            return false;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleGetBatteryRsp(RelayStreamer_2.GetBatteryRsp msg)
        {
            return false;
        }

        /// <summary>
        /// The two indication types are sent by this side, never consumed here, so receiving one is
        /// also reported as unhandled.
        /// </summary>
        bool IRelayStreamer_2MessageHandler.TryHandleKeysActionInd(RelayStreamer_2.KeysActionInd msg)
        {
            return false;
        }

        bool IRelayStreamer_2MessageHandler.TryHandleBatteryChangedInd(RelayStreamer_2.BatteryChangedInd msg)
        {
            return false;
        }

        /// <summary>
        /// Rejects null with the Guard helper, then uses an as-cast so a wrong type becomes a
        /// descriptive ArgumentException naming the expected and actual type names instead of an
        /// InvalidCastException.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var he = value as T;
            if(he == null) throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            return he;
        }
    }
}
