/*
 * Responder side of IfariNanoCom. Incoming requests are parsed by IfariNanoCom.HandleMessage and
 * passed to each registered callbacks object. Replies go out through the Send...Rsp methods, whose
 * sequenceId should be the one carried by the request, because the master matches replies on it.
 * Responses arriving here are declined and logged as spurious. This side keeps no pending
 * requests, so CancelPendingResponses has nothing to cancel.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class IfariNanoComSlave : ProtocolCtrlBase, IIfariNanoComSlave, IIfariNanoComMessageHandler
    {
        private readonly List<IIfariNanoComSlaveCallbacks> _callbacksPool = new List<IIfariNanoComSlaveCallbacks>();
        public IfariNanoComSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IIfariNanoComSlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariNanoCom, PtclDirection.Slave)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Writes the response at once, with no queue or timeout. Pass the sequenceId of the
        /// request being answered.
        /// </summary>
        public void SendEnableButtonTestModeRsp(ushort sequenceId, IfariNanoCom.ExecuteResult executeResult)
        {
            AssertIsRunning();
            IfariNanoCom.SendEnableButtonTestModeRsp(this, sequenceId, executeResult);
        }
        public void SendGetButtonPressStateRsp(ushort sequenceId, IfariNanoCom.ExecuteResult executeResult, bool pressed)
        {
            AssertIsRunning();
            IfariNanoCom.SendGetButtonPressStateRsp(this, sequenceId, executeResult, pressed);
        }
        public void SendLedTestRsp(ushort sequenceId, IfariNanoCom.ExecuteResult executeResult)
        {
            AssertIsRunning();
            IfariNanoCom.SendLedTestRsp(this, sequenceId, executeResult);
        }

        /// <summary>
        /// Parses only while LinkId is positive, as on the master side; otherwise the message is
        /// logged and dropped.
        /// </summary>
        public override void HandleMessage(IStreamReader msg)
        {
            if (LinkId > 0)
                IfariNanoCom.HandleMessage(this, msg, _log);
            else
                _log.Info("Spurious message (IfariNanoCom)");
        }

        public override void CancelPendingResponses(Exception reason)
        {
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
                _callbacksPool.Add(SafeCast<IIfariNanoComSlaveCallbacks>(callbacks));
        }
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
                _callbacksPool.Remove(SafeCast<IIfariNanoComSlaveCallbacks>(callbacks));
        }
        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
                _callbacksPool.Clear();
            base.TearDown(timeout);
        }

        /// <summary>
        /// Iterates the array returned by ToArrayLocked rather than the live list. It returns true
        /// even when the pool is empty, for example after TearDown, so no spurious warning is
        /// logged then.
        /// </summary>
        bool IIfariNanoComMessageHandler.TryHandleEnableButtonTestModeReq(IfariNanoCom.EnableButtonTestModeReq msg)
        {
            foreach (var i in _callbacksPool.ToArrayLocked())
                i.EnableButtonTestModeReq(this, msg);

            return true;
        }

        bool IIfariNanoComMessageHandler.TryHandleGetButtonPressStateReq(IfariNanoCom.GetButtonPressStateReq msg)
        {
            foreach (var i in _callbacksPool.ToArrayLocked())
                i.GetButtonPressStateReq(this, msg);

            return true;
        }

        bool IIfariNanoComMessageHandler.TryHandleLedTestReq(IfariNanoCom.LedTestReq msg)
        {
            foreach (var i in _callbacksPool.ToArrayLocked())
                i.LedTestReq(this, msg);

            return true;
        }

        /// <summary>
        /// This side does not accept responses; returning false makes HandleMessage log them as
        /// spurious.
        /// </summary>
        bool IIfariNanoComMessageHandler.TryHandleEnableButtonTestModeRsp(IfariNanoCom.EnableButtonTestModeRsp msg)
        {
            return false;
        }

        bool IIfariNanoComMessageHandler.TryHandleGetButtonPressStateRsp(IfariNanoCom.GetButtonPressStateRsp msg)
        {
            return false;
        }

        bool IIfariNanoComMessageHandler.TryHandleLedTestRsp(IfariNanoCom.LedTestRsp msg)
        {
            return false;
        }

        /// <summary>
        /// Same check as the master's SafeCast: throws ArgumentException when value is not a T.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var typedValue = value as T;
            if (typedValue == null)
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));

            return typedValue;
        }
    }
}
