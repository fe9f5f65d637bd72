/*
 * Drives the master side of EngICube2. Each Send...Req draws a fresh sequence id, registers it
 * with a per-message RequestQueue together with the timeout and a lambda that writes the request,
 * and returns the pending handle. Incoming frames pass through HandleMessage to
 * EngICube2.HandleMessage, which calls the TryHandle...Rsp hooks, and these hand each response to
 * its queue by sequenceId. CancelPendingResponses passes one reason to both queues, and callback
 * registration follows the same locked-list pattern as EngGenericSlave.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Lib;

namespace Norlebex.Wap.Papi.Protocols
{
    public class EngICube2Master : ProtocolCtrlBase, IEngICube2Master, IEngICube2MessageHandler
    {
        private readonly List<IEngICube2MasterCallbacks> _callbacksPool = new List<IEngICube2MasterCallbacks>();
        public EngICube2Master(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IEngICube2MasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngICube2, PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// There is one queue per response type, so a sequenceId is only looked up among pending
        /// requests of the same kind.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<EngICube2.SimulateButtonPressRsp>> _awaitingSimulateButtonPressRsp = new RequestQueue<PendingScalarRequest<EngICube2.SimulateButtonPressRsp>>();
        private readonly RequestQueue<PendingScalarRequest<EngICube2.TestAntennaSwitchRsp>> _awaitingTestAntennaSwitchRsp = new RequestQueue<PendingScalarRequest<EngICube2.TestAntennaSwitchRsp>>();

        public IPendingScalarRequest<EngICube2.SimulateButtonPressRsp> SendSimulateButtonPressReq(int timeout, EngICube2.ButtonId buttonId, EngICube2.ButtonPressType buttonPressType)
        {
            AssertIsRunning();
            // The lambda captures this id, so the key registered in the queue and the id written
            // on the wire are the same value.
            var sequenceId = _idGenerator.Next();
            return _awaitingSimulateButtonPressRsp.Start(sequenceId, timeout, () => EngICube2.SendSimulateButtonPressReq(this, sequenceId, buttonId, buttonPressType));
        }

        public IPendingScalarRequest<EngICube2.TestAntennaSwitchRsp> SendTestAntennaSwitchReq(int timeout, EngICube2.AntennaSwitchMode mode)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingTestAntennaSwitchRsp.Start(sequenceId, timeout, () => EngICube2.SendTestAntennaSwitchReq(this, sequenceId, mode));
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // Frames are decoded only while LinkId is positive; otherwise the message is logged at
            // Info and dropped.
            if (LinkId > 0)
            {
                EngICube2.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (EngICube2)");
            }
        }

        public override void CancelPendingResponses(Exception reason)
        {
            // Both queues receive the same reason exception.
            _awaitingSimulateButtonPressRsp.Cancel(reason);
            _awaitingTestAntennaSwitchRsp.Cancel(reason);
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<IEngICube2MasterCallbacks>(callbacks));
            }
        }
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<IEngICube2MasterCallbacks>(callbacks));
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

        bool IEngICube2MessageHandler.TryHandleSimulateButtonPressReq(EngICube2.SimulateButtonPressReq msg)
        {
            // The master does not serve requests. Returning false makes EngICube2.HandleMessage
            // log them as spurious.
            return false;
        }

        bool IEngICube2MessageHandler.TryHandleTestAntennaSwitchReq(EngICube2.TestAntennaSwitchReq msg)
        {
            return false;
        }

        bool IEngICube2MessageHandler.TryHandleSimulateButtonPressRsp(EngICube2.SimulateButtonPressRsp msg)
        {
            // The result of Set decides whether the response counts as handled. A false result is
            // logged as spurious by EngICube2.HandleMessage.
            return _awaitingSimulateButtonPressRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IEngICube2MessageHandler.TryHandleTestAntennaSwitchRsp(EngICube2.TestAntennaSwitchRsp msg)
        {
            return _awaitingTestAntennaSwitchRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// Null fails in Guard, and an object that is not a T throws ArgumentException carrying
        /// both type names.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            T result = value as T;
            if (result == null)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }
            return result;
        }
    }
}
