/*
 * Splits the slave side of EngMarconi into two halves: IEngMarconiSlave sends the thirteen
 * responses and IEngMarconiSlaveCallbacks receives the thirteen requests. Each callback gets the
 * slave itself as sender, so an implementer answers a request by calling the Send...Rsp with the
 * same stem on that sender. Every response starts with a UInt16 sequenceId and an ExecuteResult,
 * followed by its reply fields. The using static import lets message and enum names appear without
 * the EngMarconi prefix, and changing it would rebind names such as PowerState.
 */
using static Norlebex.Wap.Papi.Protocols.EngMarconi;
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols 
{
  public interface IEngMarconiSlave : IProtocolCtrl
  {
    /// <summary>
    /// The version reply carries a byte array for version, then single bytes for the hardware, ROM,
    /// RAM, interface and debug fields, and a UInt32 svnRev. The build date is split into separate
    /// year, month and day bytes.
    /// </summary>
    void SendGetVersionRsp(UInt16 sequenceId, ExecuteResult executeResult, Byte[] version, Byte hwVersion, Byte romVersion, Byte ramVersion, Byte ramVariant, Byte airInterface, Byte hostInterface, Byte debugFlag, Byte buildYear, Byte buildMonth, Byte buildDay, UInt32 svnRev);
    void SendGetPowerStateRsp(UInt16 sequenceId, ExecuteResult executeResult, PowerState powerState);
    void SendChangePowerStateRsp(UInt16 sequenceId, ExecuteResult executeResult);
    void SendResetRsp(UInt16 sequenceId, ExecuteResult executeResult);
    void SendSpiThroughputTestRsp(UInt16 sequenceId, ExecuteResult executeResult, UInt32 numOfBytesWritten, UInt32 durationMs, UInt32 throughputKbps);
    /// <summary>
    /// The link statistics reply repeats the same seven counters for valid frames, frames with an
    /// invalid header and frames with invalid data, then adds two false-positive CRC counts. All
    /// fields are UInt32, so only argument order tells them apart.
    /// </summary>
    void SendGetLinkStatisticsRsp(UInt16 sequenceId, ExecuteResult executeResult, UInt32 rxValidFrames, UInt32 rxValidCorrPeak, UInt32 rxValidNbRssi, UInt32 rxValidNbRssiSymb, UInt32 rxValidDevm, UInt32 rxValidDevmSymb, UInt32 rxValidDevmDb, UInt32 rxInvHeaderFrames, UInt32 rxInvHeaderCorrPeak, UInt32 rxInvHeaderNbRssi, UInt32 rxInvHeaderNbRssiSymb, UInt32 rxInvHeaderDevm, UInt32 rxInvHeaderDevmSymb, UInt32 rxInvHeaderDevmDb, UInt32 rxInvDataFrames, UInt32 rxInvDataCorrPeak, UInt32 rxInvDataNbRssi, UInt32 rxInvDataNbRssiSymb, UInt32 rxInvDataDevm, UInt32 rxInvDataDevmSymb, UInt32 rxInvDataDevmDb, UInt32 falsePositiveHCrcs, UInt32 falsePositiveDCrcs);
    void SendBerTxBurstTestRsp(UInt16 sequenceId, ExecuteResult executeResult);
    void SendTrimmDeviceRsp(UInt16 sequenceId, ExecuteResult executeResult);
    void SendSetTunnelModeRsp(UInt16 sequenceId, ExecuteResult executeResult);
    void SendTunnelSendRsp(UInt16 sequenceId, ExecuteResult executeResult);
    void SendTunnelReceiveRsp(UInt16 sequenceId, ExecuteResult executeResult, Byte[] data);
    void SendBerRxEndlessRsp(UInt16 sequenceId, ExecuteResult executeResult);
    /// <summary>
    /// txRxFrequencyOffset is the only signed field in this reply, so it can hold a negative
    /// offset. The three rate fields are named as parts per million.
    /// </summary>
    void SendGetBerRxStatisticsRsp(UInt16 sequenceId, ExecuteResult executeResult, UInt32 measurementValid, UInt32 framesWithValidHeader, UInt32 framesWithInvalidHeader, UInt32 framesLost, UInt32 bitErrors, UInt32 bitsPerFrame, UInt32 viterbiErrors, UInt32 packetErrorRatePpm, UInt32 bitErrorRatePpm, UInt32 viterbiErrorRatePpm, Int32 txRxFrequencyOffset);
  }

  public interface IEngMarconiSlaveCallbacks : IProtocolCtrlCallbacks
  {
    void GetVersionReq(IEngMarconiSlave sender, GetVersionReq msg);
    void GetPowerStateReq(IEngMarconiSlave sender, GetPowerStateReq msg);
    void ChangePowerStateReq(IEngMarconiSlave sender, ChangePowerStateReq msg);
    void ResetReq(IEngMarconiSlave sender, ResetReq msg);
    void SpiThroughputTestReq(IEngMarconiSlave sender, SpiThroughputTestReq msg);
    void GetLinkStatisticsReq(IEngMarconiSlave sender, GetLinkStatisticsReq msg);
    void BerTxBurstTestReq(IEngMarconiSlave sender, BerTxBurstTestReq msg);
    void TrimmDeviceReq(IEngMarconiSlave sender, TrimmDeviceReq msg);
    void SetTunnelModeReq(IEngMarconiSlave sender, SetTunnelModeReq msg);
    void TunnelSendReq(IEngMarconiSlave sender, TunnelSendReq msg);
    void TunnelReceiveReq(IEngMarconiSlave sender, TunnelReceiveReq msg);
    void BerRxEndlessReq(IEngMarconiSlave sender, BerRxEndlessReq msg);
    void GetBerRxStatisticsReq(IEngMarconiSlave sender, GetBerRxStatisticsReq msg);
  }
}
