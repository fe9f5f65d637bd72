/*
 * Splits the device side of the RelayHiRemoteControl_2 protocol into two roles.
 * IRelayHiRemoteControl_2SlaveCallbacks receives each incoming request as a typed message, along
 * with the slave it arrived on. IRelayHiRemoteControl_2Slave is what a handler calls to send
 * replies and notices. Each of the twelve request callbacks has a Send...Rsp counterpart with the
 * same stem, so a SetVolumeReq callback pairs with SendSetVolumeRsp.
 */
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols
{
  /// <summary>
  /// Every response carries only the UInt16 sequenceId and a Result, with no payload. The two Ind
  /// methods carry no sequenceId and no status, so they can be sent without any request to answer.
  /// </summary>
  public interface IRelayHiRemoteControl_2Slave : IProtocolCtrl
  {
    void SendVolumeUpRsp(UInt16 sequenceId, RelayHiRemoteControl_2.Result status);
    void SendVolumeDownRsp(UInt16 sequenceId, RelayHiRemoteControl_2.Result status);
    void SendSetVolumeRsp(UInt16 sequenceId, RelayHiRemoteControl_2.Result status);
    void SendMicMuteRsp(UInt16 sequenceId, RelayHiRemoteControl_2.Result status);
    void SendMicUnmuteRsp(UInt16 sequenceId, RelayHiRemoteControl_2.Result status);
    void SendSetZoomRsp(UInt16 sequenceId, RelayHiRemoteControl_2.Result status);
    void SendSetProgramNextRsp(UInt16 sequenceId, RelayHiRemoteControl_2.Result status);
    void SendSetProgramRsp(UInt16 sequenceId, RelayHiRemoteControl_2.Result status);
    void SendSendBeepRsp(UInt16 sequenceId, RelayHiRemoteControl_2.Result status);
    void SendBalanceIndexUpRsp(UInt16 sequenceId, RelayHiRemoteControl_2.Result status);
    void SendBalanceIndexDownRsp(UInt16 sequenceId, RelayHiRemoteControl_2.Result status);
    void SendSetBalanceIndexRsp(UInt16 sequenceId, RelayHiRemoteControl_2.Result status);

    /// <summary>
    /// Unprompted notice carrying a HiSide and an EndUserProgramId.
    /// </summary>
    void SendProgramChangeInd(RelayHiRemoteControl_2.HiSide hiSelection, RelayHiRemoteControl_2.EndUserProgramId endUserProgramId);

    /// <summary>
    /// Like SendProgramChangeInd, but it names only the HiSide and no program id.
    /// </summary>
    void SendProgramChangeNextInd(RelayHiRemoteControl_2.HiSide hiSelection);
  }

  /// <summary>
  /// Each callback receives the slave as sender, so one handler serving several slaves can answer
  /// on the instance the request came in on.
  /// </summary>
  public interface IRelayHiRemoteControl_2SlaveCallbacks : IProtocolCtrlCallbacks
  {
    void VolumeUpReq(IRelayHiRemoteControl_2Slave sender, RelayHiRemoteControl_2.VolumeUpReq msg);
    void VolumeDownReq(IRelayHiRemoteControl_2Slave sender, RelayHiRemoteControl_2.VolumeDownReq msg);
    void SetVolumeReq(IRelayHiRemoteControl_2Slave sender, RelayHiRemoteControl_2.SetVolumeReq msg);
    void MicMuteReq(IRelayHiRemoteControl_2Slave sender, RelayHiRemoteControl_2.MicMuteReq msg);
    void MicUnmuteReq(IRelayHiRemoteControl_2Slave sender, RelayHiRemoteControl_2.MicUnmuteReq msg);
    void SetZoomReq(IRelayHiRemoteControl_2Slave sender, RelayHiRemoteControl_2.SetZoomReq msg);
    void SetProgramNextReq(IRelayHiRemoteControl_2Slave sender, RelayHiRemoteControl_2.SetProgramNextReq msg);
    void SetProgramReq(IRelayHiRemoteControl_2Slave sender, RelayHiRemoteControl_2.SetProgramReq msg);
    void SendBeepReq(IRelayHiRemoteControl_2Slave sender, RelayHiRemoteControl_2.SendBeepReq msg);
    void BalanceIndexUpReq(IRelayHiRemoteControl_2Slave sender, RelayHiRemoteControl_2.BalanceIndexUpReq msg);
    void BalanceIndexDownReq(IRelayHiRemoteControl_2Slave sender, RelayHiRemoteControl_2.BalanceIndexDownReq msg);
    void SetBalanceIndexReq(IRelayHiRemoteControl_2Slave sender, RelayHiRemoteControl_2.SetBalanceIndexReq msg);
  }
}
