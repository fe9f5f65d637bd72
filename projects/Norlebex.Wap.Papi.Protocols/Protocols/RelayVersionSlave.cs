/*
 * Runs the slave side of RelayVersion: it passes each incoming version request to every registered
 * callbacks object, and these reply through SendGetApiVersionRsp. The response is sent with the
 * sequence id the caller passes in; the master matches replies by that id, so it should be the id
 * from the request. The callbacks list is locked on itself for changes and cleared on teardown.
 * Responses that arrive here are reported as unhandled.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Lib;

namespace Norlebex.Wap.Papi.Protocols
{
    public class RelayVersionSlave : ProtocolCtrlBase, IRelayVersionSlave, IRelayVersionMessageHandler
    {
        private readonly List<IRelayVersionSlaveCallbacks> _callbacksPool = new List<IRelayVersionSlaveCallbacks>();

        public RelayVersionSlave(
            ILinkLayer linkLayer,
            IIdGenerator idGenerator,
            ILog log,
            IExceptionFactory exceptionFactory,
            IRelayVersionSlaveCallbacks callbacks
        ) : base(
            linkLayer,
            idGenerator,
            log,
            exceptionFactory,
            PtclTypes.RelayVersion,
            PtclDirection.Slave
        )
        {
            // The constructor's callbacks become the first pool entry; a null argument fails
            // through Guard before anything is added.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        public void SendGetApiVersionRsp(ushort sequenceId, byte major, byte minor, byte patch)
        {
            AssertIsRunning();

            RelayVersion.SendGetApiVersionRsp(this, sequenceId, major, minor, patch);
        }

        public override void HandleMessage(IStreamReader msg)
        {
            if(LinkId > 0) RelayVersion.HandleMessage(this, msg, _log);
            else _log.Info("Spurious message (RelayVersion)");
        }

        /// <summary>
        /// Empty because the slave never sends a request and so has no response to wait for.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) _callbacksPool.Add(SafeCast<IRelayVersionSlaveCallbacks>(callbacks));
        }

        /// <summary>
        /// List.Remove drops only the first matching entry, and removing an unknown object is a
        /// no-op.
        /// </summary>
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) _callbacksPool.Remove(SafeCast<IRelayVersionSlaveCallbacks>(callbacks));
        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool) _callbacksPool.Clear();
            base.TearDown(timeout);
        }

        bool IRelayVersionMessageHandler.TryHandleGetApiVersionReq(RelayVersion.GetApiVersionReq msg)
        {
            // Callbacks run in registration order on the calling thread; one that throws stops the
            // loop before later callbacks are reached.
            foreach (var item in _callbacksPool.ToArrayLocked())
            {
                item.GetApiVersionReq(this, msg);
            }
            return true;
        }

        bool IRelayVersionMessageHandler.TryHandleGetApiVersionRsp(RelayVersion.GetApiVersionRsp msg)
        {
            return false;
        }

        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var he = value as T;
            if(he == null) throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            return he;
        }
    }
}
