/*
 * Runs the master side of the Config protocol. Each public send method checks that the controller
 * is running, takes a new sequence id and starts a pending request in the queue for its response
 * type, passing the send itself as a delegate. Incoming frames go through HandleMessage into
 * Config.HandleMessage, which calls back into the TryHandle methods here. Response handlers
 * complete the pending request with the matching sequence id, and request handlers decline.
 * CancelPendingResponses hands one reason to all four queues, and TearDown clears the callbacks
 * before the base teardown runs.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class ConfigMaster : ProtocolCtrlBase, IConfigMaster, IConfigMessageHandler
    {
        #region Private Data Members

        /// <summary>
        /// Callback objects registered for this controller. Register, Unregister and TearDown
        /// change the list under a lock on the list itself. List rules apply: the same object can
        /// be added twice, and Remove drops only its first occurrence.
        /// </summary>
        private readonly List<IConfigMasterCallbacks> _callbacksPool = new List<IConfigMasterCallbacks>();
        /// <summary>
        /// There is one queue per response kind, so an incoming response's sequence id is looked up
        /// only among requests that expect that kind.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<Config.ReadItemRsp>> _awaitingReadItemRsp = new RequestQueue<PendingScalarRequest<Config.ReadItemRsp>>();
        private readonly RequestQueue<PendingScalarRequest<Config.WriteBeginRsp>> _awaitingWriteBeginRsp = new RequestQueue<PendingScalarRequest<Config.WriteBeginRsp>>();
        private readonly RequestQueue<PendingScalarRequest<Config.WriteItemRsp>> _awaitingWriteItemRsp = new RequestQueue<PendingScalarRequest<Config.WriteItemRsp>>();
        private readonly RequestQueue<PendingScalarRequest<Config.WriteEndRsp>> _awaitingWriteEndRsp = new RequestQueue<PendingScalarRequest<Config.WriteEndRsp>>();

        #endregion 

        #region Constructor

        public ConfigMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory,
                    IConfigMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.Config, PtclDirection.Master)
        {
            // No lock is needed here because no other thread can reach the object before the
            // constructor returns. Guard rejects a null callbacks argument.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        #endregion

        #region IConfigMaster Members

        public IPendingScalarRequest<Config.ReadItemRsp> SendReadItemReq(int timeout, UInt16 groupId, UInt16 itemId)
        {
            // This check comes before the id is taken, so a call on a stopped controller uses up
            // no sequence id. The send delegate captures the same id, and it is later matched
            // against the response's sequenceId.
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            
            return _awaitingReadItemRsp.Start(sequenceId, timeout,
                () => Config.SendReadItemReq(this, sequenceId, groupId, itemId));
        }

        public IPendingScalarRequest<Config.WriteBeginRsp> SendWriteBeginReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            
            return _awaitingWriteBeginRsp.Start(sequenceId, timeout,
                () => Config.SendWriteBeginReq(this, sequenceId));
        }

        public IPendingScalarRequest<Config.WriteItemRsp> SendWriteItemReq(int timeout, UInt16 groupId, UInt16 itemId, byte[] value)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            
            return _awaitingWriteItemRsp.Start(sequenceId, timeout,
                () => Config.SendWriteItemReq(this, sequenceId, groupId, itemId, value));
        }

        public IPendingScalarRequest<Config.WriteEndRsp> SendWriteEndReq(int timeout)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            
            return _awaitingWriteEndRsp.Start(sequenceId, timeout,
                () => Config.SendWriteEndReq(this, sequenceId));
        }

        #endregion

        #region ProtocolCtrlBase Overrides

        /// <summary>
        /// Frames are parsed only while LinkId is positive; otherwise they are logged at Info level
        /// and dropped unread.
        /// </summary>
        public override void HandleMessage(IStreamReader msg)
        {
            if (LinkId > 0)
            {
                Config.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (Config)");
            }
        }

        /// <summary>
        /// Every outstanding request of each of the four kinds receives the same reason.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingReadItemRsp.Cancel(reason);
            _awaitingWriteBeginRsp.Cancel(reason);
            _awaitingWriteItemRsp.Cancel(reason);
            _awaitingWriteEndRsp.Cancel(reason);
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                // SafeCast throws ArgumentException when the object does not implement
                // IConfigMasterCallbacks, so the list only ever holds that interface.
                _callbacksPool.Add(SafeCast<IConfigMasterCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                // Unregistering an object of the wrong type also throws. An object that was never
                // registered is ignored, because List.Remove just returns false.
                _callbacksPool.Remove(SafeCast<IConfigMasterCallbacks>(callbacks));
            }
        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // The callbacks are cleared first, and then the base teardown runs with the given
                // timeout.
                _callbacksPool.Clear();
            }
            
            base.TearDown(timeout);
        }
        #endregion

        #region Protocol Message Handlers

        /// <summary>
        /// This side only sends requests, so incoming requests are reported back to the parser as
        /// not handled.
        /// </summary>
        bool IConfigMessageHandler.TryHandleReadItemReq(Config.ReadItemReq msg)
        {
            return false; //guard
        }

        bool IConfigMessageHandler.TryHandleWriteBeginReq(Config.WriteBeginReq msg)
        {
            return false; //guard
        }

        bool IConfigMessageHandler.TryHandleWriteItemReq(Config.WriteItemReq msg)
        {
            return false; //guard
        }

        bool IConfigMessageHandler.TryHandleWriteEndReq(Config.WriteEndReq msg)
        {
            return false; //guard
        }

        bool IConfigMessageHandler.TryHandleReadItemRsp(Config.ReadItemRsp msg)
        {
            // Set receives the response's sequenceId, and its result becomes the handled flag
            // returned to the parser.
            return _awaitingReadItemRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IConfigMessageHandler.TryHandleWriteBeginRsp(Config.WriteBeginRsp msg)
        {
            return _awaitingWriteBeginRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IConfigMessageHandler.TryHandleWriteItemRsp(Config.WriteItemRsp msg)
        {
            return _awaitingWriteItemRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IConfigMessageHandler.TryHandleWriteEndRsp(Config.WriteEndRsp msg)
        {
            return _awaitingWriteEndRsp.Set(_log, msg.sequenceId, msg);
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Guard rejects null before the cast. A non-null object of the wrong type yields an
        /// ArgumentException that names the expected type and the received type.
        /// </summary>
        private static T SafeCast<T>(object value)
                  where T : class
        {
            Guard.ArgumentNotNull(value, "value");

            var result = value as T;

            if (result == null)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'",
                                              typeof(T).Name, value.GetType().Name));
            }
            return result;
        }

        #endregion
    }

}
