/*
 * Runs the master side of IfariWipro: it sends the three requests and waits for their responses.
 * Each Send method takes a fresh sequence id and starts a pending request in the queue for that
 * response type. The actual send goes through IfariWipro, with this object as the link client.
 * Incoming bytes pass through HandleMessage to IfariWipro.HandleMessage, which calls back into the
 * TryHandle methods here. Responses are set on the pending request with the same sequence id,
 * while requests are declined.
 */
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.Wap.Papi.Protocols
{
    public class IfariWiproMaster : ProtocolCtrlBase, IIfariWiproMaster, IIfariWiproMessageHandler
    {
        /// <summary>
        /// Registered callbacks; Register, Unregister and TearDown change the list only under a
        /// lock on the list itself. The constructor adds the first entry before the object can be
        /// shared.
        /// </summary>
        readonly List<IIfariWiproMasterCallbacks> _callbacksPool = new List<IIfariWiproMasterCallbacks>();
        /// <summary>
        /// There is one queue per response type, keyed by sequence id, so each response can only
        /// complete a request waiting for that same type.
        /// </summary>
        readonly RequestQueue<PendingScalarRequest<IfariWipro.EnableTestModeRsp>> _awaitingEnableTestModeRsp = new RequestQueue<PendingScalarRequest<IfariWipro.EnableTestModeRsp>>();
        readonly RequestQueue<PendingScalarRequest<IfariWipro.ContinuousWaveTxRsp>> _awaitingContinuousWaveTxRsp = new RequestQueue<PendingScalarRequest<IfariWipro.ContinuousWaveTxRsp>>();
        readonly RequestQueue<PendingScalarRequest<IfariWipro.HighBandwidthPingRsp>> _awaitingHighBandwidthPingRsp = new RequestQueue<PendingScalarRequest<IfariWipro.HighBandwidthPingRsp>>();

        public IfariWiproMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IIfariWiproMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariWipro, PtclDirection.Master)
        {
            // Guard.ArgumentNotNull returns its argument, so a null callbacks fails construction
            // instead of being stored.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        public IPendingScalarRequest<IfariWipro.EnableTestModeRsp> SendEnableTestModeReq(int timeout, bool enabled, bool reset)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            // The lambda captures the same sequenceId the queue entry is keyed on, so the sequence
            // id echoed in the response finds this entry.
            return _awaitingEnableTestModeRsp.Start(sequenceId, timeout, () => IfariWipro.SendEnableTestModeReq(this, sequenceId, enabled, reset));
        }

        public IPendingScalarRequest<IfariWipro.ContinuousWaveTxRsp> SendContinuousWaveTxReq(int timeout, bool enable)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingContinuousWaveTxRsp.Start(sequenceId, timeout, () => IfariWipro.SendContinuousWaveTxReq(this, sequenceId, enable));
        }

        public IPendingScalarRequest<IfariWipro.HighBandwidthPingRsp> SendHighBandwidthPingReq(int timeout, byte noOfRepetitions)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingHighBandwidthPingRsp.Start(sequenceId, timeout, () => IfariWipro.SendHighBandwidthPingReq(this, sequenceId, noOfRepetitions));
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // Messages arriving while LinkId is zero or less are logged at Info level and dropped
            // without being parsed.
            if (LinkId > 0)
            {
                IfariWipro.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (IfariWipro)");
            }
        }

        public override void CancelPendingResponses(System.Exception reason)
        {
            // Every queue is cancelled with the same reason, so callers waiting on any of the
            // three response types all see it.
            _awaitingEnableTestModeRsp.Cancel(reason);
            _awaitingContinuousWaveTxRsp.Cancel(reason);
            _awaitingHighBandwidthPingRsp.Cancel(reason);
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock(_callbacksPool)
            {
                // SafeCast throws ArgumentException for a callbacks object of another type.
                // List.Add does not check for duplicates, so registering the same object twice
                // adds two entries.
                _callbacksPool.Add(SafeCast<IIfariWiproMasterCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock(_callbacksPool)
            {
                // List.Remove drops only the first matching entry and does nothing if none
                // matches; a wrong type still throws from SafeCast.
                _callbacksPool.Remove(SafeCast<IIfariWiproMasterCallbacks>(callbacks));
            }
        }

        public override void TearDown(int timeout)
        {
            lock(_callbacksPool)
            {
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }

        #region IHandleIfariWiproMessage

        /// <summary>
        /// The master does not serve requests, so the three request handlers return false and
        /// IfariWipro.HandleMessage logs the message as spurious.
        /// </summary>
        bool IIfariWiproMessageHandler.TryHandleEnableTestModeReq(IfariWipro.EnableTestModeReq msg)
        {
            return false;
        }

        bool IIfariWiproMessageHandler.TryHandleContinuousWaveTxReq(IfariWipro.ContinuousWaveTxReq msg)
        {
            return false;
        }

        bool IIfariWiproMessageHandler.TryHandleHighBandwidthPingReq(IfariWipro.HighBandwidthPingReq msg)
        {
            return false;
        }

        bool IIfariWiproMessageHandler.TryHandleEnableTestModeRsp(IfariWipro.EnableTestModeRsp msg)
        {
            // Set looks up the pending request by the echoed sequence id; its bool becomes the
            // handled flag, so false is logged as a spurious message.
            return _awaitingEnableTestModeRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IIfariWiproMessageHandler.TryHandleContinuousWaveTxRsp(IfariWipro.ContinuousWaveTxRsp msg)
        {
            return _awaitingContinuousWaveTxRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IIfariWiproMessageHandler.TryHandleHighBandwidthPingRsp(IfariWipro.HighBandwidthPingRsp msg)
        {
            return _awaitingHighBandwidthPingRsp.Set(_log, msg.sequenceId, msg);
        }

        #endregion

        /// <summary>
        /// Narrows a generic callbacks object to the protocol-specific interface. It throws
        /// ArgumentException naming both types, rather than returning null.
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
