using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// Encapsulates the PCA message flow for hi fitting slave calls.
    ///
    /// <para>
    /// The <c>Lyric3HiFittingSlave</c> class implements the server protocol for hi fitting slave.
    /// </para>
    ///
    /// <para>
    /// The flow can be either asynchronous (use <see cref="ILyric3HiFittingSlaveCallbacks"/>) or synchronous
    /// (through the call methods).
    /// </para>
    /// </summary>
    /// <seealso cref="ILyric3HiFittingSlaveCallbacks"/>
    /// <seealso cref="Lyric3HiFitting"/>
    public class Lyric3HiFittingSlave : ProtocolCtrlBase, ILyric3HiFittingSlave, ILyric3HiFittingMessageHandler
    {
        /// <summary>
        /// Callbacks notified of incoming requests; access is under a lock on this list except
        /// during dispatch, which iterates over a snapshot.
        /// </summary>
        private readonly List<ILyric3HiFittingSlaveCallbacks> _callbacksPool =
            new List<ILyric3HiFittingSlaveCallbacks>();

        // note: this class has no functionality to send requests

        /// <summary>
        /// Constructs a server handling the Lyric3HiFitting protocol.
        /// </summary>
        /// <param name="linkLayer">Underlying link layer.</param>
        /// <param name="idGenerator">Message ID generator to be used for certain asynchronous flows.</param>
        /// <param name="log">Logging utility to be used to trace protocol (and PAPI internal) messages.</param>
        /// <param name="exceptionFactory">Factory for creating exceptions.</param>
        /// <param name="callbacks">Initial set of callbacks to be registered with the instance.
        ///   Additional callbacks may be registered later.</param>
        /// <seealso cref="ILyric3HiFittingSlaveCallbacks"/>
        public Lyric3HiFittingSlave(
            ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory,
            ILyric3HiFittingSlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.Lyric3HiFitting, PtclDirection.Slave)
        {
            // A null initial callback throws here, so dispatch always has at least one target
            // until unregistered or torn down.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Sends ReadoutMessageRsp response.
        /// </summary>
        /// <remarks>
        /// Typically done from <see cref="ILyric3HiFittingSlaveCallbacks.ReadoutMessageReq"/>.
        /// </remarks>
        /// <param name="sequenceId">ID of message that initiated the call.</param>
        /// <param name="executeResult">Argument of type Lyric3HiFitting.ExecuteResult.</param>
        public void SendReadoutMessageRsp(ushort sequenceId, Lyric3HiFitting.ExecuteResult executeResult)
        {
            // The slave keeps no pending state; the caller must pass back the sequenceId taken
            // from the request it answers.
            AssertIsRunning();
            Lyric3HiFitting.SendReadoutMessageRsp(this, sequenceId, executeResult);
        }

        /// <summary>
        /// Sends UserMessageRsp response.
        /// </summary>
        /// <remarks>
        /// Typically done from <see cref="ILyric3HiFittingSlaveCallbacks.UserMessageReq"/>.
        /// </remarks>
        /// <param name="sequenceId">ID of message that initiated the call.</param>
        /// <param name="executeResult">Argument of type Lyric3HiFitting.ExecuteResult.</param>
        public void SendUserMessageRsp(ushort sequenceId, Lyric3HiFitting.ExecuteResult executeResult)
        {
            AssertIsRunning();
            Lyric3HiFitting.SendUserMessageRsp(this, sequenceId, executeResult);
        }

        /// <summary>
        /// Sends ManufacturerMessageRsp response.
        /// </summary>
        /// <remarks>
        /// Typically done from <see cref="ILyric3HiFittingSlaveCallbacks.ManufacturerMessageReq"/>.
        /// </remarks>
        /// <param name="sequenceId">ID of message that initiated the call.</param>
        /// <param name="executeResult">Argument of type Lyric3HiFitting.ExecuteResult.</param>
        public void SendManufacturerMessageRsp(ushort sequenceId, Lyric3HiFitting.ExecuteResult executeResult)
        {
            AssertIsRunning();
            Lyric3HiFitting.SendManufacturerMessageRsp(this, sequenceId, executeResult);
        }

        /// <summary>
        /// Sends AudiologistMessageRsp response.
        /// </summary>
        /// <remarks>
        /// Typically done from <see cref="ILyric3HiFittingSlaveCallbacks.AudiologistMessageReq"/>.
        /// </remarks>
        /// <param name="sequenceId">ID of message that initiated the call.</param>
        /// <param name="executeResult">Argument of type Lyric3HiFitting.ExecuteResult.</param>
        public void SendAudiologistMessageRsp(ushort sequenceId, Lyric3HiFitting.ExecuteResult executeResult)
        {
            AssertIsRunning();
            Lyric3HiFitting.SendAudiologistMessageRsp(this, sequenceId, executeResult);
        }

        /// <summary>
        /// Same guard as the master: while no link id above zero is assigned, incoming frames are
        /// only logged.
        /// </summary>
        public override void HandleMessage(IStreamReader msg)
        {
            if (LinkId <= 0)
            {
                _log.Info("Spurious message (Lyric3HiFitting)");
                return;
            }
            Lyric3HiFitting.HandleMessage(this, msg, _log);
        }

        /// <summary>
        /// The slave never awaits anything, so there is nothing to cancel; it still overrides
        /// because the base class requires it.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            // we don't have any pending responses (since we don't issue the requests)
        }

        /// <summary>
        /// Anything that is not ILyric3HiFittingSlaveCallbacks is rejected with an
        /// ArgumentException before it can enter the pool.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            // ReSharper disable once InconsistentlySynchronizedField
            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<ILyric3HiFittingSlaveCallbacks>(callbacks));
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
                _callbacksPool.Remove(SafeCast<ILyric3HiFittingSlaveCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// Clears callbacks before base teardown, so later requests reach no callback.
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

        bool ILyric3HiFittingMessageHandler.TryHandleReadoutMessageReq(Lyric3HiFitting.ReadoutMessageReq msg)
        {
            // ToArray takes a snapshot, so a callback that registers or unregisters during
            // dispatch does not break the enumeration. The request counts as handled even when the
            // pool is empty.
            foreach (var cb in _callbacksPool.ToArrayLocked()) cb.ReadoutMessageReq(this, msg);
            return true;
        }

        bool ILyric3HiFittingMessageHandler.TryHandleUserMessageReq(Lyric3HiFitting.UserMessageReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked()) cb.UserMessageReq(this, msg);
            return true;
        }

        bool ILyric3HiFittingMessageHandler.TryHandleManufacturerMessageReq(Lyric3HiFitting.ManufacturerMessageReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked()) cb.ManufacturerMessageReq(this, msg);
            return true;
        }

        bool ILyric3HiFittingMessageHandler.TryHandleAudiologistMessageReq(Lyric3HiFitting.AudiologistMessageReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked()) cb.AudiologistMessageReq(this, msg);
            return true;
        }

        /// <summary>
        /// Returning false makes the shared decoder log an incoming response as a spurious message.
        /// </summary>
        bool ILyric3HiFittingMessageHandler.TryHandleReadoutMessageRsp(Lyric3HiFitting.ReadoutMessageRsp msg)
        {
            return false; // we are the slave, we don't take responses
        }

        bool ILyric3HiFittingMessageHandler.TryHandleUserMessageRsp(Lyric3HiFitting.UserMessageRsp msg)
        {
            return false; // we are the slave, we don't take responses
        }

        bool ILyric3HiFittingMessageHandler.TryHandleManufacturerMessageRsp(Lyric3HiFitting.ManufacturerMessageRsp msg)
        {
            return false; // we are the slave, we don't take responses
        }

        bool ILyric3HiFittingMessageHandler.TryHandleAudiologistMessageRsp(Lyric3HiFitting.AudiologistMessageRsp msg)
        {
            return false; // we are the slave, we don't take responses
        }

        #endregion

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
