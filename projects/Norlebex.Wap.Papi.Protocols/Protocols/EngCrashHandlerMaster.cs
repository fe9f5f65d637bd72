/*
 * Drives the requesting side of the EngCrashHandler protocol: it sends GetInfo requests and
 * ResetInfo indications, and matches incoming GetInfo responses to the requests waiting for them.
 * SendGetInfoReq records a pending request under a fresh sequence id in _awaitingGetInfoRsp.
 * Incoming messages go from HandleMessage to EngCrashHandler.HandleMessage together with this
 * object, and TryHandleGetInfoRsp resolves the entry with the same id. Both send methods first
 * call AssertIsRunning.
 */
namespace Norlebex.Wap.Papi.Protocols
{
	using System;
	using System.Collections.Generic;
	using Norlebex.Wap.Papi.LinkLayer;
	using Norlebex.Wap.Papi.Lib;
	using Norlebex.Wap.Papi.Protocols.Common;

	public class EngCrashHandlerMaster : ProtocolCtrlBase, IEngCrashHandlerMaster, IEngCrashHandlerMessageHandler
	{
		/// <summary>
		/// Registered callback objects. The constructor seeds it with one entry; register,
		/// unregister and TearDown change it while holding a lock on the list itself.
		/// </summary>
		private readonly List<IEngCrashHandlerMasterCallbacks> _callbacksPool = new List<IEngCrashHandlerMasterCallbacks>();  // incoming messages
		/// <summary>
		/// Pending GetInfo requests keyed by sequence id. SendGetInfoReq adds entries,
		/// TryHandleGetInfoRsp resolves them and CancelPendingResponses passes a reason to them.
		/// </summary>
		private readonly RequestQueue<PendingScalarRequest<EngCrashHandler.GetInfoRsp>> _awaitingGetInfoRsp = new RequestQueue<PendingScalarRequest<EngCrashHandler.GetInfoRsp>>();	// outgoing requests

		public EngCrashHandlerMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IEngCrashHandlerMasterCallbacks callbacks)
	    : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngCrashHandler, PtclDirection.Master)
		{
			_callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
		}

		public IPendingScalarRequest<EngCrashHandler.GetInfoRsp> SendGetInfoReq(int timeout)
		{
		    AssertIsRunning();
			// The id is taken once, so the same value keys the pending entry and travels in the
			// outgoing message.
			var sequenceId = _idGenerator.Next();
			// The send is handed to Start as a lambda rather than done here, together with the id
			// and timeout used for the pending entry.
			return _awaitingGetInfoRsp.Start(sequenceId, timeout, () =>
			{
				EngCrashHandler.SendGetInfoReq(this, sequenceId);
			});
		}

		public void SendResetInfoInd()
		{
		    AssertIsRunning();
            // An indication takes a fresh id, but nothing is queued, so no reply is awaited.
            EngCrashHandler.SendResetInfoInd(this, _idGenerator.Next());
		}

		public override void HandleMessage(IStreamReader msg)
		{
			// Messages are decoded only while LinkId is positive; with a zero or negative id they
			// are logged as spurious and dropped.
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
			_awaitingGetInfoRsp.Cancel(reason);
		}

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // SafeCast rejects any object that is not an IEngCrashHandlerMasterCallbacks, so
                // the pool holds only that type.
                _callbacksPool.Add(SafeCast<IEngCrashHandlerMasterCallbacks>(callbacks));
            }
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<IEngCrashHandlerMasterCallbacks>(callbacks));
            }
        }

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                // Callbacks are dropped before the base teardown runs.
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }

		bool IEngCrashHandlerMessageHandler.TryHandleGetInfoReq(EngCrashHandler.GetInfoReq msg)
		{
			// Received GetInfoReq for EngCrashHandler but Master does not support receiving
			return false;
		}

		bool IEngCrashHandlerMessageHandler.TryHandleGetInfoRsp(EngCrashHandler.GetInfoRsp msg)
		{
			// GetInfoRsp for EngCrashHandler
			return _awaitingGetInfoRsp.Set(_log, msg.sequenceId, msg);
		}

		bool IEngCrashHandlerMessageHandler.TryHandleResetInfoInd(EngCrashHandler.ResetInfoInd msg)
		{
			// Received ResetInfoInd for EngCrashHandler but Master does not support receiving
			return false;
		}

        private static T SafeCast<T>(object value) where T : class
        {
            // Null goes to Guard first; any other object that is not a T makes the as-cast yield
            // null, which raises ArgumentException naming both type names.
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
