/*
 * Runs the master side of the CustomAction protocol. SendExecuteReq takes a fresh sequence id and
 * starts a pending request whose send delegate writes the execute request. Incoming frames reach
 * CustomAction.HandleMessage, which calls back into this class. Execute responses complete the
 * pending request with the same sequence id, while execute requests are declined, so the parser
 * logs them as spurious.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class CustomActionMaster : ProtocolCtrlBase, ICustomActionMaster, ICustomActionMessageHandler
    {
        #region Private Data Members

        private readonly List<ICustomActionMasterCallbacks> _callbacksPool = new List<ICustomActionMasterCallbacks>();
        /// <summary>
        /// Start adds a request under a sequence id, and Set completes it from a response that
        /// carries that id.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<CustomAction.ExecuteRsp>> _awaitingExecuteRsp = new RequestQueue<PendingScalarRequest<CustomAction.ExecuteRsp>>();

        #endregion 

        #region Constructor

        public CustomActionMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory,
                    ICustomActionMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.CustomAction, PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        #endregion

        #region ICustomActionMaster Members

        public IPendingScalarRequest<CustomAction.ExecuteRsp> SendExecuteReq(int timeout, UInt16 actionId, byte[] inputArgs)
        {
            // This check comes before the id is taken, so a stopped controller consumes none. The
            // lambda captures sequenceId, so the frame and the pending entry share it.
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            
            return _awaitingExecuteRsp.Start(sequenceId, timeout,
                () => CustomAction.SendExecuteReq(this, sequenceId, actionId, inputArgs));
        }

        #endregion

        #region ProtocolCtrlBase Overrides

        public override void HandleMessage(IStreamReader msg)
        {
            // Only a positive LinkId lets the frame be parsed; otherwise it is logged at Info
            // level and dropped.
            if (LinkId > 0)
            {
                CustomAction.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (CustomAction)");
            }
        }

        public override void CancelPendingResponses(Exception reason)
        {
            // Every outstanding execute request receives the given reason.
            _awaitingExecuteRsp.Cancel(reason);
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                // An object of the wrong type makes SafeCast throw ArgumentException.
                _callbacksPool.Add(SafeCast<ICustomActionMasterCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<ICustomActionMasterCallbacks>(callbacks));
            }
        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }
            
            base.TearDown(timeout);
        }
        #endregion

        #region Protocol Message Handlers

        bool ICustomActionMessageHandler.TryHandleExecuteReq(CustomAction.ExecuteReq msg)
        {
            // A false return makes CustomAction.HandleMessage log the request as spurious.
            return false; //guard
        }

        bool ICustomActionMessageHandler.TryHandleExecuteRsp(CustomAction.ExecuteRsp msg)
        {
            // The Set result is the handled flag. When it is false, CustomAction.HandleMessage
            // logs a warning with the message id.
            return _awaitingExecuteRsp.Set(_log, msg.sequenceId, msg);
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Guard rejects null first, and an object of the wrong type gives an ArgumentException
        /// that names both types.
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
