/*
 * Implements the requesting side of the file-transfer protocol, where requests wait for responses
 * that are matched to them by sequence id. Each Send method first checks that the controller is
 * running, then draws an id from the id generator. It opens an entry in the request queue for that
 * response type and passes the actual send as a delegate. Incoming messages go through
 * FileTransfer.HandleMessage, which calls the TryHandle methods. Those methods complete the queued
 * entry whose id matches the response, and multi-part GetSupportedFileTypes responses are first
 * reassembled by an accumulator. Callbacks are kept in a locked list that is emptied at teardown.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class FileTransferMaster : ProtocolCtrlBase, IFileTransferMaster, IFileTransferMessageHandler
    {
        // * * * Construction and fields

        #region

        readonly List<IFileTransferMasterCallbacks> _callbacksPool = new List<IFileTransferMasterCallbacks>();

        /// <summary>
        /// Fragments of GetSupportedFileTypesRsp collect here until AddFragment yields a complete
        /// message, and only that message reaches _awaitingGetSupportedFileTypesRsp.
        /// </summary>
        readonly ListMessageAccumulator<FileTransfer.GetSupportedFileTypesRsp, FileTransfer.FileType> _accumulatingGetSupportedFileTypesRsp = new ListMessageAccumulator<FileTransfer.GetSupportedFileTypesRsp, FileTransfer.FileType>();
        /// <summary>
        /// There is one queue per awaited response type; each entry is opened by the matching Send
        /// method and later either completed by Set in the matching TryHandle method or cancelled
        /// in CancelPendingResponses.
        /// </summary>
        readonly RequestQueue<PendingScalarRequest<FileTransfer.GetSupportedFileTypesRsp>> _awaitingGetSupportedFileTypesRsp = new RequestQueue<PendingScalarRequest<FileTransfer.GetSupportedFileTypesRsp>>();
        readonly RequestQueue<PendingScalarRequest<FileTransfer.StartTransferRsp>> _awaitingStartTransferRsp = new RequestQueue<PendingScalarRequest<FileTransfer.StartTransferRsp>>();
        readonly RequestQueue<PendingScalarRequest<FileTransfer.FinishTransferRsp>> _awaitingFinishTransferRsp = new RequestQueue<PendingScalarRequest<FileTransfer.FinishTransferRsp>>();
        readonly RequestQueue<PendingScalarRequest<FileTransfer.GetPendingTransferStatusRsp>> _awaitingGetPendingTransferStatusRsp = new RequestQueue<PendingScalarRequest<FileTransfer.GetPendingTransferStatusRsp>>();

        public FileTransferMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory,IFileTransferMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.FileTransfer, PtclDirection.Master)
        {
            // The constructor's callbacks become the first pool entry; a null argument goes
            // through Guard.ArgumentNotNull before the add.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        #endregion

        // * * * Implementation of IFileTransferMaster

        #region

        public IPendingScalarRequest<FileTransfer.GetSupportedFileTypesRsp> SendGetSupportedFileTypesReq(int timeout)
        {
            // This check runs before any id is drawn or any entry is queued.
            AssertIsRunning();

            // The same id keys the queue entry and is written into the request, so the response
            // handler can find the entry through msg.sequenceId.
            var sequenceId = _idGenerator.Next();

            // The send goes in as a delegate, so Start gets the id, the timeout and the
            // transmission together and returns the handle the caller waits on.
            return _awaitingGetSupportedFileTypesRsp.Start(sequenceId, timeout,
                () => FileTransfer.SendGetSupportedFileTypesReq(this, sequenceId));
        }

        public IPendingScalarRequest<FileTransfer.StartTransferRsp> SendStartTransferReq(int timeout, UInt32 size, Wap.Papi.Protocols.FileTransfer.FileType type)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingStartTransferRsp.Start(sequenceId, timeout,
                () => FileTransfer.SendStartTransferReq(this, sequenceId, size, type));
        }

        public IPendingScalarRequest<FileTransfer.FinishTransferRsp> SendFinishTransferReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingFinishTransferRsp.Start(sequenceId, timeout,
                () => FileTransfer.SendFinishTransferReq(this, sequenceId));
        }

        public IPendingScalarRequest<FileTransfer.GetPendingTransferStatusRsp> SendGetPendingTransferStatusReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingGetPendingTransferStatusRsp.Start(sequenceId, timeout,
                () => FileTransfer.SendGetPendingTransferStatusReq(this, sequenceId));
        }

        #endregion

        #region

        public void SendFragmentInd(UInt32 sequenceNbr, byte[] data)
        {
            AssertIsRunning();

            // No response is awaited, so nothing is queued; the drawn id labels only this message
            // and is separate from sequenceNbr, which the caller supplies.
            FileTransfer.SendFragmentInd(this, _idGenerator.Next(), sequenceNbr, data);
        }

        #endregion

        // * * * Implementation of IProtocolCtrl

        #region

        public override void HandleMessage(IStreamReader msg)
        {
            // While LinkId is zero or negative, messages are only logged and are not decoded.
            if (LinkId > 0)
                FileTransfer.HandleMessage(this, msg, _log);
            else
                _log.Info("Spurious message (FileTransfer)");
        }

        /// <summary>
        /// All four queues are cancelled with the same reason; the fragment accumulator is left as
        /// it is.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingGetSupportedFileTypesRsp.Cancel(reason);   
            _awaitingStartTransferRsp.Cancel(reason);   
            _awaitingFinishTransferRsp.Cancel(reason);   
            _awaitingGetPendingTransferStatusRsp.Cancel(reason);   
        }

        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            // The pool is changed only under a lock on the list itself; List.Add does not reject
            // duplicates, so one callback can be registered twice.
            lock (_callbacksPool)
                _callbacksPool.Add(SafeCast<IFileTransferMasterCallbacks>(callbacks));
        }

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            // List.Remove drops only the first matching entry, so a callback registered twice
            // needs two calls; removing one that is absent does nothing.
            lock (_callbacksPool)
                _callbacksPool.Remove(SafeCast<IFileTransferMasterCallbacks>(callbacks));
        }

        public override void TearDown(int timeout)
        {
            // The pool is emptied before base teardown runs.
            lock (_callbacksPool)
                _callbacksPool.Clear();
            
            base.TearDown(timeout);
        }
        #endregion

        // * * * Implementation of IFileTransferMessageHandler

        #region

        bool IFileTransferMessageHandler.TryHandleGetSupportedFileTypesReq(FileTransfer.GetSupportedFileTypesReq msg)
        {
            // This side sends requests and never serves them, so false reports the incoming
            // request as not handled.
            return false;
        }

        bool IFileTransferMessageHandler.TryHandleStartTransferReq(FileTransfer.StartTransferReq msg)
        {
            return false;
        }

        bool IFileTransferMessageHandler.TryHandleFinishTransferReq(FileTransfer.FinishTransferReq msg)
        {
            return false;
        }

        bool IFileTransferMessageHandler.TryHandleGetPendingTransferStatusReq(FileTransfer.GetPendingTransferStatusReq msg)
        {
            return false;
        }

        bool IFileTransferMessageHandler.TryHandleGetSupportedFileTypesRsp(FileTransfer.GetSupportedFileTypesRsp msg)
        {
            // For a response split in three, the first two calls get null and return true without
            // completing anything, and the third gets the joined message.
            var completeMsg = _accumulatingGetSupportedFileTypesRsp.AddFragment(msg.sequenceId, msg, _log);

            // Returning true marks an incomplete fragment as consumed even though no request has
            // been completed yet.
            if (completeMsg == null)
                return true;

            msg = completeMsg;

            // The assembled message's sequenceId selects the queue entry, and Set's result becomes
            // the handled flag.
            return _awaitingGetSupportedFileTypesRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IFileTransferMessageHandler.TryHandleStartTransferRsp(FileTransfer.StartTransferRsp msg)
        {
            return _awaitingStartTransferRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IFileTransferMessageHandler.TryHandleFinishTransferRsp(FileTransfer.FinishTransferRsp msg)
        {
            return _awaitingFinishTransferRsp.Set(_log, msg.sequenceId, msg);
        }

        bool IFileTransferMessageHandler.TryHandleGetPendingTransferStatusRsp(FileTransfer.GetPendingTransferStatusRsp msg)
        {
            return _awaitingGetPendingTransferStatusRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// Fragment indications travel only from this side, so an incoming one is reported as not
        /// handled.
        /// </summary>
        bool IFileTransferMessageHandler.TryHandleFragmentInd(FileTransfer.FragmentInd msg)
        {
            return false;
        }
        #endregion

        private static T SafeCast<T>(object value) where T : class
        {
            // The null check has to come first because the error message below calls
            // value.GetType().
            Guard.ArgumentNotNull(value, "value");

            var casted = value as T;

            // The as cast yields null for a wrong type, which raises an ArgumentException naming
            // the expected type and the type actually received.
            if (casted == null)
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));

            return casted;
        }
    }
}
