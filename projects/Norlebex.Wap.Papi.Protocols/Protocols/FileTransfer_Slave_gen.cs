/*
 * Implements the slave side of FileTransfer: four request callbacks are answered through the
 * matching Send...Rsp on the sender. Each response uses a protocol-specific status type instead of
 * ExecuteResult.
 */
using static Norlebex.Wap.Papi.Protocols.FileTransfer;
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols 
{
  public interface IFileTransferSlave : IProtocolCtrl
  {
    void SendGetSupportedFileTypesRsp(UInt16 sequenceId, GetSupportedFileTypesStatus status, FileTypeList fileTypes);
    void SendStartTransferRsp(UInt16 sequenceId, StartTransferStatus status, UInt32 finishTransferProcessingTimeMs);
    void SendFinishTransferRsp(UInt16 sequenceId, FinishTransferStatus status);
    /// <summary>
    /// lastProcessedFragment is a UInt32 fragment counter, the same width as the sequenceNbr the
    /// master passes to SendFragmentInd.
    /// </summary>
    void SendGetPendingTransferStatusRsp(UInt16 sequenceId, PendingTransferStatus status, UInt32 lastProcessedFragment);
  }

  public interface IFileTransferSlaveCallbacks : IProtocolCtrlCallbacks
  {
    void GetSupportedFileTypesReq(IFileTransferSlave sender, GetSupportedFileTypesReq msg);
    void StartTransferReq(IFileTransferSlave sender, StartTransferReq msg);
    void FinishTransferReq(IFileTransferSlave sender, FinishTransferReq msg);
    void GetPendingTransferStatusReq(IFileTransferSlave sender, GetPendingTransferStatusReq msg);
    /// <summary>
    /// Fragments arrive as indications, and unlike the four requests above, the slave has no
    /// response method for them.
    /// </summary>
    void FragmentInd(IFileTransferSlave sender, FragmentInd msg);
  }
}
