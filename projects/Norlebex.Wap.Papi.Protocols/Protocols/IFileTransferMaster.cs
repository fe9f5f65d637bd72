/*
 * Implements the master side of FileTransfer: the four requests take a timeout and return a
 * pending response. Fragments go out through SendFragmentInd, which returns nothing and takes no
 * timeout.
 */
using static Norlebex.Wap.Papi.Protocols.FileTransfer;
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols 
{
  public interface IFileTransferMaster : IProtocolCtrl
  {
    IPendingScalarRequest<GetSupportedFileTypesRsp> SendGetSupportedFileTypesReq(int timeout);
    IPendingScalarRequest<StartTransferRsp> SendStartTransferReq(int timeout, UInt32 size, FileType type);
    IPendingScalarRequest<FinishTransferRsp> SendFinishTransferReq(int timeout);
    IPendingScalarRequest<GetPendingTransferStatusRsp> SendGetPendingTransferStatusReq(int timeout);
    void SendFragmentInd(UInt32 sequenceNbr, Byte[] data);
  }

}
