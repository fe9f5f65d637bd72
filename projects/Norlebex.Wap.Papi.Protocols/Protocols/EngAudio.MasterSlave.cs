namespace Norlebex.Wap.Papi.Protocols
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LinkLayer;
    using Lib;
    using Common;

    /// <summary>
    /// This class provides connection-oriented access to one siwave participant.
    /// </summary>
    public class EngAudioMaster
            : ProtocolCtrlBase
            , IEngAudioMaster
            , IEngAudioMessageHandler
    {
        /// <summary>
        /// Listeners for spontaneous messages. The constructor seeds it with one entry, so it holds
        /// at least one until TearDown clears it. Register, Unregister and TearDown lock it, but
        /// the master's handlers never read it.
        /// </summary>
        private readonly List<IEngAudioMasterCallbacks> _callbacksPool = new List<IEngAudioMasterCallbacks>();

        /// <summary>
        /// One queue per response type. Replies are matched to their request by sequenceId only
        /// within the queue of the same type.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<EngAudio.AudioTestRsp>>
                _awaitingAudioTestRsp
                    = new RequestQueue<PendingScalarRequest<EngAudio.AudioTestRsp>>();

        private readonly RequestQueue<PendingScalarRequest<EngAudio.AudioLoopbackTestRsp>>
                _awaitingAudioLoopbackTestRsp
                    = new RequestQueue<PendingScalarRequest<EngAudio.AudioLoopbackTestRsp>>();

        private readonly RequestQueue<PendingScalarRequest<EngAudio.SetTxLevelVolatileRsp>>
                _awaitingSetTxLevelVolatileRsp
                    = new RequestQueue<PendingScalarRequest<EngAudio.SetTxLevelVolatileRsp>>();

        private readonly RequestQueue<PendingScalarRequest<EngAudio.PlayTTSMessageRsp>>
                _awaitingPlayTTSMessageRsp
                    = new RequestQueue<PendingScalarRequest<EngAudio.PlayTTSMessageRsp>>();

        private readonly RequestQueue<PendingScalarRequest<EngAudio.AudioPlayerRsp>>
                _awaitingAudioPlayerRsp
                    = new RequestQueue<PendingScalarRequest<EngAudio.AudioPlayerRsp>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="EngAudioMaster"/> class.
        /// </summary>
        /// <param name="linkLayer">
        /// packet delivery service
        /// </param>
        /// <param name="idGenerator">
        /// generator for message sequence numbers
        /// </param>
        /// <param name="log">
        /// diagnostic logging service
        /// </param>
        /// <param name="exceptionFactory">
        /// create exceptions to be passed into response callbacks when something goes wrong
        /// </param>
        /// <param name="callbacks">
        /// object to be notified about spontaneous messages (not replies to requests)
        /// </param>
        public EngAudioMaster(
                ILinkLayer linkLayer,
                IIdGenerator idGenerator,
                ILog log,
                IExceptionFactory exceptionFactory,
                IEngAudioMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngAudio, PtclDirection.Master)
        {
            // Guard returns its argument, so a null callbacks object throws before anything is
            // added to the pool.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Sends the audio test request.
        /// </summary>
        /// <param name="timeout">wait for response this many milliseconds before signalling timeout</param>
        /// <returns>scalar response containing decoded data as returned from the callback</returns>
        public IPendingScalarRequest<EngAudio.AudioTestRsp> SendAudioTestReq(
                int timeout,
                EngAudio.AudioTestInputSource source,
                EngAudio.HibanWssId wssId,
                EngAudio.TestMode mode,
                byte txPower,
                EngAudio.Codec codec,
                EngAudio.ChannelMode channelMode)
        {
            // Checked before a sequence id is taken, so a call on a stopped controller uses up no
            // id and leaves nothing queued.
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            // The send runs as a delegate passed to Start, so the queue can hold the pending entry
            // with its id and timeout while the request is written. A reply is matched to that
            // entry by sequenceId.
            return _awaitingAudioTestRsp.Start(
                sequenceId,
                timeout,
                () => EngAudio.SendAudioTestReq(this, sequenceId, source, wssId, mode, txPower, codec, channelMode));
        }

        /// <summary>
        /// Sends the audio loopback test request.
        /// </summary>
        /// <param name="timeout">wait for response this many milliseconds before signalling timeout</param>
        /// <returns>scalar response containing decoded data as returned from the callback</returns>
        public IPendingScalarRequest<EngAudio.AudioLoopbackTestRsp> SendAudioLoopbackTestReq(
                int timeout,
                EngAudio.LoopBackInputSource source)
        {
            // Same pattern as SendAudioTestReq: check that the controller is running, take a fresh
            // id, then start the send through the matching queue.
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            // Loopback replies go to their own queue, so they cannot be mistaken for replies to
            // other requests that use the same id.
            return _awaitingAudioLoopbackTestRsp.Start(
                sequenceId,
                timeout,
                () => EngAudio.SendAudioLoopbackTestReq(this, sequenceId, source));
        }

        /// <summary>
        /// Sends the set tx level volatile request.
        /// </summary>
        /// <param name="timeout">wait for response this many milliseconds before signalling timeout</param>
        /// <returns>scalar response containing decoded data as returned from the callback</returns>
        public IPendingScalarRequest<EngAudio.SetTxLevelVolatileRsp> SendSetTxLevelVolatileReq(
                int timeout,
                byte txLevel)
        {
            // Same running check and id pattern as the other send methods.
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            // The txLevel byte is passed through unchecked here; the range is not checked in this
            // class.
            return _awaitingSetTxLevelVolatileRsp.Start(
                sequenceId,
                timeout,
                () => EngAudio.SendSetTxLevelVolatileReq(this, sequenceId, txLevel));
        }

        /// <summary>
        /// Sends the play tts message request.
        /// </summary>
        /// <param name="timeout">wait for response this many milliseconds before signalling timeout</param>
        /// <returns>scalar response containing decoded data as returned from the callback</returns>
        public IPendingScalarRequest<EngAudio.PlayTTSMessageRsp> SendPlayTTSMessageReq(
                int timeout,
                byte ttsMsgId,
                EngAudio.TTSLanguage language,
                byte volume)
        {
            // Same running check and id pattern as the other send methods.
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            // ttsMsgId and volume are raw bytes and are passed through without a range check.
            return _awaitingPlayTTSMessageRsp.Start(
                sequenceId,
                timeout,
                () => EngAudio.SendPlayTTSMessageReq(this, sequenceId, ttsMsgId, language, volume));
        }

        /// <summary>
        /// Sends the audio player request.
        /// </summary>
        /// <param name="timeout">wait for response this many milliseconds before signalling timeout</param>
        /// <returns>scalar response containing decoded data as returned from the callback</returns>
        public IPendingScalarRequest<EngAudio.AudioPlayerRsp> SendAudioPlayerReq(
                int timeout,
                EngAudio.AudioPlayerMsg message,
                byte volume,
                EngAudio.AudioPlayerFiles file)
        {
            // Same running check and id pattern as the other send methods.
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingAudioPlayerRsp.Start(
                sequenceId,
                timeout,
                () => EngAudio.SendAudioPlayerReq(this, sequenceId, message, volume, file));
        }

        /// <summary>
        /// Handles the given message (called by ProtocolDispatcher).
        /// </summary>
        /// <param name="msg">message stream</param>
        public override void HandleMessage(IStreamReader msg)
        {
            // Messages are decoded only while LinkId is positive. Otherwise they are logged and
            // dropped, and no queue or callback sees them.
            if (LinkId > 0)
            {
                // Decodes the message and dispatches it back to this object through
                // IEngAudioMessageHandler. A false return from a TryHandle method is reported by
                // that routine.
                EngAudio.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (EngAudio)");
            }
        }

        /// <summary>
        /// Cancels the pending responses.
        /// </summary>
        /// <param name="reason">The reason.</param>
        public override void CancelPendingResponses(Exception reason)
        {
            // Every response queue is cancelled with the same reason, so each waiting caller gets
            // this exception instead of waiting for its timeout.
            _awaitingAudioTestRsp.Cancel(reason);

            _awaitingAudioLoopbackTestRsp.Cancel(reason);

            _awaitingSetTxLevelVolatileRsp.Cancel(reason);

            _awaitingPlayTTSMessageRsp.Cancel(reason);

            _awaitingAudioPlayerRsp.Cancel(reason);
        }

        /// <summary>
        /// Registers the callbacks.
        /// </summary>
        /// <param name="callbacks">The callbacks.</param>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            // Locks the pool against concurrent Register, Unregister and TearDown calls.
            lock (_callbacksPool)
            {
                // SafeCast throws ArgumentException if the object does not implement the master
                // callback interface, so the pool never holds a wrong type. Registering the same
                // object twice adds it twice.
                _callbacksPool.Add(SafeCast<IEngAudioMasterCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// Unregisters the callbacks.
        /// </summary>
        /// <param name="callbacks">The callbacks.</param>
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // List.Remove deletes only the first matching entry and does nothing if the object
                // is absent.
                _callbacksPool.Remove(SafeCast<IEngAudioMasterCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// Frees all data structure possibly containing a reference to a callback.
        /// Is always called at the end of a session, ie. after logout or unregister.
        /// </summary>
        /// <param name="timeout">Tear down has to complete before the end of the timeout.</param>
        public override void TearDown(int timeout)
        {
            // The pool is cleared before the base tear-down runs, so no callback reference remains
            // once the session ends.
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }

            base.TearDown(timeout);
        }

        /// <summary>
        /// Tries to handle audio test request message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.AudioTestReq</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandleAudioTestReq(EngAudio.AudioTestReq msg)
        {
            // The master never serves incoming requests. Returning false lets the decoder treat
            // the message as unhandled.
            return false;
        }

        /// <summary>
        /// Tries to handle audio loopback test request message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.AudioLoopbackTestReq</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandleAudioLoopbackTestReq(EngAudio.AudioLoopbackTestReq msg)
        {
            return false;
        }

        /// <summary>
        /// Tries to handle set tx level volatile request message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.SetTxLevelVolatileReq</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandleSetTxLevelVolatileReq(EngAudio.SetTxLevelVolatileReq msg)
        {
            return false;
        }

        /// <summary>
        /// Tries to handle play tts message request message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.PlayTTSMessageReq</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandlePlayTTSMessageReq(EngAudio.PlayTTSMessageReq msg)
        {
            return false;
        }

        /// <summary>
        /// Tries to handle audio player request message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.AudioPlayerReq</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandleAudioPlayerReq(EngAudio.AudioPlayerReq msg)
        {
            return false;
        }

        /// <summary>
        /// Tries to handle audio test response message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.AudioTestRsp</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandleAudioTestRsp(EngAudio.AudioTestRsp msg)
        {
            // Returns false when no pending request of this type has that sequenceId, for example
            // after a timeout or cancel, or for a duplicate reply.
            return _awaitingAudioTestRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// Tries to handle audio loopback test response message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.AudioLoopbackTestRsp</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandleAudioLoopbackTestRsp(EngAudio.AudioLoopbackTestRsp msg)
        {
            return _awaitingAudioLoopbackTestRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// Tries to handle set tx level volatile response message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.SetTxLevelVolatileRsp</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandleSetTxLevelVolatileRsp(EngAudio.SetTxLevelVolatileRsp msg)
        {
            return _awaitingSetTxLevelVolatileRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// Tries to handle play tts message response message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.PlayTTSMessageRsp</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandlePlayTTSMessageRsp(EngAudio.PlayTTSMessageRsp msg)
        {
            return _awaitingPlayTTSMessageRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// Tries to handle audio player response message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.AudioPlayerRsp</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandleAudioPlayerRsp(EngAudio.AudioPlayerRsp msg)
        {
            return _awaitingAudioPlayerRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// Checked downcast. It turns a wrong callback type into an ArgumentException that names
        /// both the expected type and the actual one, instead of returning null.
        /// </summary>
        private static T SafeCast<T>(object value)
            where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var result = value as T;
            if (result == null)
            {
                throw new ArgumentException(
                        Format.Invariant(
                                "expected: instaces of type '{0}', received: '{1}'",
                                typeof(T).Name,
                                value.GetType().Name));
            }

            return result;
        }
    }

    /// <summary>
    /// This class provides connection-oriented access to one siwave participant.
    /// </summary>
    public class EngAudioSlave
            : ProtocolCtrlBase
            , IEngAudioSlave
            , IEngAudioMessageHandler
    {
        /// <summary>
        /// Listeners for incoming requests. The constructor seeds it with one entry, and each
        /// request handler calls every entry.
        /// </summary>
        private readonly List<IEngAudioSlaveCallbacks> _callbacksPool = new List<IEngAudioSlaveCallbacks>();

        /// <summary>
        /// Initializes a new instance of the <see cref="EngAudioSlave"/> class.
        /// </summary>
        /// <param name="linkLayer">
        /// packet delivery service
        /// </param>
        /// <param name="idGenerator">
        /// generator for message sequence numbers
        /// </param>
        /// <param name="log">
        /// diagnostic logging service
        /// </param>
        /// <param name="exceptionFactory">
        /// create exceptions to be passed into response callbacks when something goes wrong
        /// </param>
        /// <param name="callbacks">
        /// object to be notified about spontaneous messages (not replies to requests)
        /// </param>
        public EngAudioSlave(
                ILinkLayer linkLayer,
                IIdGenerator idGenerator,
                ILog log,
                IExceptionFactory exceptionFactory,
                IEngAudioSlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngAudio, PtclDirection.Slave)
        {
            // Guard returns its argument, so a null callbacks object throws before anything is
            // added to the pool.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Sends the audio test response.
        /// </summary>
        public void SendAudioTestRsp(
                ushort sequenceId,
                EngAudio.ExecuteResult executeResult,
                EngAudio.AudioTestResult result)
        {
            // The slave keeps no pending state. The reply carries the caller's sequenceId back
            // unchanged, so the master can match it to its request.
            AssertIsRunning();
            EngAudio.SendAudioTestRsp(this, sequenceId, executeResult, result);
        }

        /// <summary>
        /// Sends the audio loopback test response.
        /// </summary>
        public void SendAudioLoopbackTestRsp(
                ushort sequenceId,
                EngAudio.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngAudio.SendAudioLoopbackTestRsp(this, sequenceId, executeResult);
        }

        /// <summary>
        /// Sends the set tx level volatile response.
        /// </summary>
        public void SendSetTxLevelVolatileRsp(
                ushort sequenceId,
                EngAudio.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngAudio.SendSetTxLevelVolatileRsp(this, sequenceId, executeResult);
        }

        /// <summary>
        /// Sends the play tts message response.
        /// </summary>
        public void SendPlayTTSMessageRsp(
                ushort sequenceId,
                EngAudio.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngAudio.SendPlayTTSMessageRsp(this, sequenceId, executeResult);
        }

        /// <summary>
        /// Sends the audio player response.
        /// </summary>
        public void SendAudioPlayerRsp(
                ushort sequenceId,
                EngAudio.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngAudio.SendAudioPlayerRsp(this, sequenceId, executeResult);
        }

        /// <summary>
        /// Handles the given message (called by ProtocolDispatcher).
        /// </summary>
        /// <param name="msg">message stream</param>
        public override void HandleMessage(IStreamReader msg)
        {
            // Incoming requests are dispatched only while LinkId is positive. Otherwise they are
            // logged and dropped, and no callback runs.
            if (LinkId > 0)
            {
                EngAudio.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (EngAudio)");
            }
        }

        /// <summary>
        /// Cancels the pending responses.
        /// </summary>
        /// <param name="reason">The reason.</param>
        public override void CancelPendingResponses(Exception reason)
        {
        }

        /// <summary>
        /// Registers the callbacks.
        /// </summary>
        /// <param name="callbacks">The callbacks.</param>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // SafeCast throws ArgumentException unless the object implements the slave
                // callback interface.
                _callbacksPool.Add(SafeCast<IEngAudioSlaveCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// Unregisters the callbacks.
        /// </summary>
        /// <param name="callbacks">The callbacks.</param>
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // List.Remove deletes only the first matching entry and does nothing if the object
                // is absent.
                _callbacksPool.Remove(SafeCast<IEngAudioSlaveCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// Frees all data structure possibly containing a reference to a callback.
        /// Is always called at the end of a session, ie. after logout or unregister.
        /// </summary>
        /// <param name="timeout">Tear down has to complete before the end of the timeout.</param>
        public override void TearDown(int timeout)
        {
            // The pool is cleared before the base tear-down runs, so no callback reference remains
            // once the session ends.
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }

            base.TearDown(timeout);
        }

        /// <summary>
        /// Tries to handle audio test request message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.AudioTestReq</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandleAudioTestReq(EngAudio.AudioTestReq msg)
        {
            // Callbacks run on a snapshot of the pool, so a callback can register or unregister
            // without breaking the loop. The snapshot is taken under the lock that Register and
            // Unregister use.
            var callbacks = _callbacksPool.ToArrayLocked();
            foreach (var callbackElement in callbacks)
            {
                callbackElement.AudioTestReq(this, msg);
            }

            // Returns true even when the pool is empty, so an unanswered request is not logged as
            // spurious. An exception from a callback stops the loop, and later callbacks are not
            // called.
            return true;
        }

        /// <summary>
        /// Tries to handle audio loopback test request message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.AudioLoopbackTestReq</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandleAudioLoopbackTestReq(EngAudio.AudioLoopbackTestReq msg)
        {
            var callbacks = _callbacksPool.ToArrayLocked();
            foreach (var callbackElement in callbacks)
            {
                callbackElement.AudioLoopbackTestReq(this, msg);
            }

            return true;
        }

        /// <summary>
        /// Tries to handle set tx level volatile request message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.SetTxLevelVolatileReq</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandleSetTxLevelVolatileReq(EngAudio.SetTxLevelVolatileReq msg)
        {
            var callbacks = _callbacksPool.ToArrayLocked();
            foreach (var callbackElement in callbacks)
            {
                callbackElement.SetTxLevelVolatileReq(this, msg);
            }

            return true;
        }

        /// <summary>
        /// Tries to handle play tts message request message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.PlayTTSMessageReq</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandlePlayTTSMessageReq(EngAudio.PlayTTSMessageReq msg)
        {
            var callbacks = _callbacksPool.ToArrayLocked();
            foreach (var callbackElement in callbacks)
            {
                callbackElement.PlayTTSMessageReq(this, msg);
            }

            return true;
        }

        /// <summary>
        /// Tries to handle audio player request message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.AudioPlayerReq</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandleAudioPlayerReq(EngAudio.AudioPlayerReq msg)
        {
            var callbacks = _callbacksPool.ToArrayLocked();
            foreach (var callbackElement in callbacks)
            {
                callbackElement.AudioPlayerReq(this, msg);
            }

            return true;
        }

        /// <summary>
        /// Tries to handle audio test response message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.AudioTestRsp</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandleAudioTestRsp(EngAudio.AudioTestRsp msg)
        {
            // The slave sends no requests, so any response that reaches it is unhandled and gets
            // reported by the decoder.
            return false;
        }

        /// <summary>
        /// Tries to handle audio loopback test response message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.AudioLoopbackTestRsp</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandleAudioLoopbackTestRsp(EngAudio.AudioLoopbackTestRsp msg)
        {
            return false;
        }

        /// <summary>
        /// Tries to handle set tx level volatile response message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.SetTxLevelVolatileRsp</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandleSetTxLevelVolatileRsp(EngAudio.SetTxLevelVolatileRsp msg)
        {
            return false;
        }

        /// <summary>
        /// Tries to handle play tts message response message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.PlayTTSMessageRsp</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandlePlayTTSMessageRsp(EngAudio.PlayTTSMessageRsp msg)
        {
            return false;
        }

        /// <summary>
        /// Tries to handle audio player response message.
        /// </summary>
        /// <param name="msg">message data structure of type EngAudio.AudioPlayerRsp</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngAudioMessageHandler.TryHandleAudioPlayerRsp(EngAudio.AudioPlayerRsp msg)
        {
            return false;
        }

        /// <summary>
        /// Checked downcast. It turns a wrong callback type into an ArgumentException that names
        /// both types.
        /// </summary>
        private static T SafeCast<T>(object value)
            where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var result = value as T;
            if (result == null)
            {
                throw new ArgumentException(
                        Format.Invariant(
                                "expected: instaces of type '{0}', received: '{1}'",
                                typeof(T).Name,
                                value.GetType().Name));
            }

            return result;
        }
    }
}
