/*
 * Serves the slave side of the EngBluetooth protocol: incoming requests reach the TryHandle*Req
 * methods through EngBluetooth.HandleMessage and go to every registered callback. Replies go out
 * through the Send*Rsp methods, which callers invoke with the request's sequence id. No requests
 * are sent from here, so there are no pending queues and CancelPendingResponses has nothing to do.
 * The callback list is shared between registration calls and dispatch, is guarded by a lock on the
 * list, and is emptied by TearDown before the base teardown.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class EngBluetoothSlave : ProtocolCtrlBase, IEngBluetoothSlave, IEngBluetoothMessageHandler
    {
        private readonly List<IEngBluetoothSlaveCallbacks> _callbacksPool = new List<IEngBluetoothSlaveCallbacks>();

        public EngBluetoothSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IEngBluetoothSlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngBluetooth, PtclDirection.Slave)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// The slave keeps no record of received requests, so the caller must pass the sequenceId
        /// from the matching request. The master side pairs a response with its pending entry only
        /// by that id. Nothing here checks that such a request arrived or that it gets only one
        /// answer.
        /// </summary>
        public void SendSetPsKeyRsp(ushort sequenceId, EngBluetooth.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngBluetooth.SendSetPsKeyRsp(this, sequenceId, executeResult);
        }

        /// <summary>
        /// data is forwarded as given; nothing here compares its size with the length the request
        /// asked for.
        /// </summary>
        public void SendGetPsKeyRsp(ushort sequenceId, EngBluetooth.ExecuteResult executeResult, byte[] data)
        {
            AssertIsRunning();
            EngBluetooth.SendGetPsKeyRsp(this, sequenceId, executeResult, data);
        }

        /// <summary>
        /// Two status values go out: executeResult and the outcome of the pairing operation itself.
        /// </summary>
        public void SendStartPairingModeRsp(ushort sequenceId, EngBluetooth.ExecuteResult executeResult, EngBluetooth.Result result)
        {
            AssertIsRunning();
            EngBluetooth.SendStartPairingModeRsp(this, sequenceId, executeResult, result);
        }

        public void SendIsPairingModeActiveRsp(ushort sequenceId, EngBluetooth.ExecuteResult executeResult, bool result)
        {
            AssertIsRunning();
            EngBluetooth.SendIsPairingModeActiveRsp(this, sequenceId, executeResult, result);
        }

        public void SendGetBcFeatureLevelRsp(ushort sequenceId, EngBluetooth.ExecuteResult executeResult, byte featureLevel)
        {
            AssertIsRunning();
            EngBluetooth.SendGetBcFeatureLevelRsp(this, sequenceId, executeResult, featureLevel);
        }

        public void SendSetBcFeatureLevelRsp(ushort sequenceId, EngBluetooth.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngBluetooth.SendSetBcFeatureLevelRsp(this, sequenceId, executeResult);
        }

        public void SendStopPairingModeRsp(ushort sequenceId, EngBluetooth.ExecuteResult executeResult, EngBluetooth.Result result)
        {
            AssertIsRunning();
            EngBluetooth.SendStopPairingModeRsp(this, sequenceId, executeResult, result);
        }

        /// <summary>
        /// Same guard as on the master side: without a positive LinkId the message is logged and
        /// dropped, and no callback runs.
        /// </summary>
        public override void HandleMessage(IStreamReader msg)
        {
            if (LinkId > 0) EngBluetooth.HandleMessage(this, msg, _log);
            else _log.Info("Spurious message (EngBluetooth)");
        }

        /// <summary>
        /// Empty because this side sends only responses and holds no requests that wait for an
        /// answer.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        }

        /// <summary>
        /// Only IEngBluetoothSlaveCallbacks objects are accepted, and a duplicate registration
        /// stores the object twice, so it also receives each request twice.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) _callbacksPool.Add(SafeCast<IEngBluetoothSlaveCallbacks>(callbacks));
        }

        /// <summary>
        /// Removes only the first matching entry, and an absent object is ignored without error.
        /// </summary>
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool) _callbacksPool.Remove(SafeCast<IEngBluetoothSlaveCallbacks>(callbacks));
        }

        /// <summary>
        /// Once the pool is cleared, each later request dispatch takes an empty snapshot, so it is
        /// still reported handled but reaches no callback.
        /// </summary>
        public override void TearDown(int timeout)
        {
            lock (_callbacksPool) _callbacksPool.Clear();
            base.TearDown(timeout);
        }

        #region Implementation of IEngBluetoothMessageHandler

        bool IEngBluetoothMessageHandler.TryHandleSetPsKeyReq(EngBluetooth.SetPsKeyReq msg)
        {
            // A snapshot copy is iterated outside the lock, so a callback may register or
            // unregister handlers without breaking the loop. A handler added during dispatch does
            // not see the current message. An exception thrown by one handler stops the remaining
            // ones.
            foreach (var c in _callbacksPool.ToArrayLocked()) c.SetPsKeyReq(this, msg);
            // true is returned even when the pool is empty, so the dispatcher treats the request
            // as handled whether or not any callback saw it.
            return true;
        }

        bool IEngBluetoothMessageHandler.TryHandleGetPsKeyReq(EngBluetooth.GetPsKeyReq msg)
        {
            // Same snapshot dispatch as TryHandleSetPsKeyReq, and the same result of true with no
            // callbacks registered.
            foreach (var c in _callbacksPool.ToArrayLocked()) c.GetPsKeyReq(this, msg);
            return true;
        }

        bool IEngBluetoothMessageHandler.TryHandleStartPairingModeReq(EngBluetooth.StartPairingModeReq msg)
        {
            foreach (var c in _callbacksPool.ToArrayLocked()) c.StartPairingModeReq(this, msg);
            return true;
        }

        bool IEngBluetoothMessageHandler.TryHandleIsPairingModeActiveReq(EngBluetooth.IsPairingModeActiveReq msg)
        {
            foreach (var c in _callbacksPool.ToArrayLocked()) c.IsPairingModeActiveReq(this, msg);
            return true;
        }

        bool IEngBluetoothMessageHandler.TryHandleGetBcFeatureLevelReq(EngBluetooth.GetBcFeatureLevelReq msg)
        {
            foreach (var c in _callbacksPool.ToArrayLocked()) c.GetBcFeatureLevelReq(this, msg);
            return true;
        }

        bool IEngBluetoothMessageHandler.TryHandleSetBcFeatureLevelReq(EngBluetooth.SetBcFeatureLevelReq msg)
        {
            foreach (var c in _callbacksPool.ToArrayLocked()) c.SetBcFeatureLevelReq(this, msg);
            return true;
        }

        bool IEngBluetoothMessageHandler.TryHandleStopPairingModeReq(EngBluetooth.StopPairingModeReq msg)
        {
            foreach (var c in _callbacksPool.ToArrayLocked()) c.StopPairingModeReq(this, msg);
            return true;
        }

        /// <summary>
        /// The slave never sends requests, so each incoming response kind is declined by returning
        /// false to the dispatcher.
        /// </summary>
        bool IEngBluetoothMessageHandler.TryHandleSetPsKeyRsp(EngBluetooth.SetPsKeyRsp msg)
        {
            return false;
        }

        bool IEngBluetoothMessageHandler.TryHandleGetPsKeyRsp(EngBluetooth.GetPsKeyRsp msg)
        {
            return false;
        }

        bool IEngBluetoothMessageHandler.TryHandleStartPairingModeRsp(EngBluetooth.StartPairingModeRsp msg)
        {
            return false;
        }

        bool IEngBluetoothMessageHandler.TryHandleIsPairingModeActiveRsp(EngBluetooth.IsPairingModeActiveRsp msg)
        {
            return false;
        }

        bool IEngBluetoothMessageHandler.TryHandleGetBcFeatureLevelRsp(EngBluetooth.GetBcFeatureLevelRsp msg)
        {
            return false;
        }

        bool IEngBluetoothMessageHandler.TryHandleSetBcFeatureLevelRsp(EngBluetooth.SetBcFeatureLevelRsp msg)
        {
            return false;
        }

        bool IEngBluetoothMessageHandler.TryHandleStopPairingModeRsp(EngBluetooth.StopPairingModeRsp msg)
        {
            return false;
        }

        #endregion

        /// <summary>
        /// Same check as in EngBluetoothMaster: null is rejected first, then any object that is not
        /// a T raises ArgumentException naming the expected and received type names.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var result = value as T;
            if (result == null) throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            return result;
        }
    }
}
