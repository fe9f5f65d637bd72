/*
 * Implements the master side of the RelayStreamer protocol: it sends requests to the remote device
 * and matches the replies to them. Each Send…Req method checks that the controller is running,
 * takes a sequence id from the shared id generator and registers a pending request in the queue
 * for that response type; the queue's Start call also receives the code that sends the request.
 * Incoming data enters through HandleMessage, which passes this instance to
 * RelayStreamer.HandleMessage; the explicit IRelayStreamerMessageHandler methods are where decoded
 * messages land. Responses are matched to their pending request by sequenceId, and the two
 * fitting-blob responses are first reassembled from fragments. The KeysActionInd indication is
 * passed on to every registered callback, while CancelPendingResponses and TearDown fail
 * outstanding requests and drop the callbacks.
 */
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Lib;
using System;
using System.Collections.Generic;

namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// Acts as the protocol controller, the request-sending API and the message handler at once.
    /// The handler interface also declares request methods, and this class declines all of them
    /// because the master side only consumes responses and indications.
    /// </summary>
    public class RelayStreamerMaster : ProtocolCtrlBase, IRelayStreamerMaster, IRelayStreamerMessageHandler
    {
        /// <summary>
        /// Holds the subscribers to the KeysActionInd indication. The constructor adds the first
        /// entry without a lock because no other thread can see the object yet; every later change
        /// is made under a lock on this list, and readers iterate over a copy.
        /// </summary>
        readonly List<IRelayStreamerMasterCallbacks> _callbacksPool = new List<IRelayStreamerMasterCallbacks>();

        /// <summary>
        /// Reassembles GetFittingBlobInfoRsp fragments, keyed by sequenceId, into one full response
        /// before it is matched to its pending request. The element type is byte, so the fragments
        /// carry byte payloads.
        /// </summary>
        readonly ListMessageAccumulator<RelayStreamer.GetFittingBlobInfoRsp,byte> _accumulatingGetFittingBlobInfoRsp = new ListMessageAccumulator<RelayStreamer.GetFittingBlobInfoRsp,byte>();
        /// <summary>
        /// Reassembles GetFittingBlobRsp fragments, keyed by sequenceId, in the same way as the
        /// fitting-blob info accumulator above.
        /// </summary>
        readonly ListMessageAccumulator<RelayStreamer.GetFittingBlobRsp,byte> _accumulatingGetFittingBlobRsp = new ListMessageAccumulator<RelayStreamer.GetFittingBlobRsp,byte>();

        /// <summary>
        /// One RequestQueue exists for each response type. Start registers a pending request under
        /// a sequence id, Set completes it when the matching response arrives, and Cancel fails all
        /// outstanding ones; each queue is listed again in CancelPendingResponses.
        /// </summary>
        readonly RequestQueue<PendingScalarRequest<RelayStreamer.IsNeckloopPluggedRsp>> _awaitingIsNeckloopPluggedRsp = 
            new RequestQueue<PendingScalarRequest<RelayStreamer.IsNeckloopPluggedRsp>>();
        readonly RequestQueue<PendingScalarRequest<RelayStreamer.IsRcFunctionEnabledRsp>> _awaitingIsRcFunctionEnabledRsp = 
            new RequestQueue<PendingScalarRequest<RelayStreamer.IsRcFunctionEnabledRsp>>();
        readonly RequestQueue<PendingScalarRequest<RelayStreamer.GetFittingBlobInfoRsp>> _awaitingGetFittingBlobInfoRsp = 
            new RequestQueue<PendingScalarRequest<RelayStreamer.GetFittingBlobInfoRsp>>();
        readonly RequestQueue<PendingScalarRequest<RelayStreamer.GetFittingBlobRsp>> _awaitingGetFittingBlobRsp = 
            new RequestQueue<PendingScalarRequest<RelayStreamer.GetFittingBlobRsp>>();
        readonly RequestQueue<PendingScalarRequest<RelayStreamer.StartPairingModeRsp>> _awaitingStartPairingModeRsp = 
            new RequestQueue<PendingScalarRequest<RelayStreamer.StartPairingModeRsp>>();
        readonly RequestQueue<PendingScalarRequest<RelayStreamer.IsInPairingModeRsp>> _awaitingIsInPairingModeRsp = 
            new RequestQueue<PendingScalarRequest<RelayStreamer.IsInPairingModeRsp>>();
        readonly RequestQueue<PendingScalarRequest<RelayStreamer.ConfigGetRsp>> _awaitingConfigGetRsp = 
            new RequestQueue<PendingScalarRequest<RelayStreamer.ConfigGetRsp>>();
        readonly RequestQueue<PendingScalarRequest<RelayStreamer.ConfigSetRsp>> _awaitingConfigSetRsp = 
            new RequestQueue<PendingScalarRequest<RelayStreamer.ConfigSetRsp>>();
        readonly RequestQueue<PendingScalarRequest<RelayStreamer.ConfigSaveRsp>> _awaitingConfigSaveRsp = 
            new RequestQueue<PendingScalarRequest<RelayStreamer.ConfigSaveRsp>>();
        readonly RequestQueue<PendingScalarRequest<RelayStreamer.KeysLockRsp>> _awaitingKeysLockRsp = 
            new RequestQueue<PendingScalarRequest<RelayStreamer.KeysLockRsp>>();
        readonly RequestQueue<PendingScalarRequest<RelayStreamer.KeysUnlockRsp>> _awaitingKeysUnlockRsp = 
            new RequestQueue<PendingScalarRequest<RelayStreamer.KeysUnlockRsp>>();
        readonly RequestQueue<PendingScalarRequest<RelayStreamer.GetApiVersionRsp>> _awaitingGetApiVersionRsp = 
            new RequestQueue<PendingScalarRequest<RelayStreamer.GetApiVersionRsp>>();
        readonly RequestQueue<PendingScalarRequest<RelayStreamer.RebootDeviceRsp>> _awaitingRebootDeviceRsp = 
            new RequestQueue<PendingScalarRequest<RelayStreamer.RebootDeviceRsp>>();
        readonly RequestQueue<PendingScalarRequest<RelayStreamer.ConfigGetStringRsp>> _awaitingConfigGetStringRsp = 
            new RequestQueue<PendingScalarRequest<RelayStreamer.ConfigGetStringRsp>>();
        readonly RequestQueue<PendingScalarRequest<RelayStreamer.ConfigSetStringRsp>> _awaitingConfigSetStringRsp = 
            new RequestQueue<PendingScalarRequest<RelayStreamer.ConfigSetStringRsp>>();
        readonly RequestQueue<PendingScalarRequest<RelayStreamer.IsConfigChangeableRsp>> _awaitingIsConfigChangeableRsp = 
            new RequestQueue<PendingScalarRequest<RelayStreamer.IsConfigChangeableRsp>>();
        readonly RequestQueue<PendingScalarRequest<RelayStreamer.IsKeysLockedRsp>> _awaitingIsKeysLockedRsp = 
            new RequestQueue<PendingScalarRequest<RelayStreamer.IsKeysLockedRsp>>();

        /// <summary>
        /// Receives the link layer, id generator, log and exception factory and passes them to the
        /// base class together with the protocol type and the Master direction. The callbacks
        /// object becomes the first subscriber.
        /// </summary>
        public RelayStreamerMaster(
            ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, 
            IRelayStreamerMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.RelayStreamer, PtclDirection.Master)
        {
            // Guard.ArgumentNotNull returns the argument it checked, so the null check and the Add
            // happen in one expression; a null callbacks argument fails construction.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        // thread safe if link layer instance is configured for thread safety
        public IPendingScalarRequest<RelayStreamer.IsNeckloopPluggedRsp> SendIsNeckloopPluggedReq(int timeout)
        {
            // Rejects the call before an id is used or a request is queued if the controller is
            // not running.
            AssertIsRunning();

            // A new id is drawn for each call, so two calls of the same request type get different
            // ids, and the response handler can tell which pending request a reply belongs to.
            var sequenceId = _idGenerator.Next();

            // The send happens inside a lambda handed to Start rather than before it. This lets
            // the queue hold the pending entry for this id when the send runs, so a reply that
            // arrives quickly still finds a request waiting for it. The returned handle is what
            // the caller waits on, up to timeout.
            return _awaitingIsNeckloopPluggedRsp.Start(sequenceId, timeout,
                () => RelayStreamer.SendIsNeckloopPluggedReq(this, sequenceId));
        }

        // thread safe if link layer instance is configured for thread safety
        public IPendingScalarRequest<RelayStreamer.IsRcFunctionEnabledRsp> SendIsRcFunctionEnabledReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            // Follows the same pattern as SendIsNeckloopPluggedReq, with its own queue, so replies
            // of different types never compete for the same pending entry.
            return _awaitingIsRcFunctionEnabledRsp.Start(sequenceId, timeout,
                () => RelayStreamer.SendIsRcFunctionEnabledReq(this, sequenceId));
        }

        // thread safe if link layer instance is configured for thread safety
        public IPendingScalarRequest<RelayStreamer.GetFittingBlobInfoRsp> SendGetFittingBlobInfoReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            // The response to this request may arrive in several fragments. Set is only reached
            // after the accumulator has joined them, so the handle completes once, with the full
            // message.
            return _awaitingGetFittingBlobInfoRsp.Start(sequenceId, timeout,
                () => RelayStreamer.SendGetFittingBlobInfoReq(this, sequenceId));
        }

        // thread safe if link layer instance is configured for thread safety
        public IPendingScalarRequest<RelayStreamer.GetFittingBlobRsp> SendGetFittingBlobReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            // As with the info request, the response is reassembled before the handle is
            // completed.
            return _awaitingGetFittingBlobRsp.Start(sequenceId, timeout,
                () => RelayStreamer.SendGetFittingBlobReq(this, sequenceId));
        }

        // thread safe if link layer instance is configured for thread safety
        public IPendingScalarRequest<RelayStreamer.StartPairingModeRsp> SendStartPairingModeReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingStartPairingModeRsp.Start(sequenceId, timeout,
                () => RelayStreamer.SendStartPairingModeReq(this, sequenceId));
        }

        // thread safe if link layer instance is configured for thread safety
        public IPendingScalarRequest<RelayStreamer.IsInPairingModeRsp> SendIsInPairingModeReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingIsInPairingModeRsp.Start(sequenceId, timeout,
                () => RelayStreamer.SendIsInPairingModeReq(this, sequenceId));
        }

        // thread safe if link layer instance is configured for thread safety
        public IPendingScalarRequest<RelayStreamer.ConfigGetRsp> SendConfigGetReq(int timeout, RelayStreamer.ConfigElement element)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            // The element argument is captured by the lambda and is sent with the request; the
            // response is matched by sequence id only, not by element.
            return _awaitingConfigGetRsp.Start(sequenceId, timeout,
                () => RelayStreamer.SendConfigGetReq(this, sequenceId, element));
        }

        // thread safe if link layer instance is configured for thread safety
        public IPendingScalarRequest<RelayStreamer.ConfigSetRsp> SendConfigSetReq(int timeout, RelayStreamer.ConfigElement element, Int32 configValue)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            // Sends both the element to change and the new 32-bit value in one request; the reply
            // arrives on the ConfigSetRsp queue.
            return _awaitingConfigSetRsp.Start(sequenceId, timeout,
                () => RelayStreamer.SendConfigSetReq(this, sequenceId, element, configValue));
        }

        // thread safe if link layer instance is configured for thread safety
        public IPendingScalarRequest<RelayStreamer.ConfigSaveRsp> SendConfigSaveReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            // Takes no arguments apart from the timeout; the request carries only its sequence id.
            return _awaitingConfigSaveRsp.Start(sequenceId, timeout,
                () => RelayStreamer.SendConfigSaveReq(this, sequenceId));
        }

        // thread safe if link layer instance is configured for thread safety
        public IPendingScalarRequest<RelayStreamer.KeysLockRsp> SendKeysLockReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingKeysLockRsp.Start(sequenceId, timeout,
                () => RelayStreamer.SendKeysLockReq(this, sequenceId));
        }

        // thread safe if link layer instance is configured for thread safety
        public IPendingScalarRequest<RelayStreamer.KeysUnlockRsp> SendKeysUnlockReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingKeysUnlockRsp.Start(sequenceId, timeout,
                () => RelayStreamer.SendKeysUnlockReq(this, sequenceId));
        }

        // thread safe if link layer instance is configured for thread safety
        public IPendingScalarRequest<RelayStreamer.GetApiVersionRsp> SendGetApiVersionReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingGetApiVersionRsp.Start(sequenceId, timeout,
                () => RelayStreamer.SendGetApiVersionReq(this, sequenceId));
        }

        // thread safe if link layer instance is configured for thread safety
        public IPendingScalarRequest<RelayStreamer.RebootDeviceRsp> SendRebootDeviceReq(int timeout, Boolean saveConfig)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            // The saveConfig flag is passed through unchanged into the request.
            return _awaitingRebootDeviceRsp.Start(sequenceId, timeout,
                () => RelayStreamer.SendRebootDeviceReq(this, sequenceId, saveConfig));
        }

        // thread safe if link layer instance is configured for thread safety
        public IPendingScalarRequest<RelayStreamer.ConfigGetStringRsp> SendConfigGetStringReq(int timeout, RelayStreamer.ConfigStringElement element)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            // Uses the ConfigStringElement selector, which is separate from the numeric
            // ConfigElement used by SendConfigGetReq.
            return _awaitingConfigGetStringRsp.Start(sequenceId, timeout,
                () => RelayStreamer.SendConfigGetStringReq(this, sequenceId, element));
        }

        // thread safe if link layer instance is configured for thread safety
        public IPendingScalarRequest<RelayStreamer.ConfigSetStringRsp> SendConfigSetStringReq(int timeout, RelayStreamer.ConfigStringElement element,Byte[] configValue)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            // The byte array is captured by the lambda rather than copied here, so the caller
            // should not change it until the request has been sent.
            return _awaitingConfigSetStringRsp.Start(sequenceId, timeout,
                () => RelayStreamer.SendConfigSetStringReq(this, sequenceId, element, configValue));
        }

        // thread safe if link layer instance is configured for thread safety
        public IPendingScalarRequest<RelayStreamer.IsConfigChangeableRsp> SendIsConfigChangeableReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingIsConfigChangeableRsp.Start(sequenceId, timeout,
                () => RelayStreamer.SendIsConfigChangeableReq(this, sequenceId));
        }

        // thread safe if link layer instance is configured for thread safety
        public IPendingScalarRequest<RelayStreamer.IsKeysLockedRsp> SendIsKeysLockedReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            // This is the last of the request senders; each one has a matching TryHandle…Rsp
            // method below that completes its queue.
            return _awaitingIsKeysLockedRsp.Start(sequenceId, timeout,
                () => RelayStreamer.SendIsKeysLockedReq(this, sequenceId));
        }

        // processes messages in current thread
        public override void HandleMessage(IStreamReader msg)
        {
            // Messages are only decoded while the link id is positive. At any other time the
            // message is logged as spurious and dropped, so no handler or queue is touched.
            if (LinkId > 0)
            {
                // Passes this instance as the handler, so decoded messages come back through the
                // explicit interface methods below, on the thread that called HandleMessage.
                RelayStreamer.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (RelayStreamer)");
            }
        }

        /// <summary>
        /// Fails every outstanding request in all seventeen queues with the same reason, so callers
        /// waiting on a handle are released instead of waiting for their full timeout. The
        /// accumulators are not reset here.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingIsNeckloopPluggedRsp.Cancel(reason);
            _awaitingIsRcFunctionEnabledRsp.Cancel(reason);
            _awaitingGetFittingBlobInfoRsp.Cancel(reason);
            _awaitingGetFittingBlobRsp.Cancel(reason);
            _awaitingStartPairingModeRsp.Cancel(reason);
            _awaitingIsInPairingModeRsp.Cancel(reason);
            _awaitingConfigGetRsp.Cancel(reason);
            _awaitingConfigSetRsp.Cancel(reason);
            _awaitingConfigSaveRsp.Cancel(reason);
            _awaitingKeysLockRsp.Cancel(reason);
            _awaitingKeysUnlockRsp.Cancel(reason);
            _awaitingGetApiVersionRsp.Cancel(reason);
            _awaitingRebootDeviceRsp.Cancel(reason);
            _awaitingConfigGetStringRsp.Cancel(reason);
            _awaitingConfigSetStringRsp.Cancel(reason);
            _awaitingIsConfigChangeableRsp.Cancel(reason);
            _awaitingIsKeysLockedRsp.Cancel(reason);
        }

        // a protocol can subscribe multiple callbacks (implemented in different classes for example)
        // we even allow to subscribe callbacks at run-time ...
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            // The null check comes before the lock, so a null argument throws without taking it.
            Guard.ArgumentNotNull(callbacks, "callbacks");

            // ... and they are called in sequence upon certain events
            lock (_callbacksPool)
            {
                // SafeCast throws ArgumentException for callbacks of the wrong type, and the pool
                // is left unchanged. Nothing stops the same instance from being added twice; it
                // would then be called twice for each indication.
                _callbacksPool.Add(SafeCast<IRelayStreamerMasterCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                // List.Remove removes only the first equal entry and does nothing if there is
                // none, so unregistering an unknown instance is silent. An object of the wrong
                // type still throws through SafeCast.
                _callbacksPool.Remove(SafeCast<IRelayStreamerMasterCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// Clears the subscribers before the base class tears down, so no KeysActionInd callback
        /// runs during or after shutdown.
        /// </summary>
        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }

            // The timeout is passed to the base teardown unchanged.
            base.TearDown(timeout);
        }

        bool IRelayStreamerMessageHandler.TryHandleIsNeckloopPluggedReq(RelayStreamer.IsNeckloopPluggedReq msg)
        {
            // Returning false tells the caller that this side does not handle the request. Every
            // request-type handler below returns false in the same way.
            return false;
        }

        bool IRelayStreamerMessageHandler.TryHandleIsRcFunctionEnabledReq(RelayStreamer.IsRcFunctionEnabledReq msg)
        {
            return false;
        }

        bool IRelayStreamerMessageHandler.TryHandleGetFittingBlobInfoReq(RelayStreamer.GetFittingBlobInfoReq msg)
        {
            return false;
        }

        bool IRelayStreamerMessageHandler.TryHandleGetFittingBlobReq(RelayStreamer.GetFittingBlobReq msg)
        {
            return false;
        }

        bool IRelayStreamerMessageHandler.TryHandleStartPairingModeReq(RelayStreamer.StartPairingModeReq msg)
        {
            return false;
        }

        bool IRelayStreamerMessageHandler.TryHandleIsInPairingModeReq(RelayStreamer.IsInPairingModeReq msg)
        {
            return false;
        }

        bool IRelayStreamerMessageHandler.TryHandleConfigGetReq(RelayStreamer.ConfigGetReq msg)
        {
            return false;
        }

        bool IRelayStreamerMessageHandler.TryHandleConfigSetReq(RelayStreamer.ConfigSetReq msg)
        {
            return false;
        }

        bool IRelayStreamerMessageHandler.TryHandleConfigSaveReq(RelayStreamer.ConfigSaveReq msg)
        {
            return false;
        }

        bool IRelayStreamerMessageHandler.TryHandleKeysLockReq(RelayStreamer.KeysLockReq msg)
        {
            return false;
        }

        bool IRelayStreamerMessageHandler.TryHandleKeysUnlockReq(RelayStreamer.KeysUnlockReq msg)
        {
            return false;
        }

        bool IRelayStreamerMessageHandler.TryHandleGetApiVersionReq(RelayStreamer.GetApiVersionReq msg)
        {
            return false;
        }

        bool IRelayStreamerMessageHandler.TryHandleRebootDeviceReq(RelayStreamer.RebootDeviceReq msg)
        {
            return false;
        }

        bool IRelayStreamerMessageHandler.TryHandleConfigGetStringReq(RelayStreamer.ConfigGetStringReq msg)
        {
            return false;
        }

        bool IRelayStreamerMessageHandler.TryHandleConfigSetStringReq(RelayStreamer.ConfigSetStringReq msg)
        {
            return false;
        }

        bool IRelayStreamerMessageHandler.TryHandleIsConfigChangeableReq(RelayStreamer.IsConfigChangeableReq msg)
        {
            return false;
        }

        bool IRelayStreamerMessageHandler.TryHandleIsKeysLockedReq(RelayStreamer.IsKeysLockedReq msg)
        {
            return false;
        }

        bool IRelayStreamerMessageHandler.TryHandleIsNeckloopPluggedRsp(RelayStreamer.IsNeckloopPluggedRsp msg)
        {
            // Completes the pending request that has the response's sequenceId. Whatever Set
            // returns is passed back as this handler's result.
            return _awaitingIsNeckloopPluggedRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayStreamerMessageHandler.TryHandleIsRcFunctionEnabledRsp(RelayStreamer.IsRcFunctionEnabledRsp msg)
        {
            return _awaitingIsRcFunctionEnabledRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayStreamerMessageHandler.TryHandleGetFittingBlobInfoRsp(RelayStreamer.GetFittingBlobInfoRsp msg)
        {
            // AddFragment returns null while the message is incomplete and the full message once
            // every fragment has arrived.
            var fullMsg = _accumulatingGetFittingBlobInfoRsp.AddFragment(msg.sequenceId, msg, _log);

            if (fullMsg == null)
            {
                // An incomplete fragment counts as handled (true) even though no pending request
                // has been completed yet.
                return true;
            }
            else
            {
                // From here on the assembled message stands in for the last fragment, so Set
                // receives the complete payload.
                msg = fullMsg;
            }

            // The assembled message keeps the sequenceId of its fragments, so it completes the
            // request started by SendGetFittingBlobInfoReq.
            return _awaitingGetFittingBlobInfoRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayStreamerMessageHandler.TryHandleGetFittingBlobRsp(RelayStreamer.GetFittingBlobRsp msg)
        {
            // Works like the fitting-blob info handler, but with its own accumulator and queue.
            // For example, a response split into three fragments returns true twice without
            // touching the queue, and the third call completes the pending request.
            var fullMsg = _accumulatingGetFittingBlobRsp.AddFragment(msg.sequenceId, msg, _log);

            if (fullMsg == null)
            {
                return true;
            }
            else
            {
                msg = fullMsg;
            }

            return _awaitingGetFittingBlobRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayStreamerMessageHandler.TryHandleStartPairingModeRsp(RelayStreamer.StartPairingModeRsp msg)
        {
            // Single-message responses skip the accumulator and go straight to the queue that
            // matches their type.
            return _awaitingStartPairingModeRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayStreamerMessageHandler.TryHandleIsInPairingModeRsp(RelayStreamer.IsInPairingModeRsp msg)
        {
            return _awaitingIsInPairingModeRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayStreamerMessageHandler.TryHandleConfigGetRsp(RelayStreamer.ConfigGetRsp msg)
        {
            return _awaitingConfigGetRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayStreamerMessageHandler.TryHandleConfigSetRsp(RelayStreamer.ConfigSetRsp msg)
        {
            return _awaitingConfigSetRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayStreamerMessageHandler.TryHandleConfigSaveRsp(RelayStreamer.ConfigSaveRsp msg)
        {
            return _awaitingConfigSaveRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayStreamerMessageHandler.TryHandleKeysLockRsp(RelayStreamer.KeysLockRsp msg)
        {
            return _awaitingKeysLockRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayStreamerMessageHandler.TryHandleKeysUnlockRsp(RelayStreamer.KeysUnlockRsp msg)
        {
            return _awaitingKeysUnlockRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayStreamerMessageHandler.TryHandleGetApiVersionRsp(RelayStreamer.GetApiVersionRsp msg)
        {
            return _awaitingGetApiVersionRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayStreamerMessageHandler.TryHandleRebootDeviceRsp(RelayStreamer.RebootDeviceRsp msg)
        {
            // The result of Set is returned unchanged.
            return _awaitingRebootDeviceRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayStreamerMessageHandler.TryHandleConfigGetStringRsp(RelayStreamer.ConfigGetStringRsp msg)
        {
            return _awaitingConfigGetStringRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayStreamerMessageHandler.TryHandleConfigSetStringRsp(RelayStreamer.ConfigSetStringRsp msg)
        {
            return _awaitingConfigSetStringRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayStreamerMessageHandler.TryHandleIsConfigChangeableRsp(RelayStreamer.IsConfigChangeableRsp msg)
        {
            return _awaitingIsConfigChangeableRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IRelayStreamerMessageHandler.TryHandleIsKeysLockedRsp(RelayStreamer.IsKeysLockedRsp msg)
        {
            // This is the last response handler; the indication handler after it completes no
            // queue.
            return _awaitingIsKeysLockedRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// Handles an unsolicited indication from the device. It has no sequence id and no pending
        /// request, so it goes to all subscribers.
        /// </summary>
        bool IRelayStreamerMessageHandler.TryHandleKeysActionInd(RelayStreamer.KeysActionInd msg)
        {
            // Iterates over the array returned by ToArrayLocked rather than the live list, which
            // RegisterCallbacks, UnregisterCallbacks and TearDown change under a lock.
            foreach (var callback in _callbacksPool.ToArrayLocked())
            {
                // Callbacks run in registration order on the message thread. An exception from one
                // stops the loop, so the later callbacks are not called.
                callback.KeysActionInd(this,msg);
            }

            // Returns true even when the pool is empty, so an indication that arrives after
            // TearDown is still counted as handled.
            return true;
        }

        /// <summary>
        /// Converts the base callbacks interface to the protocol-specific one, or throws, so the
        /// pool can only hold IRelayStreamerMasterCallbacks instances.
        /// </summary>
        static T SafeCast<T>(object value) where T : class
        {
            // A null argument is rejected here, before the cast, so the error is a null-argument
            // error rather than a type mismatch.
            Guard.ArgumentNotNull(value, "value");

            var matched = value as T;

            if (matched == null)
            {
                // The message names both the expected and the received type names;
                // Format.Invariant builds it with the invariant culture.
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }

            return matched;
        }
    }
}
