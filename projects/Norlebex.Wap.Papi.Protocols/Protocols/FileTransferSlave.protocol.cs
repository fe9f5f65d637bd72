/*
 * Implements the answering side of the file-transfer protocol. Each incoming request and each
 * fragment indication is passed on to every registered callback. The Send methods transmit
 * responses with the sequence id that the caller supplies, so no id is generated here. No response
 * is ever awaited, so there is nothing to cancel. The callback pool is locked while it is changed
 * and is emptied at teardown.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class FileTransferSlave : ProtocolCtrlBase, IFileTransferSlave, IFileTransferMessageHandler
    {
        // * * * Construction and fields

        #region

        readonly List<IFileTransferSlaveCallbacks> _callbacksPool = new List<IFileTransferSlaveCallbacks>();

        public FileTransferSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory,IFileTransferSlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.FileTransfer, PtclDirection.Slave)
        {
            // The constructor's callbacks start the pool; null is handed to Guard.ArgumentNotNull
            // before being added.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        #endregion

        // * * * Implementation of IFileTransferSlave

        #region

        public void SendGetSupportedFileTypesRsp(UInt16 sequenceId, Wap.Papi.Protocols.FileTransfer.GetSupportedFileTypesStatus status, Papi.Protocols.FileTransfer.FileTypeList fileTypes)
        {
            AssertIsRunning();

            // No id is drawn: sequenceId comes from the caller and is written into the response as
            // given.
            FileTransfer.SendGetSupportedFileTypesRsp(this, sequenceId, status, fileTypes);
        }

        public void SendStartTransferRsp(UInt16 sequenceId, FileTransfer.StartTransferStatus status, UInt32 finishTransferProcessingTimeMs)
        {
            AssertIsRunning();

            FileTransfer.SendStartTransferRsp(this, sequenceId, status, finishTransferProcessingTimeMs);
        }

        public void SendFinishTransferRsp(UInt16 sequenceId, FileTransfer.FinishTransferStatus status)
        {
            AssertIsRunning();

            FileTransfer.SendFinishTransferRsp(this, sequenceId, status);
        }

        /// <summary>
        /// lastProcessedFragment is passed on unchanged together with the status.
        /// </summary>
        public void SendGetPendingTransferStatusRsp(UInt16 sequenceId, Wap.Papi.Protocols.FileTransfer.PendingTransferStatus status, UInt32 lastProcessedFragment)
        {
            AssertIsRunning();

            FileTransfer.SendGetPendingTransferStatusRsp(this, sequenceId, status, lastProcessedFragment);
        }

        #endregion

        // * * * Implementation of IProtocolCtrl

        #region

        public override void HandleMessage(IStreamReader msg)
        {
            // Incoming messages are decoded only when LinkId is greater than zero; otherwise they
            // are logged and dropped.
            if (LinkId > 0)
                FileTransfer.HandleMessage(this, msg, _log);
            else
                _log.Info("Spurious message (FileTransfer)");
        }

        /// <summary>
        /// Left empty because this side opens no awaited requests.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            // Type-checked registration under the list lock; the same callback may be added twice
            // and is then called twice per message.
            lock (_callbacksPool)
                _callbacksPool.Add(SafeCast<IFileTransferSlaveCallbacks>(callbacks));
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            // Only the first matching entry is removed.
            lock (_callbacksPool)
                _callbacksPool.Remove(SafeCast<IFileTransferSlaveCallbacks>(callbacks));
        }

        public override void TearDown(int timeout)
        {
            // Clearing first means later dispatches find an empty pool.
            lock (_callbacksPool)
                _callbacksPool.Clear();
            
            base.TearDown(timeout);
        }
        #endregion

        // * * * Implementation of IFileTransferMessageHandler

        #region

        bool IFileTransferMessageHandler.TryHandleGetSupportedFileTypesReq(FileTransfer.GetSupportedFileTypesReq msg)
        {
            // The loop goes over the array from ToArrayLocked instead of the list itself; true is
            // returned even when the pool is empty and no callback runs.
            foreach (var cb in _callbacksPool.ToArrayLocked())
                cb.GetSupportedFileTypesReq(this, msg);

            return true;
        }

        bool IFileTransferMessageHandler.TryHandleStartTransferReq(FileTransfer.StartTransferReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
                cb.StartTransferReq(this, msg);

            return true;
        }

        bool IFileTransferMessageHandler.TryHandleFinishTransferReq(FileTransfer.FinishTransferReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
                cb.FinishTransferReq(this, msg);

            return true;
        }

        bool IFileTransferMessageHandler.TryHandleGetPendingTransferStatusReq(FileTransfer.GetPendingTransferStatusReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
                cb.GetPendingTransferStatusReq(this, msg);

            return true;
        }

        bool IFileTransferMessageHandler.TryHandleGetSupportedFileTypesRsp(FileTransfer.GetSupportedFileTypesRsp msg)
        {
            // Responses are never expected on this side, so false reports them as not handled.
            return false;
        }

        bool IFileTransferMessageHandler.TryHandleStartTransferRsp(FileTransfer.StartTransferRsp msg)
        {
            return false;
        }

        bool IFileTransferMessageHandler.TryHandleFinishTransferRsp(FileTransfer.FinishTransferRsp msg)
        {
            return false;
        }

        bool IFileTransferMessageHandler.TryHandleGetPendingTransferStatusRsp(FileTransfer.GetPendingTransferStatusRsp msg)
        {
            return false;
        }

        bool IFileTransferMessageHandler.TryHandleFragmentInd(FileTransfer.FragmentInd msg)
        {
            // Every fragment is passed on at once, as it arrives; nothing is reassembled here.
            foreach (var cb in _callbacksPool.ToArrayLocked())
                cb.FragmentInd(this, msg);

            return true;
        }
        #endregion

        private static T SafeCast<T>(object value) where T : class
        {
            // The guard has to run before the cast because the error message uses value.GetType().
            Guard.ArgumentNotNull(value, "value");

            var casted = value as T;

            // A wrong type makes the as cast return null, and an ArgumentException then names both
            // types.
            if (casted == null)
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));

            return casted;
        }
    }
}
