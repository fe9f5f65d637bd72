/*
 * Implements the slave side of the EngBarion protocol. Incoming link messages reach HandleMessage,
 * which passes them to EngBarion.HandleMessage with this object as the IEngBarionMessageHandler. A
 * SimulateButtonPressReq is then forwarded to every registered IEngBarionSlaveCallbacks, and the
 * application answers through SendSimulateButtonPressRsp using the request's sequenceId. The
 * callback list is shared by registration, TearDown and message dispatch. Registration and
 * TearDown change it only under a lock on the list itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class EngBarionSlave
        : ProtocolCtrlBase
        , IEngBarionSlave
        , IEngBarionMessageHandler
    {
        /// <summary>
        /// Starts with the constructor's callbacks. A callbacks object registered twice sits in the
        /// list twice and is called twice per request.
        /// </summary>
        private readonly List<IEngBarionSlaveCallbacks> _callbacksPool = new List<IEngBarionSlaveCallbacks>();

        public EngBarionSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory,
          IEngBarionSlaveCallbacks callbacks
        )
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngBarion, PtclDirection.Slave)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        public void SendSimulateButtonPressRsp(ushort sequenceId, EngBarion.ExecuteResult executeResult)
        {
            // Fails before anything is written if the controller is not running.
            AssertIsRunning();
            EngBarion.SendSimulateButtonPressRsp(this, sequenceId, executeResult);
        }


        public override void HandleMessage(IStreamReader msg)
        {
            // While LinkId is 0 or less, messages are only logged and never parsed.
            if (LinkId > 0)
                EngBarion.HandleMessage(this, msg, _log);
            else
                _log.Info("Spurious message (EngBarion)");
        }

        /// <summary>
        /// The slave side sends no requests of its own and keeps no awaited responses, so there is
        /// nothing to cancel.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<IEngBarionSlaveCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_callbacksPool)
            {
                // Removes one occurrence. An object never registered leaves the list unchanged,
                // but an object of the wrong type still throws from SafeCast.
                _callbacksPool.Remove(SafeCast<IEngBarionSlaveCallbacks>(callbacks));
            }
        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // Cleared before the base teardown, so requests handled afterwards find no
                // callbacks unless new ones are registered.
                _callbacksPool.Clear();
            }

            base.TearDown(timeout);
        }

        bool IEngBarionMessageHandler.TryHandleSimulateButtonPressReq(EngBarion.SimulateButtonPressReq msg)
        {
            // Walks the array returned by ToArrayLocked instead of the live list that
            // RegisterCallbacks and UnregisterCallbacks change. It returns true even when no
            // callbacks are registered.
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.SimulateButtonPressReq(this, msg);
            }

            return true;
        }

        bool IEngBarionMessageHandler.TryHandleSimulateButtonPressRsp(EngBarion.SimulateButtonPressRsp msg)
        {
            // A slave does not expect responses, so it reports this one to EngBarion.HandleMessage
            // as not handled.
            return false;
        }

        /// <summary>
        /// A null value throws through Guard. An object that does not implement T throws
        /// ArgumentException naming both the expected and the received type.
        /// </summary>
        private static T SafeCast<T>(object value)
            where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            T r = value as T;
            if (r == null)
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            return r;
        }
    }
}
