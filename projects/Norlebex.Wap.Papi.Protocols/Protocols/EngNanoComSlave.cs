/*
 * Slave side of EngNanoCom: the shared protocol class parses incoming requests, this class passes
 * each one to every registered slave callback, and the application answers through the two Send
 * methods. It keeps no pending-request state. Responses that arrive here are declined, so the
 * parser logs them as spurious.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;


namespace Norlebex.Wap.Papi.Protocols
{
    public class EngNanoComSlave : ProtocolCtrlBase, IEngNanoComSlave, IEngNanoComMessageHandler
    {
        readonly List<IEngNanoComSlaveCallbacks> _callbacksPool = new List<IEngNanoComSlaveCallbacks>();

        public EngNanoComSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IEngNanoComSlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngNanoCom, PtclDirection.Slave)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// The caller must pass the sequenceId of the request being answered, because the master
        /// matches the reply by that value.
        /// </summary>
        public void SendSimulateButtonPressRsp(ushort sequenceId, EngNanoCom.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngNanoCom.SendSimulateButtonPressRsp(this, sequenceId, executeResult);
        }

        public void SendCheckModelStateRsp(ushort sequenceId, EngNanoCom.ExecuteResult executeResult, bool isActive)
        {
            AssertIsRunning();
            EngNanoCom.SendCheckModelStateRsp(this, sequenceId, executeResult, isActive);
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // Parsing happens only while LinkId is positive; otherwise the message is logged and
            // left unread.
            if (LinkId > 0)
                EngNanoCom.HandleMessage(this, msg, _log);
            else
                _log.Info("Spurious message (EngNanoCom)");
        }

        /// <summary>
        /// Left empty because the slave sends only responses and never waits for one.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            // A callbacks object of the wrong type makes SafeCast throw before anything is added;
            // a duplicate registration is kept twice.
            lock (_callbacksPool) { _callbacksPool.Add(SafeCast<IEngNanoComSlaveCallbacks>(callbacks)); }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) { _callbacksPool.Remove(SafeCast<IEngNanoComSlaveCallbacks>(callbacks)); }
        }

        public override void TearDown(int timeout)
        {
            // The pool is cleared first, so requests parsed after this point reach no callback.
            lock (_callbacksPool) { _callbacksPool.Clear(); }
            base.TearDown(timeout);
        }

        bool IEngNanoComMessageHandler.TryHandleSimulateButtonPressReq(EngNanoCom.SimulateButtonPressReq msg)
        {
            // ToArray takes a snapshot so callbacks can register or unregister during dispatch
            // without changing the list being iterated; the snapshot is taken under the lock.
            foreach (var callback in _callbacksPool.ToArrayLocked())
                callback.SimulateButtonPressReq(this, msg);
            // Returns true even when the pool is empty, so a request is never logged as spurious
            // here; an exception thrown by a callback ends the loop before the later callbacks
            // run.
            return true;
        }

        bool IEngNanoComMessageHandler.TryHandleCheckModelStateReq(EngNanoCom.CheckModelStateReq msg)
        {
            foreach (var callback in _callbacksPool.ToArrayLocked())
                callback.CheckModelStateReq(this, msg);
            return true;
        }

        /// <summary>
        /// Declining makes the parser log the response with its fields.
        /// </summary>
        bool IEngNanoComMessageHandler.TryHandleSimulateButtonPressRsp(EngNanoCom.SimulateButtonPressRsp msg)
        {
            // unsupported by Slave
            return false;
        }

        bool IEngNanoComMessageHandler.TryHandleCheckModelStateRsp(EngNanoCom.CheckModelStateRsp msg)
        {
            // unsupported by Slave
            return false;
        }

        static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var casted = value as T;
            if (casted == null)
                throw new ArgumentException((Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name)));
            return casted;
        }
    }
}
