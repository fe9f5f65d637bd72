/*
 * Slave side of the Stream protocol. Incoming GetSupportedTypes, Start and Stop requests go to
 * every registered callback, and replies go out through the Send…Rsp methods using the sequence id
 * taken from the request. Data indications flow both ways, and incoming ones are reassembled from
 * fragments before dispatch. Nothing is awaited here, so there are no request queues and
 * cancelling does nothing.
 */
using System;
using System.Collections.Generic;

using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class StreamSlave : ProtocolCtrlBase, IStreamSlave, IStreamMessageHandler
    {
        /// <summary>
        /// Seeded by the constructor. Register, unregister and teardown change it under its own
        /// lock.
        /// </summary>
        private readonly List<IStreamSlaveCallbacks> _callbacksPool = new List<IStreamSlaveCallbacks>();

        public StreamSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IStreamSlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.Stream, PtclDirection.Slave)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// On this side only data indications are fragmented; AddFragment keeps the pieces until it
        /// can return the whole message.
        /// </summary>
        private readonly ListMessageAccumulator<Stream.DataInd, byte> _accumulatingDataInd = new ListMessageAccumulator<Stream.DataInd, byte>();

        /// <summary>
        /// The sequence id must come from the request being answered, because the master completes
        /// its pending request by that id.
        /// </summary>
        public void SendGetSupportedTypesRsp(ushort sequenceId, Stream.StreamTypeList streamTypes)
        {
            AssertIsRunning();

            Stream.SendGetSupportedTypesRsp(this, sequenceId, streamTypes);
        }

        public void SendStartRsp(ushort sequenceId, Stream.StreamStartStatus status)
        {
            AssertIsRunning();

            Stream.SendStartRsp(this, sequenceId, status);
        }

        public void SendStopRsp(ushort sequenceId)
        {
            AssertIsRunning();

            Stream.SendStopRsp(this, sequenceId);
        }

        /// <summary>
        /// Unlike the responses, an indication draws a new id from the generator, because it
        /// answers nothing.
        /// </summary>
        public void SendDataInd(Stream.StreamType type, Stream.Data data)
        {
            AssertIsRunning();
            Stream.SendDataInd(this, _idGenerator.Next(), type, data);
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // Until a link id above zero exists, incoming messages are only logged as spurious.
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
        /// The slave sends no request that waits for an answer, so there is nothing to cancel.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // SafeCast rejects anything that is not an IStreamSlaveCallbacks before the list
                // is touched.
                _callbacksPool.Add(SafeCast<IStreamSlaveCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                var castedCallbacks = SafeCast<IStreamSlaveCallbacks>(callbacks);
                _callbacksPool.Remove(castedCallbacks);
            }
        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // Emptied before the base teardown, so requests or data dispatched from then on
                // reach no callback.
                _callbacksPool.Clear();
            }

            base.TearDown(timeout);
        }

        #region Handler interface and handlers
        /// <summary>
        /// Every callback sees the request, and true is returned even when none is registered. The
        /// reply depends on something calling SendGetSupportedTypesRsp with this message's sequence
        /// id.
        /// </summary>
        bool IStreamMessageHandler.TryHandleGetSupportedTypesReq(Stream.GetSupportedTypesReq msg)
        {
            // copy callbacks to avoid keeping the lock ready in the callbacks somehow
            var callbacksLockFree = _callbacksPool.ToArrayLocked();

            foreach (var cb in callbacksLockFree)
            {
                cb.GetSupportedTypesReq(this, msg);
            }

            return true;
        }

        bool IStreamMessageHandler.TryHandleStartReq(Stream.StartReq msg)
        {
            // copy callbacks to avoid keeping the lock ready in the callbacks somehow
            var callbacksLockFree = _callbacksPool.ToArrayLocked();

            foreach (var cb in callbacksLockFree)
            {
                cb.StartReq(this, msg);
            }

            return true;
        }

        bool IStreamMessageHandler.TryHandleStopReq(Stream.StopReq msg)
        {
            // copy callbacks to avoid keeping the lock ready in the callbacks somehow
            var callbacksLockFree = _callbacksPool.ToArrayLocked();

            foreach (var cb in callbacksLockFree)
            {
                cb.StopReq(this, msg);
            }

            return true;
        }

        /// <summary>
        /// Responses belong to the master, so false leaves them unhandled here.
        /// </summary>
        bool IStreamMessageHandler.TryHandleGetSupportedTypesRsp(Stream.GetSupportedTypesRsp msg)
        {
            return false;
        }

        bool IStreamMessageHandler.TryHandleStartRsp(Stream.StartRsp msg)
        {
            return false;
        }

        bool IStreamMessageHandler.TryHandleStopRsp(Stream.StopRsp msg)
        {
            return false;
        }

        bool IStreamMessageHandler.TryHandleDataInd(Stream.DataInd msg)
        {
            // True is returned for partial fragments too, because they are stored. Callbacks only
            // ever receive the assembled message.
            Stream.DataInd fullMessage = _accumulatingDataInd.AddFragment(msg.sequenceId, msg, _log);
            if (fullMessage != null)
            {
                msg = fullMessage;

                // copy callbacks to avoid keeping the lock ready in the callbacks somehow
                var callbacksLockFree = _callbacksPool.ToArrayLocked();

                foreach (var cb in callbacksLockFree)
                {
                    cb.DataInd(this, msg);
                }
            }

            return true;
        }
        #endregion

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
