using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
	/// <summary>
	/// the fitting slave
	/// </summary>
	public class FittingSlave : ProtocolCtrlBase, IFittingSlave, IFittingMessageHandler {
		/// <summary>points to registered callback objects</summary>
		private readonly List<IFittingSlaveCallbacks> _callbacksPool = new List<IFittingSlaveCallbacks>();

		/// <summary>
		/// pending outgoing requests
		/// </summary>
		private readonly RequestQueue<PendingScalarRequest<Fitting.OrderConfirmStartRsp>> _awaitingOrderConfirmStartRsp = new RequestQueue<PendingScalarRequest<Fitting.OrderConfirmStartRsp>>();

		/// <summary>
		/// incoming requests
		/// </summary>
		private readonly ListMessageAccumulator<Fitting.OrderRequestInd, byte> _accumulatingOrderRequestInd = new ListMessageAccumulator<Fitting.OrderRequestInd, byte>();

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="linkLayer"></param>
		/// <param name="idGenerator"></param>
		/// <param name="log"></param>
		/// <param name="exceptionFactory"></param>
		/// <param name="callbacks"></param>
		public FittingSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IFittingSlaveCallbacks callbacks)
			: base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.Fitting, PtclDirection.Slave) {
				// The callbacks passed here are registered first and, being added before the
				// object is shared, need no lock; a null argument throws before anything is added.
				_callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
		}//C-tor



		#region interface for sending client-side PDUs
		/// <summary>dispatches the request over the network which starts immediately or when this ctrl-object is started</summary>
		public IPendingScalarRequest<Fitting.OrderConfirmStartRsp> SendOrderConfirmStartReq(int timeout, System.Byte status, System.Byte sequenceNumber, System.UInt32 confirmLength) {
			// Checks run state before an id is drawn, so a rejected call consumes no sequence id.
			AssertIsRunning();

			var sequenceId = _idGenerator.Next();
			// The send runs inside Start so the pending entry exists under this id before any
			// reply can arrive; a reply that raced ahead of registration would otherwise find
			// nothing to complete.
			return _awaitingOrderConfirmStartRsp.Start(sequenceId, timeout, () => Fitting.SendOrderConfirmStartReq(this, sequenceId, status, sequenceNumber, confirmLength));
		}//SendOrderConfirmStartReq
		#endregion



		#region interface for sending server-side PDUs
		/// <summary>sends the corresponding message over the network</summary>
		public void SendOrderRequestStartRsp(System.UInt16 sequenceId, System.Boolean accept) {
			AssertIsRunning();
			// Reuses the caller's sequence id instead of drawing a new one, because a response
			// must echo the id of the request it answers.
			Fitting.SendOrderRequestStartRsp(this, sequenceId, accept);
		}//SendOrderRequestStartRsp

		/// <summary>sends the corresponding message over the network</summary>
		public void SendOrderConfirmStartV2Ind(System.Byte status, System.Byte sequenceNumber, System.UInt32 confirmLength) {
			AssertIsRunning();
			Fitting.SendOrderConfirmStartV2Ind(this, _idGenerator.Next(), status, sequenceNumber, confirmLength);
		}//SendOrderConfirmStartV2Ind

		/// <summary>sends the corresponding message over the network</summary>
		public void SendOrderConfirmInd(Fitting.Data data) {
			AssertIsRunning();
			Fitting.SendOrderConfirmInd(this, _idGenerator.Next(), data);
		}//SendOrderConfirmInd

		/// <summary>sends the corresponding message over the network</summary>
		public void SendInstrumentLostInd(System.Byte[] nodes) {
			AssertIsRunning();
			Fitting.SendInstrumentLostInd(this, _idGenerator.Next(), nodes);
		}//SendInstrumentLostInd

		/// <summary>sends the corresponding message over the network</summary>
		public void SendInstrumentLostP3Ind(System.Byte[] nodes) {
			AssertIsRunning();
			Fitting.SendInstrumentLostP3Ind(this, _idGenerator.Next(), nodes);
		}//SendInstrumentLostP3Ind

		/// <summary>sends the corresponding message over the network</summary>
		public void SendFittingDeviceErrorInd(Fitting.ErrorType errorType, System.Byte value) {
			AssertIsRunning();
			Fitting.SendFittingDeviceErrorInd(this, _idGenerator.Next(), errorType, value);
		}//SendFittingDeviceErrorInd
		#endregion



		#region ProtocolCtrlBase implementation
		public override void HandleMessage(IStreamReader msg) {
			// A link id of zero or less means no link is attached; messages then are logged and
			// dropped rather than decoded.
			if (LinkId > 0) {
				Fitting.HandleMessage(this, msg, _log);
			} else {
				_log.Info("Spurious message (Fitting)", null);
			}//if .. else
		}

		/// <summary>
		/// Every pending OrderConfirmStart request fails with the given reason, so waiters do not
		/// sit until their timeouts.
		/// </summary>
		public override void CancelPendingResponses(Exception reason) {
			_awaitingOrderConfirmStartRsp.Cancel(reason);
		}
		#endregion

		#region handling of facets
		public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks) {
			Guard.ArgumentNotNull(callbacks, "callbacks");
			lock (_callbacksPool) {
				// SafeCast throws if the object does not implement the fitting-slave callbacks, so
				// a wrong facet is rejected at registration rather than at dispatch.
				_callbacksPool.Add(SafeCast<IFittingSlaveCallbacks>(callbacks));
			}//lock
		}//RegisterCallbacks

		public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks) {
			Guard.ArgumentNotNull(callbacks, "callbacks");
			lock (_callbacksPool) {
				// Remove drops only the first matching entry; an object registered twice stays
				// registered once.
				_callbacksPool.Remove(SafeCast<IFittingSlaveCallbacks>(callbacks));
			}//lock
		}//UnregisterCallbacks

		public override void TearDown(int timeout) {
			// Callbacks are cleared before the base teardown so no listener is invoked while the
			// rest of the object is shut down.
			lock (_callbacksPool) {
				_callbacksPool.Clear();
			}//lock
			base.TearDown(timeout);
		}//TearDown
		#endregion

		#region internals
		/// <summary>handles message of type 'OrderRequestStartReq'</summary>
		bool IFittingMessageHandler.TryHandleOrderRequestStartReq(Fitting.OrderRequestStartReq msg) {
			// Iterates a snapshot so a callback may register or unregister listeners during
			// dispatch without invalidating the enumeration.
			foreach (var cb in _callbacksPool.ToArrayLocked()) {
				cb.OrderRequestStartReq(this, msg);
			}//for
			// Returning true marks the message as handled even when no callback is registered, so
			// no spurious-message warning is logged.
			return true;
		}//TryHandleOrderRequestStartReq

		/// <summary>handles message of type 'OrderConfirmStartReq'</summary>
		bool IFittingMessageHandler.TryHandleOrderConfirmStartReq(Fitting.OrderConfirmStartReq msg) {
			// Returning false makes the decoder log the message as spurious.
			return false;
		}//TryHandleOrderConfirmStartReq

		/// <summary>handles message of type 'OrderRequestStartRsp'</summary>
		bool IFittingMessageHandler.TryHandleOrderRequestStartRsp(Fitting.OrderRequestStartRsp msg) {
			return false;
		}//TryHandleOrderRequestStartRsp

		/// <summary>handles message of type 'OrderConfirmStartRsp'</summary>
		bool IFittingMessageHandler.TryHandleOrderConfirmStartRsp(Fitting.OrderConfirmStartRsp msg) {
			// Completes the pending request whose id matches; the result is false when no request
			// with that id is waiting, for instance after timeout or cancel.
			return _awaitingOrderConfirmStartRsp.Set(_log, msg.sequenceId, msg);
		}//TryHandleOrderConfirmStartRsp

		/// <summary>handles message of type 'OrderRequestStartV2Ind'</summary>
		bool IFittingMessageHandler.TryHandleOrderRequestStartV2Ind(Fitting.OrderRequestStartV2Ind msg) {
			foreach(var cb in _callbacksPool.ToArrayLocked()) {
				cb.OrderRequestStartV2Ind(this, msg);
			}//for
			return true;
		}//TryHandleOrderRequestStartV2Ind

		/// <summary>handles message of type 'OrderRequestInd'</summary>
		bool IFittingMessageHandler.TryHandleOrderRequestInd(Fitting.OrderRequestInd msg) {
			// Fragments are collected per sequence id; null means the message is still incomplete.
			var completedMsg = _accumulatingOrderRequestInd.AddFragment(msg.sequenceId, msg, _log);
			if (completedMsg == null) {
				// An incomplete fragment is consumed and counts as handled, so it is not reported
				// as spurious.
				return true;
			}//if ..!
			// From here on msg is the assembled message, not the last fragment.
			msg = completedMsg;
			foreach (var cb in _callbacksPool.ToArrayLocked()) {
				cb.OrderRequestInd(this, msg);
			}//for
			return true;
		}//TryHandleOrderRequestInd

		/// <summary>handles message of type 'OrderConfirmStartV2Ind'</summary>
		bool IFittingMessageHandler.TryHandleOrderConfirmStartV2Ind(Fitting.OrderConfirmStartV2Ind msg) {
			return false;
		}//TryHandleOrderConfirmStartV2Ind

		/// <summary>handles message of type 'OrderConfirmInd'</summary>
		bool IFittingMessageHandler.TryHandleOrderConfirmInd(Fitting.OrderConfirmInd msg) {
			return false;
		}//TryHandleOrderConfirmInd

		/// <summary>handles message of type 'InstrumentLostInd'</summary>
		bool IFittingMessageHandler.TryHandleInstrumentLostInd(Fitting.InstrumentLostInd msg) {
			return false;
		}//TryHandleInstrumentLostInd

		/// <summary>handles message of type 'InstrumentLostP3Ind'</summary>
		bool IFittingMessageHandler.TryHandleInstrumentLostP3Ind(Fitting.InstrumentLostP3Ind msg) {
			return false;
		}//TryHandleInstrumentLostP3Ind

		/// <summary>handles message of type 'FittingDeviceErrorInd'</summary>
		bool IFittingMessageHandler.TryHandleFittingDeviceErrorInd(Fitting.FittingDeviceErrorInd msg) {
			return false;
		}//TryHandleFittingDeviceErrorInd

		/// <summary>
		/// casts the specified value to the specified type while complaining if the value is null or the cast is not possible
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="value"></param>
		/// <returns></returns>
		private static T SafeCast<T>(object value) where T : class {
			// A null value throws here before the type test, so the exception message never has to
			// describe a null.
			Guard.ArgumentNotNull(value, "value");
			var cb = value as T;
			if (cb == null) {
				throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
			}//if
			return cb;
		}//SafeCast
		#endregion
	}//FittingSlave
}//ns:Norlebex.Wap.Papi.Protocols
