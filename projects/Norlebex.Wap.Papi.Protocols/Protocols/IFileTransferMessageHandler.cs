
/*
 * Provides one bool-returning entry point for each FileTransfer message: four requests, their four
 * responses, then the fragment indication.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IFileTransferMessageHandler
    {
        bool TryHandleGetSupportedFileTypesReq(FileTransfer.GetSupportedFileTypesReq msg);
        bool TryHandleStartTransferReq(FileTransfer.StartTransferReq msg);
        bool TryHandleFinishTransferReq(FileTransfer.FinishTransferReq msg);
        bool TryHandleGetPendingTransferStatusReq(FileTransfer.GetPendingTransferStatusReq msg);
        bool TryHandleGetSupportedFileTypesRsp(FileTransfer.GetSupportedFileTypesRsp msg);
        bool TryHandleStartTransferRsp(FileTransfer.StartTransferRsp msg);
        bool TryHandleFinishTransferRsp(FileTransfer.FinishTransferRsp msg);
        bool TryHandleGetPendingTransferStatusRsp(FileTransfer.GetPendingTransferStatusRsp msg);
        /// <summary>
        /// The fragment indication has no response counterpart, which matches the void
        /// SendFragmentInd on the master.
        /// </summary>
        bool TryHandleFragmentInd(FileTransfer.FragmentInd msg);
    }
}
