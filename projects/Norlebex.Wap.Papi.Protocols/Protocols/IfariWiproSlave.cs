/*
 * Runs the slave side of IfariWipro: it receives the three requests and sends back their
 * responses. Incoming bytes pass through HandleMessage to IfariWipro.HandleMessage, which calls
 * the TryHandle methods here. Each request is handed to every registered
 * IIfariWiproSlaveCallbacks, and response messages are declined. Replies go out through the Send
 * methods, using the sequence id taken from the request. Nothing is awaited, so there are no
 * pending queues.
 */
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.Wap.Papi.Protocols
{
    public class IfariWiproSlave : ProtocolCtrlBase, IIfariWiproSlave, IIfariWiproMessageHandler
    {
        /// <summary>
        /// The request handlers read this list through ToArrayLocked; it is changed only under a
        /// lock on the list itself.
        /// </summary>
        readonly List<IIfariWiproSlaveCallbacks> _callbacksPool = new List<IIfariWiproSlaveCallbacks>();

        public IfariWiproSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IIfariWiproSlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariWipro, PtclDirection.Slave)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        public void SendEnableTestModeRsp(ushort sequenceId, IfariWipro.ExecuteResult executeResult)
        {
            AssertIsRunning();
            // sequenceId must be the one from the request being answered, because the master finds
            // its pending entry by that id.
            IfariWipro.SendEnableTestModeRsp(this, sequenceId, executeResult);
        }

        public void SendContinuousWaveTxRsp(ushort sequenceId, IfariWipro.ExecuteResult executeResult)
        {
            AssertIsRunning();
            IfariWipro.SendContinuousWaveTxRsp(this, sequenceId, executeResult);
        }

        public void SendHighBandwidthPingRsp(ushort sequenceId, IfariWipro.ExecuteResult executeResult, bool success)
        {
            AssertIsRunning();
            IfariWipro.SendHighBandwidthPingRsp(this, sequenceId, executeResult, success);
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // As on the master, a message arriving while LinkId is not positive is logged at Info
            // level and dropped unparsed.
            if (LinkId > 0)
            {
                IfariWipro.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (IfariWipro)");
            }
        }

        /// <summary>
        /// Left empty because the slave keeps no pending requests to cancel.
        /// </summary>
        public override void CancelPendingResponses(System.Exception reason)
        {
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock(_callbacksPool)
            {
                // SafeCast rejects callbacks of another type with ArgumentException. Duplicate
                // registrations are kept as separate entries.
                _callbacksPool.Add(SafeCast<IIfariWiproSlaveCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock(_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<IIfariWiproSlaveCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// Clears all callbacks under the lock; once cleared, later requests are still accepted but
        /// reach no callback.
        /// </summary>
        public override void TearDown(int timeout)
        {
            lock(_callbacksPool)
            {
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }

        #region IHandleIfariWiproMessage

        bool IIfariWiproMessageHandler.TryHandleEnableTestModeReq(IfariWipro.EnableTestModeReq msg)
        {
            // Iterates the array from ToArrayLocked, not the live list that Register, Unregister
            // and TearDown change under lock. An exception from one callback ends the loop, so
            // later callbacks miss the message.
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.EnableTestModeReq(this, msg);
            }
            // Returns true even when no callbacks are registered, so no spurious warning is
            // logged.
            return true;
        }

        bool IIfariWiproMessageHandler.TryHandleContinuousWaveTxReq(IfariWipro.ContinuousWaveTxReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.ContinuousWaveTxReq(this, msg);
            }
            return true;
        }

        bool IIfariWiproMessageHandler.TryHandleHighBandwidthPingReq(IfariWipro.HighBandwidthPingReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.HighBandwidthPingReq(this, msg);
            }
            return true;
        }

        /// <summary>
        /// The slave never sends requests, so a response arriving here is declined and logged as
        /// spurious.
        /// </summary>
        bool IIfariWiproMessageHandler.TryHandleEnableTestModeRsp(IfariWipro.EnableTestModeRsp msg)
        {
            return false;
        }

        bool IIfariWiproMessageHandler.TryHandleContinuousWaveTxRsp(IfariWipro.ContinuousWaveTxRsp msg)
        {
            return false;
        }

        bool IIfariWiproMessageHandler.TryHandleHighBandwidthPingRsp(IfariWipro.HighBandwidthPingRsp msg)
        {
            return false;
        }

        #endregion

        /// <summary>
        /// Same narrowing check as on the master: it throws ArgumentException naming the expected
        /// and received types instead of returning null.
        /// </summary>
        static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var result = value as T;
            if (result == null)
            {
                throw new System.ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }
            return result;
        }
    }
}
