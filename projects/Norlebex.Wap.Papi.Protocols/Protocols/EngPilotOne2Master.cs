/*
 * Master side of EngPilotOne2: it sends SimulateButtonPress requests, tracks each one by sequence
 * id in a RequestQueue, and completes it when the parsed response arrives through HandleMessage.
 * Incoming requests are declined and get logged by the parser. It keeps a pool of master callbacks
 * that is changed under a lock for registration, removal and teardown.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;


namespace Norlebex.Wap.Papi.Protocols
{
    public class EngPilotOne2Master : ProtocolCtrlBase, IEngPilotOne2Master, IEngPilotOne2MessageHandler
    {
        /// <summary>
        /// The constructor adds the first entry; later changes take a lock on this list.
        /// </summary>
        readonly List<IEngPilotOne2MasterCallbacks> _callbacksPool = new List<IEngPilotOne2MasterCallbacks>();

        #region Awaiting Simulate Button Press Response

        readonly RequestQueue<PendingScalarRequest<EngPilotOne2.SimulateButtonPressRsp>> _awaitingSimulateButtonPressRsp = new RequestQueue<PendingScalarRequest<EngPilotOne2.SimulateButtonPressRsp>>();

        /// <summary>
        /// sequenceId is captured by the send lambda, so the id on the wire is the same id that
        /// keys the pending entry; the response handler later looks the entry up by this id.
        /// </summary>
        public IPendingScalarRequest<EngPilotOne2.SimulateButtonPressRsp> SendSimulateButtonPressReq(int timeout, EngPilotOne2.ButtonId buttonId, EngPilotOne2.ButtonPressType buttonPressType)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingSimulateButtonPressRsp.Start(sequenceId, timeout, () => EngPilotOne2.SendSimulateButtonPressReq(this, sequenceId, buttonId, buttonPressType));
        }

        #endregion

        public EngPilotOne2Master(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IEngPilotOne2MasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngPilotOne2, PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // Parses the message only while LinkId is positive; otherwise it logs and leaves the
            // stream unread.
            if (LinkId > 0)
                EngPilotOne2.HandleMessage(this, msg, _log);
            else
                _log.Info("Spurious message (EngPilotOne2)");
        }

        /// <summary>
        /// This is the only request kind, so this is the only queue to cancel.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingSimulateButtonPressRsp.Cancel(reason);
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            // SafeCast throws for a callbacks object of the wrong type, so nothing is added;
            // registering the same object twice stores it twice.
            lock (_callbacksPool) { _callbacksPool.Add(SafeCast<IEngPilotOne2MasterCallbacks>(callbacks)); }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) { _callbacksPool.Remove(SafeCast<IEngPilotOne2MasterCallbacks>(callbacks)); }
        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool) { _callbacksPool.Clear(); }
            base.TearDown(timeout);
        }

        bool IEngPilotOne2MessageHandler.TryHandleSimulateButtonPressReq(EngPilotOne2.SimulateButtonPressReq msg)
        {
            // unsupported by Master
            return false;
        }

        /// <summary>
        /// Set's result is the handled flag; false makes the parser log a warning.
        /// </summary>
        bool IEngPilotOne2MessageHandler.TryHandleSimulateButtonPressRsp(EngPilotOne2.SimulateButtonPressRsp msg)
        {
            return _awaitingSimulateButtonPressRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// Returns value as T, or throws an ArgumentException naming both type names; null fails at
        /// the guard first.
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
