// generated file. DO NOT EDIT!

using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

#pragma warning disable 1591, 3021

namespace Norlebex.Wap.Papi.Protocols {
	public interface IEngWiproMaster : IProtocolCtrl {
		IPendingScalarRequest<EngWipro.PseudoRandomNoiseTxRsp> SendPseudoRandomNoiseTxReq(int timeout);
		IPendingScalarRequest<EngWipro.HciRequestRsp> SendHciRequestReq(int timeout, byte[] data);
		IPendingScalarRequest<EngWipro.HciInfoRequestRsp> SendHciInfoRequestReq(int timeout, byte[] data);
		IPendingScalarRequest<EngWipro.HciVersionRequestRsp> SendHciVersionRequestReq(int timeout);
	}
}

namespace Norlebex.Wap.Papi.Protocols {
	public class EngWiproMaster : ProtocolCtrlBase, IEngWiproMaster, IEngWiproMessageHandler {
		private readonly List<IEngWiproMasterCallbacks> _callbacksPool = new List<IEngWiproMasterCallbacks>();
		private readonly RequestQueue<PendingScalarRequest<EngWipro.PseudoRandomNoiseTxRsp>> _awaitingPseudoRandomNoiseTxRsp = new RequestQueue<PendingScalarRequest<EngWipro.PseudoRandomNoiseTxRsp>>();
		private readonly RequestQueue<PendingScalarRequest<EngWipro.HciRequestRsp>> _awaitingHciRequestRsp = new RequestQueue<PendingScalarRequest<EngWipro.HciRequestRsp>>();
		private readonly RequestQueue<PendingScalarRequest<EngWipro.HciInfoRequestRsp>> _awaitingHciInfoRequestRsp = new RequestQueue<PendingScalarRequest<EngWipro.HciInfoRequestRsp>>();
		private readonly RequestQueue<PendingScalarRequest<EngWipro.HciVersionRequestRsp>> _awaitingHciVersionRequestRsp = new RequestQueue<PendingScalarRequest<EngWipro.HciVersionRequestRsp>>();
		
		public EngWiproMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IEngWiproMasterCallbacks callbacks)
			: base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngWipro, PtclDirection.Master)
		{
			_callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
		}
		
		public IPendingScalarRequest<EngWipro.PseudoRandomNoiseTxRsp> SendPseudoRandomNoiseTxReq(int timeout) {
			AssertIsRunning();
			var sequenceId = _idGenerator.Next();
			
			return _awaitingPseudoRandomNoiseTxRsp.Start<EngWipro.PseudoRandomNoiseTxRsp>(sequenceId, timeout,
				() => EngWipro.SendPseudoRandomNoiseTxReq(this, sequenceId)
			);
		}
		
		public IPendingScalarRequest<EngWipro.HciRequestRsp> SendHciRequestReq(int timeout, byte[] data) {
			AssertIsRunning();
			var sequenceId = _idGenerator.Next();
			
			return _awaitingHciRequestRsp.Start<EngWipro.HciRequestRsp>(sequenceId, timeout,
				() => EngWipro.SendHciRequestReq(this, sequenceId, data)
			);
		}
		
		public IPendingScalarRequest<EngWipro.HciInfoRequestRsp> SendHciInfoRequestReq(int timeout, byte[] data) {
			AssertIsRunning();
			var sequenceId = _idGenerator.Next();
			
			return _awaitingHciInfoRequestRsp.Start<EngWipro.HciInfoRequestRsp>(sequenceId, timeout,
				() => EngWipro.SendHciInfoRequestReq(this, sequenceId, data)
			);
		}
		
		public IPendingScalarRequest<EngWipro.HciVersionRequestRsp> SendHciVersionRequestReq(int timeout) {
			AssertIsRunning();
			var sequenceId = _idGenerator.Next();
			
			return _awaitingHciVersionRequestRsp.Start<EngWipro.HciVersionRequestRsp>(sequenceId, timeout,
				() => EngWipro.SendHciVersionRequestReq(this, sequenceId)
			);
		}
		
		public override void HandleMessage(IStreamReader msg) {
			if (LinkId > 0) {
				EngWipro.HandleMessage(this, msg, _log);
			}
			else {
				_log.Info("Spurious message (EngWipro)", null);
			}
		}
		
		public override void CancelPendingResponses(Exception reason) {
			_awaitingPseudoRandomNoiseTxRsp.Cancel(reason);
			_awaitingHciRequestRsp.Cancel(reason);
			_awaitingHciInfoRequestRsp.Cancel(reason);
			_awaitingHciVersionRequestRsp.Cancel(reason);
		}
		
		public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks) {
			Guard.ArgumentNotNull(callbacks, "callbacks");
			lock (_callbacksPool) {
				_callbacksPool.Add(SafeCast<IEngWiproMasterCallbacks>(callbacks));
			}
		}
		
		public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks) {
			Guard.ArgumentNotNull(callbacks, "callbacks");
			lock (_callbacksPool) {
				_callbacksPool.Remove(SafeCast<IEngWiproMasterCallbacks>(callbacks));
			}
		}
		
		public override void TearDown(int timeout) {
			lock (_callbacksPool) {
				_callbacksPool.Clear();
			}
			
			base.TearDown(timeout);
		}

		bool IEngWiproMessageHandler.TryHandlePseudoRandomNoiseTxReq(EngWipro.PseudoRandomNoiseTxReq msg) {
			return false;
		}
		bool IEngWiproMessageHandler.TryHandleHciRequestReq(EngWipro.HciRequestReq msg) {
			return false;
		}
		bool IEngWiproMessageHandler.TryHandleHciInfoRequestReq(EngWipro.HciInfoRequestReq msg) {
			return false;
		}
		bool IEngWiproMessageHandler.TryHandleHciVersionRequestReq(EngWipro.HciVersionRequestReq msg) {
			return false;
		}
		
		bool IEngWiproMessageHandler.TryHandlePseudoRandomNoiseTxRsp(EngWipro.PseudoRandomNoiseTxRsp msg) {
			return _awaitingPseudoRandomNoiseTxRsp.Set(_log, msg.sequenceId, msg);
		}
		bool IEngWiproMessageHandler.TryHandleHciRequestRsp(EngWipro.HciRequestRsp msg) {
			return _awaitingHciRequestRsp.Set(_log, msg.sequenceId, msg);
		}
		bool IEngWiproMessageHandler.TryHandleHciInfoRequestRsp(EngWipro.HciInfoRequestRsp msg) {
			return _awaitingHciInfoRequestRsp.Set(_log, msg.sequenceId, msg);
		}
		bool IEngWiproMessageHandler.TryHandleHciVersionRequestRsp(EngWipro.HciVersionRequestRsp msg) {
			return _awaitingHciVersionRequestRsp.Set(_log, msg.sequenceId, msg);
		}

		private static T SafeCast<T>(object value) where T : class {
			Guard.ArgumentNotNull(value, "value");
			var typedValue = value as T;
			if (typedValue == null) {
				throw new ArgumentException(
					Format.Invariant("expected: instaces of type '{0}', received: '{1}'", 
						typeof(T).Name,
						value.GetType().Name
					)
				);
			}
			return typedValue;
		}
	}
}
