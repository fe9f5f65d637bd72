using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// Encapsulates the PCA message flow for hi fitting master calls.
    ///
    /// <para>
    /// The <c>Lyric3HiFittingMaster</c> class implements the client protocol for hi fitting master.
    /// </para>
    ///
    /// <para>
    /// The flow can be either asynchronous (use <see cref="ILyric3HiFittingMasterCallbacks"/>) or synchronous
    /// (through the call methods).
    /// </para>
    /// </summary>
    /// <seealso cref="ILyric3HiFittingMasterCallbacks"/>
    /// <seealso cref="Lyric3HiFitting"/>
    public class Lyric3HiFittingMaster : ProtocolCtrlBase, ILyric3HiFittingMaster, ILyric3HiFittingMessageHandler
    {
        /// <summary>
        /// Callbacks registered with this master; the constructor always seeds it with one entry,
        /// and later registrations append to it. Register, unregister and tear down lock on this
        /// list.
        /// </summary>
        private readonly List<ILyric3HiFittingMasterCallbacks> _callbacksPool =
            new List<ILyric3HiFittingMasterCallbacks>();

        // => set<SequenceID, PendingMessage>
        private readonly RequestQueue<PendingScalarRequest<Lyric3HiFitting.ReadoutMessageRsp>>
            _awaitingReadoutMessageRsp =
                new RequestQueue<PendingScalarRequest<Lyric3HiFitting.ReadoutMessageRsp>>();

        /// <summary>
        /// One queue per response type, keyed by sequence id, so a response can only complete a
        /// request of the same kind that carried the same id.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<Lyric3HiFitting.UserMessageRsp>> _awaitingUserMessageRsp =
            new RequestQueue<PendingScalarRequest<Lyric3HiFitting.UserMessageRsp>>();

        /// <summary>
        /// Requests whose ManufacturerMessageRsp has not yet arrived, keyed by the sequence id they
        /// were sent with.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<Lyric3HiFitting.ManufacturerMessageRsp>>
            _awaitingManufacturerMessageRsp =
                new RequestQueue<PendingScalarRequest<Lyric3HiFitting.ManufacturerMessageRsp>>();

        /// <summary>
        /// Requests whose AudiologistMessageRsp has not yet arrived, keyed by the sequence id they
        /// were sent with.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<Lyric3HiFitting.AudiologistMessageRsp>>
            _awaitingAudiologistMessageRsp =
                new RequestQueue<PendingScalarRequest<Lyric3HiFitting.AudiologistMessageRsp>>();

        /// <summary>
        /// Constructs a client handling the Lyric3HiFitting protocol.
        /// </summary>
        /// <param name="linkLayer">Underlying link layer.</param>
        /// <param name="idGenerator">Message Id generator to be used for certain asynchronous/synchronous calls.</param>
        /// <param name="log">Logging utility to be used to trace protocol (and PAPI internal) messages.</param>
        /// <param name="exceptionFactory">Factory for creating exceptions.</param>
        /// <param name="callbacks">Initial set of callbacks to be registered with the instance.
        ///   Additional callbacks may be registered later.</param>
        /// <seealso cref="ILyric3HiFittingMasterCallbacks"/>
        public Lyric3HiFittingMaster(
            ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory,
            ILyric3HiFittingMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.Lyric3HiFitting, PtclDirection.Master)
        {
            // A null initial callback throws here, so a constructed master never starts with an
            // empty pool.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Sends ReadoutMessageReq request, and (without blocking)
        /// returns an awaitable pending reference.
        /// </summary>
        /// <remarks>
        /// The catching party receives <see cref="ILyric3HiFittingMasterCallbacks.ReadoutMessageRsp"/>
        /// when the remote has responded.
        /// </remarks>
        /// <returns>The awaitable pending reference to the (possibly future) response.</returns>
        /// <param name="timeout">Timeout (in milliseconds).</param>
        /// <seealso cref="ILyric3HiFittingMasterCallbacks.ReadoutMessageRsp"/>
        public IPendingScalarRequest<Lyric3HiFitting.ReadoutMessageRsp> SendReadoutMessageReq(int timeout)
        {
            // Fails before an id is taken, so a stopped controller never uses up a sequence id or
            // leaves a pending entry behind.
            AssertIsRunning();
            // The same id goes into the outgoing request and becomes the queue key; the matching
            // response must echo it back.
            var sequenceId = _idGenerator.Next();
            // The send runs as a delegate handed to Start, so the pending entry can exist before
            // the remote is able to answer.
            return _awaitingReadoutMessageRsp.Start(
                sequenceId, timeout, () => Lyric3HiFitting.SendReadoutMessageReq(this, sequenceId));
        }

        /// <summary>
        /// Sends UserMessageReq request, and (without blocking)
        /// returns an awaitable pending reference.
        /// </summary>
        /// <remarks>
        /// The catching party receives <see cref="ILyric3HiFittingMasterCallbacks.UserMessageRsp"/>
        /// when the remote has responded.
        /// </remarks>
        /// <returns>The awaitable pending reference to the (possibly future) response.</returns>
        /// <param name="timeout">Timeout (in milliseconds).</param>
        /// <seealso cref="ILyric3HiFittingMasterCallbacks.UserMessageRsp"/>
        /// <param name="powerMode">Argument of type PowerMode.</param>
        /// <param name="volumeChange">Argument of type VolumeChange.</param>
        public IPendingScalarRequest<Lyric3HiFitting.UserMessageRsp> SendUserMessageReq(
            int timeout, Lyric3HiFitting.PowerMode powerMode, Lyric3HiFitting.VolumeChange volumeChange)
        {
            // Same flow as the readout request: check running, take a fresh id, then register and
            // send through the user queue.
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingUserMessageRsp.Start(
                sequenceId, timeout,
                () => Lyric3HiFitting.SendUserMessageReq(this, sequenceId, powerMode, volumeChange));
        }

        /// <summary>
        /// Sends ManufacturerMessageReq request, and (without blocking)
        /// returns an awaitable pending reference.
        /// </summary>
        /// <remarks>
        /// The catching party receives <see cref="ILyric3HiFittingMasterCallbacks.ManufacturerMessageRsp"/>
        /// when the remote has responded.
        /// </remarks>
        /// <returns>The awaitable pending reference to the (possibly future) response.</returns>
        /// <param name="timeout">Timeout (in milliseconds).</param>
        /// <seealso cref="ILyric3HiFittingMasterCallbacks.ManufacturerMessageRsp"/>
        /// <param name="hiAudioSetup">Argument of type HiAudioSetup.</param>
        /// <param name="hiUserSetup">Argument of type HiUserSetup.</param>
        public IPendingScalarRequest<Lyric3HiFitting.ManufacturerMessageRsp> SendManufacturerMessageReq(
            int timeout, Lyric3HiFitting.HiAudioSetup hiAudioSetup, Lyric3HiFitting.HiUserSetup hiUserSetup)
        {
            // Same flow as the readout request, using the manufacturer queue.
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingManufacturerMessageRsp.Start(
                sequenceId, timeout,
                () => Lyric3HiFitting.SendManufacturerMessageReq(this, sequenceId, hiAudioSetup, hiUserSetup));
        }

        /// <summary>
        /// Sends AudiologistMessageReq request, and (without blocking)
        /// returns an awaitable pending reference.
        /// </summary>
        /// <remarks>
        /// The catching party receives <see cref="ILyric3HiFittingMasterCallbacks.AudiologistMessageRsp"/>
        /// when the remote has responded.
        /// </remarks>
        /// <returns>The awaitable pending reference to the (possibly future) response.</returns>
        /// <param name="timeout">Timeout (in milliseconds).</param>
        /// <seealso cref="ILyric3HiFittingMasterCallbacks.AudiologistMessageRsp"/>
        /// <param name="serialNumber">Argument of type uint32.</param>
        /// <param name="hiAudioSetup">Argument of type HiAudioSetup.</param>
        /// <param name="hiUserSetup">Argument of type HiUserSetup.</param>
        public IPendingScalarRequest<Lyric3HiFitting.AudiologistMessageRsp> SendAudiologistMessageReq(
            int timeout, uint serialNumber, Lyric3HiFitting.HiAudioSetup hiAudioSetup,
            Lyric3HiFitting.HiUserSetup hiUserSetup)
        {
            // Same flow as the readout request, using the audiologist queue; serialNumber is
            // passed to the wire unchanged.
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingAudiologistMessageRsp.Start(
                sequenceId, timeout,
                () => Lyric3HiFitting.SendAudiologistMessageReq(
                    this, sequenceId, serialNumber, hiAudioSetup, hiUserSetup));
        }

        /// <summary>
        /// Entry point for raw frames of this protocol; it decodes them and dispatches back into
        /// the TryHandle methods below.
        /// </summary>
        public override void HandleMessage(IStreamReader msg)
        {
            // A link id of zero or less means no link is bound, so incoming data is only logged
            // and never decoded.
            if (LinkId <= 0)
            {
                _log.Info("Spurious message (Lyric3HiFitting)");
                return;
            }
            Lyric3HiFitting.HandleMessage(this, msg, _log);
        }

        /// <summary>
        /// Every pending request of every kind fails with the same reason; nothing stays awaiting
        /// after this call.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingReadoutMessageRsp.Cancel(reason);
            _awaitingUserMessageRsp.Cancel(reason);
            _awaitingManufacturerMessageRsp.Cancel(reason);
            _awaitingAudiologistMessageRsp.Cancel(reason);
        }

        /// <summary>
        /// Registration takes the base callback type; anything that is not
        /// ILyric3HiFittingMasterCallbacks is rejected by SafeCast with an ArgumentException.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            // ReSharper disable once InconsistentlySynchronizedField
            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<ILyric3HiFittingMasterCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// Removes only the first matching entry, so a callback registered twice stays registered
        /// once.
        /// </summary>
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            // ReSharper disable once InconsistentlySynchronizedField
            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<ILyric3HiFittingMasterCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// The callbacks are cleared before base teardown, so callbacks registered on this class
        /// are dropped before the base TearDown(timeout) runs.
        /// </summary>
        public override void TearDown(int timeout)
        {
            // ReSharper disable once InconsistentlySynchronizedField
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }

        #region ILyric3HiFittingMessageHandler impl

        /// <summary>
        /// Returning false makes the shared decoder log the request as a spurious message.
        /// </summary>
        bool ILyric3HiFittingMessageHandler.TryHandleReadoutMessageReq(Lyric3HiFitting.ReadoutMessageReq msg)
        {
            return false; // we are the master, we don't take requests
        }

        bool ILyric3HiFittingMessageHandler.TryHandleUserMessageReq(Lyric3HiFitting.UserMessageReq msg)
        {
            return false; // we are the master, we don't take requests
        }

        bool ILyric3HiFittingMessageHandler.TryHandleManufacturerMessageReq(Lyric3HiFitting.ManufacturerMessageReq msg)
        {
            return false; // we are the master, we don't take requests
        }

        bool ILyric3HiFittingMessageHandler.TryHandleAudiologistMessageReq(Lyric3HiFitting.AudiologistMessageReq msg)
        {
            return false; // we are the master, we don't take requests
        }

        /// <summary>
        /// Set reports false when no pending request holds this sequence id, for example a late,
        /// duplicate or unrequested response. The decoder then treats it as not handled.
        /// </summary>
        bool ILyric3HiFittingMessageHandler.TryHandleReadoutMessageRsp(Lyric3HiFitting.ReadoutMessageRsp msg)
        {
            return _awaitingReadoutMessageRsp.Set(_log, msg.sequenceId, msg);
        }

        bool ILyric3HiFittingMessageHandler.TryHandleUserMessageRsp(Lyric3HiFitting.UserMessageRsp msg)
        {
            return _awaitingUserMessageRsp.Set(_log, msg.sequenceId, msg);
        }

        bool ILyric3HiFittingMessageHandler.TryHandleManufacturerMessageRsp(Lyric3HiFitting.ManufacturerMessageRsp msg)
        {
            return _awaitingManufacturerMessageRsp.Set(_log, msg.sequenceId, msg);
        }

        bool ILyric3HiFittingMessageHandler.TryHandleAudiologistMessageRsp(Lyric3HiFitting.AudiologistMessageRsp msg)
        {
            return _awaitingAudiologistMessageRsp.Set(_log, msg.sequenceId, msg);
        }

        #endregion

        /// <summary>
        /// Like a plain 'as' cast, but null and wrong-type inputs throw instead of passing a null
        /// into the pool.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var casted = value as T;
            if (casted == null)
            {
                throw new ArgumentException(
                    Format.Invariant("expected: instaces of type '{0}', received: '{1}'",
                        typeof(T).Name, value.GetType().Name));
            }
            return casted;
        }
    }
}
