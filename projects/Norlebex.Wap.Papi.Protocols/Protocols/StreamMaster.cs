/*
 * Master side of the Stream protocol. It sends GetSupportedTypes, Start and Stop requests, returns
 * a pending request for each, and completes it when a response with the same sequence id reaches
 * the explicit IStreamMessageHandler methods through Stream.HandleMessage. Each response type has
 * its own RequestQueue. GetSupportedTypes responses and data indications are reassembled from
 * fragments before use, and data indications go to every registered callback.
 */
using System;
using System.Collections.Generic;

using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class StreamMaster : ProtocolCtrlBase, IStreamMaster, IStreamMessageHandler
    {
        /// <summary>
        /// Seeded by the constructor and changed afterwards only under a lock on itself, while
        /// dispatch iterates a copy. Duplicates are allowed, so an object registered twice is
        /// called twice.
        /// </summary>
        private readonly List<IStreamMasterCallbacks> _callbacksPool = new List<IStreamMasterCallbacks>();

        public StreamMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IStreamMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.Stream, PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        private readonly ListMessageAccumulator<Stream.GetSupportedTypesRsp, Stream.StreamType> _accumulatingGetSupportedTypesRsp = new ListMessageAccumulator<Stream.GetSupportedTypesRsp, Stream.StreamType>();

        private readonly ListMessageAccumulator<Stream.DataInd, byte> _accumulatingDataInd = new ListMessageAccumulator<Stream.DataInd, byte>();

        public IPendingScalarRequest<Stream.GetSupportedTypesRsp> SendGetSupportedTypesReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();

            // The send is wrapped in a lambda and handed to Start with the fresh sequence id. The
            // queue entry and the outgoing request therefore share that id, which the response
            // handler later uses for the lookup.
            return _awaitingGetSupportedTypesRsp.Start(sequenceId, timeout, () => Stream.SendGetSupportedTypesReq(this, sequenceId));
        }

        public IPendingScalarRequest<Stream.StartRsp> SendStartReq(int timeout, Stream.StreamType type)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();

            return _awaitingStartRsp.Start(sequenceId, timeout, () => Stream.SendStartReq(this, sequenceId, type));
        }

        public IPendingScalarRequest<Stream.StopRsp> SendStopReq(int timeout, Stream.StreamType type)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();

            return _awaitingStopRsp.Start(sequenceId, timeout, () => Stream.SendStopReq(this, sequenceId, type));
        }

        /// <summary>
        /// An indication draws a new sequence id but queues nothing, so there is no pending request
        /// and no timeout.
        /// </summary>
        public void SendDataInd(Stream.StreamType type, Stream.Data data)
        {
            AssertIsRunning();
            Stream.SendDataInd(this, _idGenerator.Next(), type, data);
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // Messages are decoded only once a link id above zero exists; anything earlier is
            // logged and dropped.
            if (this.LinkId > 0)
            {
                Stream.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (Stream)");
            }
        }

        /// <summary>
        /// With one queue per response type, a Start response can only complete a pending Start
        /// request, never a Stop or GetSupportedTypes one.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<Stream.GetSupportedTypesRsp>> _awaitingGetSupportedTypesRsp = new RequestQueue<PendingScalarRequest<Stream.GetSupportedTypesRsp>>();
        private readonly RequestQueue<PendingScalarRequest<Stream.StartRsp>> _awaitingStartRsp = new RequestQueue<PendingScalarRequest<Stream.StartRsp>>();
        private readonly RequestQueue<PendingScalarRequest<Stream.StopRsp>> _awaitingStopRsp = new RequestQueue<PendingScalarRequest<Stream.StopRsp>>();

        /// <summary>
        /// The same reason goes to each of the three queues; the fragment accumulators are not
        /// reset.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingGetSupportedTypesRsp.Cancel(reason);
            _awaitingStartRsp.Cancel(reason);
            _awaitingStopRsp.Cancel(reason);
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // A callbacks object of the wrong type makes SafeCast throw inside the lock,
                // leaving the list unchanged.
                _callbacksPool.Add(SafeCast<IStreamMasterCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                var castedCallbacks = SafeCast<IStreamMasterCallbacks>(callbacks);
                // List.Remove drops only the first matching entry, so one call undoes one
                // registration.
                _callbacksPool.Remove(castedCallbacks);
            }
        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // Clearing before the base teardown means that any data indication dispatched from
                // then on finds no callbacks.
                _callbacksPool.Clear();
            }

            base.TearDown(timeout);
        }

        #region Handler interface and handlers
        /// <summary>
        /// The master does not serve requests; false reports the message as not handled here.
        /// </summary>
        bool IStreamMessageHandler.TryHandleGetSupportedTypesReq(Stream.GetSupportedTypesReq msg)
        {
            return false;
        }

        bool IStreamMessageHandler.TryHandleStartReq(Stream.StartReq msg)
        {
            return false;
        }

        bool IStreamMessageHandler.TryHandleStopReq(Stream.StopReq msg)
        {
            return false;
        }

        bool IStreamMessageHandler.TryHandleGetSupportedTypesRsp(Stream.GetSupportedTypesRsp msg)
        {
            // AddFragment returns null until the last fragment has arrived. Only the assembled
            // message, looked up by its sequence id, completes the pending request.
            Stream.GetSupportedTypesRsp fullMessage = _accumulatingGetSupportedTypesRsp.AddFragment(msg.sequenceId, msg, _log);
            if (fullMessage != null)
            {
                msg = fullMessage;
                return _awaitingGetSupportedTypesRsp.Set(_log, msg.sequenceId, msg);
            }

            // The partial fragment is stored, so it counts as handled.
            return true;
        }

        bool IStreamMessageHandler.TryHandleStartRsp(Stream.StartRsp msg)
        {
            return _awaitingStartRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IStreamMessageHandler.TryHandleStopRsp(Stream.StopRsp msg)
        {
            return _awaitingStopRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IStreamMessageHandler.TryHandleDataInd(Stream.DataInd msg)
        {
            Stream.DataInd fullMessage = _accumulatingDataInd.AddFragment(msg.sequenceId, msg, _log);
            if (fullMessage != null)
            {
                msg = fullMessage;

                // copy callbacks to avoid keeping the lock ready in the callbacks somehow
                var callbacksLockFree = _callbacksPool.ToArrayLocked();

                // Callbacks run synchronously in registration order, and one that throws prevents
                // the rest from being called.
                foreach (var cb in callbacksLockFree)
                {
                    cb.DataInd(this, msg);
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// The as cast yields null for an object of another type, which is turned into an
        /// ArgumentException naming the expected and the received type.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var castedValue = value as T;
            if (castedValue == null)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }

            return castedValue;
        }
    }
}
