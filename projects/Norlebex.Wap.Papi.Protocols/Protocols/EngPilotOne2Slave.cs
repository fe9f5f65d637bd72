/*
 * Slave side of EngPilotOne2: the shared protocol class parses incoming SimulateButtonPress
 * requests, and this class passes each one to every registered slave callback. The application
 * replies through SendSimulateButtonPressRsp. It keeps no pending state, and an incoming response
 * is declined so the parser logs it.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;


namespace Norlebex.Wap.Papi.Protocols
{
    public class EngPilotOne2Slave : ProtocolCtrlBase, IEngPilotOne2Slave, IEngPilotOne2MessageHandler
    {
        readonly List<IEngPilotOne2SlaveCallbacks> _callbacksPool = new List<IEngPilotOne2SlaveCallbacks>();

        public EngPilotOne2Slave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IEngPilotOne2SlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngPilotOne2, PtclDirection.Slave)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// The caller supplies the sequenceId of the request being answered; the master uses that
        /// value to find the waiting request.
        /// </summary>
        public void SendSimulateButtonPressRsp(ushort sequenceId, EngPilotOne2.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngPilotOne2.SendSimulateButtonPressRsp(this, sequenceId, executeResult);
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // Messages are parsed only while LinkId is positive.
            if (LinkId > 0)
                EngPilotOne2.HandleMessage(this, msg, _log);
            else
                _log.Info("Spurious message (EngPilotOne2)");
        }

        /// <summary>
        /// Left empty because the slave never waits for a response.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) { _callbacksPool.Add(SafeCast<IEngPilotOne2SlaveCallbacks>(callbacks)); }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) { _callbacksPool.Remove(SafeCast<IEngPilotOne2SlaveCallbacks>(callbacks)); }
        }

        public override void TearDown(int timeout)
        {
            // The pool is cleared before the base teardown, so later requests reach no callback.
            lock (_callbacksPool) { _callbacksPool.Clear(); }
            base.TearDown(timeout);
        }

        bool IEngPilotOne2MessageHandler.TryHandleSimulateButtonPressReq(EngPilotOne2.SimulateButtonPressReq msg)
        {
            // The loop runs over a copy of the pool taken under its lock, so callbacks can
            // register or unregister during dispatch; an exception from one callback skips the
            // rest.
            foreach (var callback in _callbacksPool.ToArrayLocked())
                callback.SimulateButtonPressReq(this, msg);
            // Returns true even with no callbacks registered, so requests are never logged as
            // spurious here.
            return true;
        }

        bool IEngPilotOne2MessageHandler.TryHandleSimulateButtonPressRsp(EngPilotOne2.SimulateButtonPressRsp msg)
        {
            // unsupported by Slave
            return false;
        }

        /// <summary>
        /// Returns value as T, or throws an ArgumentException naming the expected and received
        /// types.
        /// </summary>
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
