/*
 * Implements the slave side of the EngICube2 protocol: it receives requests from the link layer
 * and passes them to registered callbacks, and it sends the matching responses. HandleMessage
 * gives each message to EngICube2.HandleMessage, which calls back into this object's
 * IEngICube2MessageHandler methods. Those methods fan each request out to every entry in the
 * shared callback list. Register, unregister and teardown change that list under a lock on the
 * list itself.
 */
using System;
using System.Collections.Generic;

using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class EngICube2Slave : ProtocolCtrlBase, IEngICube2Slave, IProtocolCtrl, IEngICube2MessageHandler
    {
        /// <summary>
        /// Holds the constructor's callbacks as its first entry; later entries come from
        /// RegisterCallbacks.
        /// </summary>
        private readonly List<IEngICube2SlaveCallbacks>  _callbacksPool = new List<IEngICube2SlaveCallbacks>();
        
        public EngICube2Slave
        (
            ILinkLayer            linkLayer,
            IIdGenerator          idGenerator,
            ILog                  log,
            IExceptionFactory     exceptionFactory,
            IEngICube2SlaveCallbacks callbacks
        ) : base
        (
            linkLayer,
            idGenerator,
            log,
            exceptionFactory,
            PtclTypes.EngICube2,
            PtclDirection.Slave
        )
        {
            // Guard rejects a null callbacks argument before it is added.
            this._callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        public void SendSimulateButtonPressRsp(ushort sequenceId, EngICube2.ExecuteResult executeResult)
        {
            // The running check comes before encoding, so nothing is sent from a controller that
            // is not running.
            AssertIsRunning();
            EngICube2.SendSimulateButtonPressRsp(this, sequenceId, executeResult);
        }

        public void SendTestAntennaSwitchRsp
        (
            ushort                  sequenceId,
            EngICube2.ExecuteResult executeResult,
            byte                    capacity,
            byte                    resistance
        )
        {
            AssertIsRunning();
            EngICube2.SendTestAntennaSwitchRsp(this, sequenceId, executeResult, capacity, resistance);
        }

        public override void HandleMessage(IStreamReader msg)
        {
            // A LinkId of zero or less means the message is only logged and dropped, not decoded.
            if (LinkId > 0)
            {
                // Passing this lets the decoder dispatch to the explicit handler methods below.
                EngICube2.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (EngICube2)");
            }
        }

        /// <summary>
        /// Does nothing because this class keeps no pending-response state of its own.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // SafeCast throws ArgumentException for any object that is not
                // IEngICube2SlaveCallbacks, so the list holds only that type.
                this._callbacksPool.Add(SafeCast<IEngICube2SlaveCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // List.Remove drops only the first match, so a callback registered twice needs two
                // unregister calls.
                this._callbacksPool.Remove(SafeCast<IEngICube2SlaveCallbacks>(callbacks));
            }
        }

        public override void TearDown(int timeout)
        {
            lock(_callbacksPool)
            {   
                // Once the list is cleared, any later request has no callbacks to reach.
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }

        #region PAPI-methods

        bool IEngICube2MessageHandler.TryHandleSimulateButtonPressReq(EngICube2.SimulateButtonPressReq msg)
        {
            // Every registered callback gets the request, and returning true marks it as handled.
            foreach (IEngICube2SlaveCallbacks callbacks in this._callbacksPool.ToArrayLocked())
            {
                callbacks.SimulateButtonPressReq(this, msg);
            }
            return true;
        }

        bool IEngICube2MessageHandler.TryHandleTestAntennaSwitchReq(EngICube2.TestAntennaSwitchReq msg)
        {
            foreach (IEngICube2SlaveCallbacks callbacks in this._callbacksPool.ToArrayLocked())
            {
                callbacks.TestAntennaSwitchReq(this, msg);
            }
            return true;
        }

        bool IEngICube2MessageHandler.TryHandleSimulateButtonPressRsp(EngICube2.SimulateButtonPressRsp msg)
        {
            // A slave does not handle responses, so false reports them as unhandled.
            return false;
        }

        bool IEngICube2MessageHandler.TryHandleTestAntennaSwitchRsp(EngICube2.TestAntennaSwitchRsp msg)
        {
            return false;
        }

        #endregion

        #region private-methods

        /// <summary>
        /// For example, a callbacks object of a different type fails the as-cast and throws with
        /// both type names.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            T t = (value as T);
            if (t == null)
            {
                throw new ArgumentException(Format.Invariant(
                    "expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }
            return t;
        }

        #endregion
    }
}
