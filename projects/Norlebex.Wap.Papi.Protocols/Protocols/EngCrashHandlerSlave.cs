/*
 * Serves the answering side of the EngCrashHandler protocol: it receives GetInfo requests and
 * ResetInfo indications and forwards each one to the registered callback objects. The application
 * replies through SendGetInfoRsp. Incoming messages reach the TryHandle methods through
 * EngCrashHandler.HandleMessage, and only while LinkId is positive. This side awaits nothing, so
 * CancelPendingResponses has nothing to cancel.
 */
namespace Norlebex.Wap.Papi.Protocols
{
	using System;
	using System.Collections.Generic;
	using Norlebex.Wap.Papi.LinkLayer;
	using Norlebex.Wap.Papi.Lib;
	using Norlebex.Wap.Papi.Protocols.Common;

	public class EngCrashHandlerSlave : ProtocolCtrlBase, IEngCrashHandlerSlave, IEngCrashHandlerMessageHandler
	{
		/// <summary>
		/// Callback objects notified of incoming messages. The constructor seeds it; register,
		/// unregister and TearDown change it while holding a lock on the list.
		/// </summary>
		private readonly List<IEngCrashHandlerSlaveCallbacks> _callbacksPool = new List<IEngCrashHandlerSlaveCallbacks>();  // incoming messages

		public EngCrashHandlerSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IEngCrashHandlerSlaveCallbacks callbacks)
	    : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngCrashHandler, PtclDirection.Slave)
		{
			_callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
		}

		/// <summary>
		/// The caller passes the sequenceId of the received GetInfoReq; the requesting side matches
		/// its pending request by that id.
		/// </summary>
		public void SendGetInfoRsp(ushort sequenceId, EngCrashHandler.Info info)
		{
		    AssertIsRunning();
            // Nothing is recorded here, because a response awaits no reply.
            EngCrashHandler.SendGetInfoRsp(this, sequenceId, info);
		}

		public override void HandleMessage(IStreamReader msg)
		{
			// A zero or negative LinkId means the message is logged as spurious and not decoded.
			if (LinkId > 0)
			{
				EngCrashHandler.HandleMessage(this, msg, _log);
			}
			else
			{
				_log.Info("Spurious message (EngCrashHandler)", null);
			}
		}

		public override void CancelPendingResponses(Exception reason)
		{
			// No outgoing requests or responses
		}

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // SafeCast throws ArgumentException for any object that is not an
                // IEngCrashHandlerSlaveCallbacks.
                _callbacksPool.Add(SafeCast<IEngCrashHandlerSlaveCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<IEngCrashHandlerSlaveCallbacks>(callbacks));
            }
        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // Callbacks are cleared before base teardown, so none remain registered on this
                // object afterwards.
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }

		bool IEngCrashHandlerMessageHandler.TryHandleGetInfoReq(EngCrashHandler.GetInfoReq msg)
		{
			// Received GetInfoReq for EngCrashHandler
		    foreach (var callback in _callbacksPool.ToArrayLocked())
		    {
		        // The loop runs over the array returned by ToArrayLocked, not the live list. With
		        // an empty pool nobody is notified, but true is still returned.
		        callback.GetInfoReq(this, msg);
		    }
			return true;
		}

		bool IEngCrashHandlerMessageHandler.TryHandleGetInfoRsp(EngCrashHandler.GetInfoRsp msg)
		{
			// Received GetInfoRsp for EngCrashHandler but Slave does not support receiving
			return false;
		}

		bool IEngCrashHandlerMessageHandler.TryHandleResetInfoInd(EngCrashHandler.ResetInfoInd msg)
		{
			// Received ResetInfoInd for EngCrashHandler
            foreach (var callback in _callbacksPool.ToArrayLocked())
            {
                // Same fan-out as for GetInfoReq; no reply is sent from here.
                callback.ResetInfoInd(this, msg);
            }

			return true;
		}

        private static T SafeCast<T>(object value) where T : class
        {
            // Null is checked by Guard; a non-null object of the wrong type makes the as-cast
            // return null and triggers the exception below.
            Guard.ArgumentNotNull(value, "value");
            var cast = value as T;
            if (cast == null)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'",
                                                              typeof(T).Name, value.GetType().Name));
            }
            return cast;
        }
   }
}
