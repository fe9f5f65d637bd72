/*
 * Serves the slave side of the RelayStreamer protocol by fanning each incoming request out to
 * every registered callback object, which answers through the matching Send…Rsp method with the
 * request's sequence id. The constructor seeds the callback list with one required entry.
 * RegisterCallbacks and UnregisterCallbacks change the list later, and TearDown empties it before
 * handing off to the base class. HandleMessage forwards traffic to RelayStreamer, with this object
 * as the message handler, only once a link id is set. Request handlers report true, while the
 * response and key-action indication handlers report false. Every outgoing send first checks that
 * the controller is running.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
	public class RelayStreamerSlave : ProtocolCtrlBase, IRelayStreamerSlave, IRelayStreamerMessageHandler
	{
		/// <summary>
		/// Callback targets for incoming requests. Register, Unregister and TearDown lock on this
		/// list itself, and the constructor adds the first entry before the object is returned.
		/// Because it is a plain List, registering the same object twice makes it receive every
		/// request twice, and one unregister then removes only one of the two entries.
		/// </summary>
		readonly List<IRelayStreamerSlaveCallbacks> _callbacksPool = new List<IRelayStreamerSlaveCallbacks>();

		/// <summary>
		/// Fixes the base controller to the RelayStreamer protocol in the slave direction. The
		/// supplied callbacks object goes through Guard before it is stored, so the list starts
		/// with exactly one entry.
		/// </summary>
		public RelayStreamerSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IRelayStreamerSlaveCallbacks callbacks)
			: base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.RelayStreamer, PtclDirection.Slave)
		{
			_callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
		}

		#region IRelayStreamerSlave Members

		/// <summary>
		/// Every Send…Rsp method follows this shape. AssertIsRunning comes first, so nothing is
		/// handed to RelayStreamer while the controller is stopped. The caller supplies the
		/// sequence id, which should be the one taken from the request being answered.
		/// </summary>
		public void SendIsNeckloopPluggedRsp(ushort sequenceId, RelayStreamer.Result status, bool plugged)
		{
			AssertIsRunning();
			RelayStreamer.SendIsNeckloopPluggedRsp(this, sequenceId, status, plugged);
		}

		public void SendIsRcFunctionEnabledRsp(ushort sequenceId, RelayStreamer.Result status, bool enabled)
		{
			AssertIsRunning();
			RelayStreamer.SendIsRcFunctionEnabledRsp(this, sequenceId, status, enabled);
		}

		public void SendGetFittingBlobInfoRsp(ushort sequenceId, RelayStreamer.Result status, RelayStreamer.Guid info)
		{
			AssertIsRunning();
			RelayStreamer.SendGetFittingBlobInfoRsp(this, sequenceId, status, info);
		}

		public void SendGetFittingBlobRsp(ushort sequenceId, RelayStreamer.Result status, RelayStreamer.Blob blob)
		{
			AssertIsRunning();
			RelayStreamer.SendGetFittingBlobRsp(this, sequenceId, status, blob);
		}

		public void SendStartPairingModeRsp(ushort sequenceId, RelayStreamer.Result status)
		{
			AssertIsRunning();
			RelayStreamer.SendStartPairingModeRsp(this, sequenceId, status);
		}

		public void SendIsInPairingModeRsp(ushort sequenceId, RelayStreamer.Result status, bool pairingActive)
		{
			AssertIsRunning();
			RelayStreamer.SendIsInPairingModeRsp(this, sequenceId, status, pairingActive);
		}

		public void SendConfigGetRsp(ushort sequenceId, RelayStreamer.Result status, int configValue)
		{
			AssertIsRunning();
			RelayStreamer.SendConfigGetRsp(this, sequenceId, status, configValue);
		}

		public void SendConfigSetRsp(ushort sequenceId, RelayStreamer.Result status)
		{
			AssertIsRunning();
			RelayStreamer.SendConfigSetRsp(this, sequenceId, status);
		}

		public void SendConfigSaveRsp(ushort sequenceId, RelayStreamer.Result status)
		{
			AssertIsRunning();
			RelayStreamer.SendConfigSaveRsp(this, sequenceId, status);
		}

		public void SendKeysLockRsp(ushort sequenceId, RelayStreamer.Result status)
		{
			AssertIsRunning();
			RelayStreamer.SendKeysLockRsp(this, sequenceId, status);
		}

		public void SendKeysUnlockRsp(ushort sequenceId, RelayStreamer.Result status)
		{
			AssertIsRunning();
			RelayStreamer.SendKeysUnlockRsp(this, sequenceId, status);
		}

		/// <summary>
		/// Unlike the other responses, this one carries no result status, only the three version
		/// bytes.
		/// </summary>
		public void SendGetApiVersionRsp(ushort sequenceId, byte major, byte minor, byte patch)
		{
			AssertIsRunning();
			RelayStreamer.SendGetApiVersionRsp(this, sequenceId, major, minor, patch);
		}

		public void SendRebootDeviceRsp(ushort sequenceId, RelayStreamer.Result status)
		{
			AssertIsRunning();
			RelayStreamer.SendRebootDeviceRsp(this, sequenceId, status);
		}

		/// <summary>
		/// The byte array is passed through to RelayStreamer exactly as the caller gives it, with
		/// no length or null check here.
		/// </summary>
		public void SendConfigGetStringRsp(ushort sequenceId, RelayStreamer.Result status, byte[] configValue)
		{
			AssertIsRunning();
			RelayStreamer.SendConfigGetStringRsp(this, sequenceId, status, configValue);
		}

		public void SendConfigSetStringRsp(ushort sequenceId, RelayStreamer.Result status)
		{
			AssertIsRunning();
			RelayStreamer.SendConfigSetStringRsp(this, sequenceId, status);
		}

		public void SendIsConfigChangeableRsp(ushort sequenceId, RelayStreamer.Result status, bool isChangeable)
		{
			AssertIsRunning();
			RelayStreamer.SendIsConfigChangeableRsp(this, sequenceId, status, isChangeable);
		}

		public void SendIsKeysLockedRsp(ushort sequenceId, RelayStreamer.Result status, bool locked)
		{
			AssertIsRunning();
			RelayStreamer.SendIsKeysLockedRsp(this, sequenceId, status, locked);
		}

		/// <summary>
		/// This indication is unsolicited, so there is no request id to echo. Each call draws a
		/// fresh id from _idGenerator, and every call therefore consumes one id.
		/// </summary>
		public void SendKeysActionInd(RelayStreamer.KeyAction keyAction)
		{
			AssertIsRunning();
			RelayStreamer.SendKeysActionInd(this, _idGenerator.Next(), keyAction);
		}

		#endregion

		#region ProtocolCtrlBase Members

		/// <summary>
		/// A LinkId of zero or below means no link is bound yet. Anything arriving then is logged
		/// and dropped rather than decoded or thrown, so stray traffic cannot reach callbacks that
		/// expect a live link.
		/// </summary>
		public override void HandleMessage(IStreamReader msg)
		{
			if (LinkId > 0)
			{
				RelayStreamer.HandleMessage(this, msg, _log);
			}
			else
			{
				// gracefully ignore spurious message
				_log.Info("Spurious message (RelayStreamer)", null);
			}
		}

		/// <summary>
		/// This side only sends responses and an indication, and none of them waits on a reply, so
		/// there is no pending state to cancel.
		/// </summary>
		public override void CancelPendingResponses(Exception reason) {}

		/// <summary>
		/// The argument is checked for null before SafeCast runs. A callbacks object of the wrong
		/// type therefore fails with an ArgumentException, and the list only ever holds
		/// IRelayStreamerSlaveCallbacks instances.
		/// </summary>
		public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
		{
			Guard.ArgumentNotNull(callbacks, "callbacks");
			lock (_callbacksPool)
			{
				_callbacksPool.Add(SafeCast<IRelayStreamerSlaveCallbacks>(callbacks));
			}
		}

		/// <summary>
		/// Removing an object that was never registered leaves the list unchanged, because the bool
		/// returned by List.Remove is ignored. A wrongly typed object throws from SafeCast instead
		/// of being silently ignored.
		/// </summary>
		public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
		{
			Guard.ArgumentNotNull(callbacks, "callbacks");
			lock (_callbacksPool)
			{
				_callbacksPool.Remove(SafeCast<IRelayStreamerSlaveCallbacks>(callbacks));
			}
		}

		/// <summary>
		/// The list is cleared before the base teardown, so requests dispatched afterwards reach no
		/// callbacks. A dispatch that already took its snapshot still runs on the old entries.
		/// </summary>
		public override void TearDown(int timeout)
		{
			lock (_callbacksPool)
			{
				_callbacksPool.Clear();
			}
			base.TearDown(timeout);
		}

		#endregion

		#region IRelayStreamerMessageHandler Members

		bool IRelayStreamerMessageHandler.TryHandleIsNeckloopPluggedReq(RelayStreamer.IsNeckloopPluggedReq msg)
		{
			// Iterates a snapshot taken with ToArray so a handler that registers or unregisters
			// callbacks during dispatch does not modify the list being enumerated. The snapshot
			// itself is taken under the lock that guards the list elsewhere. Every registered
			// handler receives the request, so each may send its own response for the same
			// sequence id.
			foreach (var callbacks in _callbacksPool.ToArrayLocked())
			{
				callbacks.IsNeckloopPluggedReq(this, msg);
			}
			return true;
		}

		/// <summary>
		/// Like every request handler here, this returns true even when the list is empty. An
		/// unanswered request is therefore still reported as handled rather than passed on.
		/// </summary>
		bool IRelayStreamerMessageHandler.TryHandleIsRcFunctionEnabledReq(RelayStreamer.IsRcFunctionEnabledReq msg)
		{
			foreach (var callbacks in _callbacksPool.ToArrayLocked())
			{
				callbacks.IsRcFunctionEnabledReq(this, msg);
			}
			return true;
		}

		bool IRelayStreamerMessageHandler.TryHandleGetFittingBlobInfoReq(RelayStreamer.GetFittingBlobInfoReq msg)
		{
			foreach (var callbacks in _callbacksPool.ToArrayLocked())
			{
				callbacks.GetFittingBlobInfoReq(this, msg);
			}
			return true;
		}

		bool IRelayStreamerMessageHandler.TryHandleGetFittingBlobReq(RelayStreamer.GetFittingBlobReq msg)
		{
			foreach (var callbacks in _callbacksPool.ToArrayLocked())
			{
				callbacks.GetFittingBlobReq(this, msg);
			}
			return true;
		}

		bool IRelayStreamerMessageHandler.TryHandleStartPairingModeReq(RelayStreamer.StartPairingModeReq msg)
		{
			foreach (var callbacks in _callbacksPool.ToArrayLocked())
			{
				callbacks.StartPairingModeReq(this, msg);
			}
			return true;
		}

		bool IRelayStreamerMessageHandler.TryHandleIsInPairingModeReq(RelayStreamer.IsInPairingModeReq msg)
		{
			foreach (var callbacks in _callbacksPool.ToArrayLocked())
			{
				callbacks.IsInPairingModeReq(this, msg);
			}
			return true;
		}

		bool IRelayStreamerMessageHandler.TryHandleConfigGetReq(RelayStreamer.ConfigGetReq msg)
		{
			foreach (var callbacks in _callbacksPool.ToArrayLocked())
			{
				callbacks.ConfigGetReq(this, msg);
			}
			return true;
		}

		bool IRelayStreamerMessageHandler.TryHandleConfigSetReq(RelayStreamer.ConfigSetReq msg)
		{
			foreach (var callbacks in _callbacksPool.ToArrayLocked())
			{
				callbacks.ConfigSetReq(this, msg);
			}
			return true;
		}

		bool IRelayStreamerMessageHandler.TryHandleConfigSaveReq(RelayStreamer.ConfigSaveReq msg)
		{
			foreach (var callbacks in _callbacksPool.ToArrayLocked())
			{
				callbacks.ConfigSaveReq(this, msg);
			}
			return true;
		}

		bool IRelayStreamerMessageHandler.TryHandleKeysLockReq(RelayStreamer.KeysLockReq msg)
		{
			foreach (var callbacks in _callbacksPool.ToArrayLocked())
			{
				callbacks.KeysLockReq(this, msg);
			}
			return true;
		}

		bool IRelayStreamerMessageHandler.TryHandleKeysUnlockReq(RelayStreamer.KeysUnlockReq msg)
		{
			foreach (var callbacks in _callbacksPool.ToArrayLocked())
			{
				callbacks.KeysUnlockReq(this, msg);
			}
			return true;
		}

		bool IRelayStreamerMessageHandler.TryHandleGetApiVersionReq(RelayStreamer.GetApiVersionReq msg)
		{
			foreach (var callbacks in _callbacksPool.ToArrayLocked())
			{
				callbacks.GetApiVersionReq(this, msg);
			}
			return true;
		}

		bool IRelayStreamerMessageHandler.TryHandleRebootDeviceReq(RelayStreamer.RebootDeviceReq msg)
		{
			foreach (var callbacks in _callbacksPool.ToArrayLocked())
			{
				callbacks.RebootDeviceReq(this, msg);
			}
			return true;
		}

		bool IRelayStreamerMessageHandler.TryHandleConfigGetStringReq(RelayStreamer.ConfigGetStringReq msg)
		{
			foreach (var callbacks in _callbacksPool.ToArrayLocked())
			{
				callbacks.ConfigGetStringReq(this, msg);
			}
			return true;
		}

		bool IRelayStreamerMessageHandler.TryHandleConfigSetStringReq(RelayStreamer.ConfigSetStringReq msg)
		{
			foreach (var callbacks in _callbacksPool.ToArrayLocked())
			{
				callbacks.ConfigSetStringReq(this, msg);
			}
			return true;
		}

		bool IRelayStreamerMessageHandler.TryHandleIsConfigChangeableReq(RelayStreamer.IsConfigChangeableReq msg)
		{
			foreach (var callbacks in _callbacksPool.ToArrayLocked())
			{
				callbacks.IsConfigChangeableReq(this, msg);
			}
			return true;
		}

		bool IRelayStreamerMessageHandler.TryHandleIsKeysLockedReq(RelayStreamer.IsKeysLockedReq msg)
		{
			foreach (var callbacks in _callbacksPool.ToArrayLocked())
			{
				callbacks.IsKeysLockedReq(this, msg);
			}
			return true;
		}

		/// <summary>
		/// Each response type returns false, because on the slave side only requests are consumed
		/// and every response is declined.
		/// </summary>
		bool IRelayStreamerMessageHandler.TryHandleIsNeckloopPluggedRsp(RelayStreamer.IsNeckloopPluggedRsp msg) { return false; }

		bool IRelayStreamerMessageHandler.TryHandleIsRcFunctionEnabledRsp(RelayStreamer.IsRcFunctionEnabledRsp msg) { return false; }

		bool IRelayStreamerMessageHandler.TryHandleGetFittingBlobInfoRsp(RelayStreamer.GetFittingBlobInfoRsp msg) { return false; }

		bool IRelayStreamerMessageHandler.TryHandleGetFittingBlobRsp(RelayStreamer.GetFittingBlobRsp msg) { return false; }

		bool IRelayStreamerMessageHandler.TryHandleStartPairingModeRsp(RelayStreamer.StartPairingModeRsp msg) { return false; }

		bool IRelayStreamerMessageHandler.TryHandleIsInPairingModeRsp(RelayStreamer.IsInPairingModeRsp msg) { return false; }

		bool IRelayStreamerMessageHandler.TryHandleConfigGetRsp(RelayStreamer.ConfigGetRsp msg) { return false; }

		bool IRelayStreamerMessageHandler.TryHandleConfigSetRsp(RelayStreamer.ConfigSetRsp msg) { return false; }

		bool IRelayStreamerMessageHandler.TryHandleConfigSaveRsp(RelayStreamer.ConfigSaveRsp msg) { return false; }

		bool IRelayStreamerMessageHandler.TryHandleKeysLockRsp(RelayStreamer.KeysLockRsp msg) { return false; }

		bool IRelayStreamerMessageHandler.TryHandleKeysUnlockRsp(RelayStreamer.KeysUnlockRsp msg) { return false; }

		bool IRelayStreamerMessageHandler.TryHandleGetApiVersionRsp(RelayStreamer.GetApiVersionRsp msg) { return false; }

		bool IRelayStreamerMessageHandler.TryHandleRebootDeviceRsp(RelayStreamer.RebootDeviceRsp msg) { return false; }

		bool IRelayStreamerMessageHandler.TryHandleConfigGetStringRsp(RelayStreamer.ConfigGetStringRsp msg) { return false; }

		bool IRelayStreamerMessageHandler.TryHandleConfigSetStringRsp(RelayStreamer.ConfigSetStringRsp msg) { return false; }

		bool IRelayStreamerMessageHandler.TryHandleIsConfigChangeableRsp(RelayStreamer.IsConfigChangeableRsp msg) { return false; }

		bool IRelayStreamerMessageHandler.TryHandleIsKeysLockedRsp(RelayStreamer.IsKeysLockedRsp msg) { return false; }

		/// <summary>
		/// This indication is also declined here, since this side only sends it through
		/// SendKeysActionInd.
		/// </summary>
		bool IRelayStreamerMessageHandler.TryHandleKeysActionInd(RelayStreamer.KeysActionInd msg) { return false; }

		#endregion

		/// <summary>
		/// Uses as instead of a direct cast, so a type mismatch becomes an ArgumentException naming
		/// both types instead of an InvalidCastException. For example, passing an unrelated
		/// callbacks class reports IRelayStreamerSlaveCallbacks as expected next to that class's
		/// name. The null check runs first, so value.GetType() in the message always has an object
		/// to inspect.
		/// </summary>
		static T SafeCast<T>(object value) where T: class
		{
			Guard.ArgumentNotNull(value, "value");
			var result = value as T;

			if (null == result)
			{
				throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof (T).Name, value.GetType().Name));
			}
			return result;
		}
	}
}
