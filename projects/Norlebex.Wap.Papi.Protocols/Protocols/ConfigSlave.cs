/*
 * Serves the slave side of the Config protocol. Incoming frames go through HandleMessage into
 * Config.HandleMessage, which calls the TryHandle methods here. Each request kind is passed on to
 * every registered callback object, and responses are declined. Callbacks answer through the
 * Send*Rsp methods, which write the reply at once using the sequence id taken from the request. No
 * pending requests are kept, so CancelPendingResponses has nothing to cancel.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class ConfigSlave : ProtocolCtrlBase, IConfigSlave, IConfigMessageHandler
    {
        #region Private Data Members

        /// <summary>
        /// Callback objects that receive incoming requests. The list is changed under a lock on
        /// itself, and a callback registered twice is called twice for each request.
        /// </summary>
        private readonly List<IConfigSlaveCallbacks> _callbacksPool = new List<IConfigSlaveCallbacks>();

        #endregion 

        #region Constructor

        public ConfigSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IConfigSlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.Config, PtclDirection.Slave)
        {
            // No lock is needed here because other threads cannot reach the object until the
            // constructor returns.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        #endregion

        #region IConfigSlave Members

        /// <summary>
        /// The caller supplies the sequenceId of the ReadItemReq being answered so the master can
        /// match the reply. Nothing here checks that such a request actually arrived.
        /// </summary>
        public void SendReadItemRsp(UInt16 sequenceId, Config.ReadResult result, byte[] value)
        {
            AssertIsRunning();
            Config.SendReadItemRsp(this, sequenceId, result, value);
        }

        public void SendWriteBeginRsp(UInt16 sequenceId)
        {
            AssertIsRunning();
            Config.SendWriteBeginRsp(this, sequenceId);
        }

        public void SendWriteItemRsp(UInt16 sequenceId, Config.WriteResult result)
        {
            AssertIsRunning();
            Config.SendWriteItemRsp(this, sequenceId, result);
        }

        public void SendWriteEndRsp(UInt16 sequenceId, Config.WriteEndResult result)
        {
            AssertIsRunning();
            Config.SendWriteEndRsp(this, sequenceId, result);
        }

        #endregion

        #region ProtocolCtrlBase Overrides

        /// <summary>
        /// Frames are parsed only while LinkId is positive; otherwise they are logged and dropped
        /// unread.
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

        public override void CancelPendingResponses(Exception reason)
        {  //guard
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                // SafeCast rejects objects that do not implement IConfigSlaveCallbacks with an
                // ArgumentException.
                _callbacksPool.Add(SafeCast<IConfigSlaveCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<IConfigSlaveCallbacks>(callbacks));
            }
        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // After this, the request handlers still return true but call no callback.
                _callbacksPool.Clear();
            }
            
            base.TearDown(timeout);
        }
        #endregion

        #region Protocol Message Handlers

        /// <summary>
        /// The loop runs over the ToArrayLocked result rather than the live list. True is returned
        /// even when no callbacks are registered, for example after TearDown, so the request never
        /// counts as unhandled.
        /// </summary>
        bool IConfigMessageHandler.TryHandleReadItemReq(Config.ReadItemReq msg)
        {
            var callbacks = _callbacksPool.ToArrayLocked();
            foreach (var item in callbacks) { item.ReadItemReq(this, msg); }
            return true;
        }

        bool IConfigMessageHandler.TryHandleWriteBeginReq(Config.WriteBeginReq msg)
        {
            var callbacks = _callbacksPool.ToArrayLocked();
            foreach (var item in callbacks) { item.WriteBeginReq(this, msg); }
            return true;
        }

        bool IConfigMessageHandler.TryHandleWriteItemReq(Config.WriteItemReq msg)
        {
            var callbacks = _callbacksPool.ToArrayLocked();
            foreach (var item in callbacks) { item.WriteItemReq(this, msg); }
            return true;
        }

        bool IConfigMessageHandler.TryHandleWriteEndReq(Config.WriteEndReq msg)
        {
            var callbacks = _callbacksPool.ToArrayLocked();
            foreach (var item in callbacks) { item.WriteEndReq(this, msg); }
            return true;
        }

        /// <summary>
        /// Responses are only expected on the master side, so they are reported as not handled.
        /// </summary>
        bool IConfigMessageHandler.TryHandleReadItemRsp(Config.ReadItemRsp msg)
        {
            return false; //guard
        }

        bool IConfigMessageHandler.TryHandleWriteBeginRsp(Config.WriteBeginRsp msg)
        {
            return false; //guard
        }

        bool IConfigMessageHandler.TryHandleWriteItemRsp(Config.WriteItemRsp msg)
        {
            return false; //guard
        }

        bool IConfigMessageHandler.TryHandleWriteEndRsp(Config.WriteEndRsp msg)
        {
            return false; //guard
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Guard rejects null, and an object of the wrong type gives an ArgumentException with both
        /// type names.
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
