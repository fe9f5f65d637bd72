/*
 * Implements the master side of EngMarconi: each of the thirteen requests takes a timeout first,
 * then its message fields. Each returns an IPendingScalarRequest typed by the response with the
 * same stem.
 */
using static Norlebex.Wap.Papi.Protocols.EngMarconi;
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols 
{
  public interface IEngMarconiMaster : IProtocolCtrl
  {
    IPendingScalarRequest<GetVersionRsp> SendGetVersionReq(int timeout);
    IPendingScalarRequest<GetPowerStateRsp> SendGetPowerStateReq(int timeout);
    IPendingScalarRequest<ChangePowerStateRsp> SendChangePowerStateReq(int timeout, PowerState powerState);
    IPendingScalarRequest<ResetRsp> SendResetReq(int timeout);
    IPendingScalarRequest<SpiThroughputTestRsp> SendSpiThroughputTestReq(int timeout, UInt16 numOfRepetitions, TurboMode turboMode);
    IPendingScalarRequest<GetLinkStatisticsRsp> SendGetLinkStatisticsReq(int timeout);
    IPendingScalarRequest<BerTxBurstTestRsp> SendBerTxBurstTestReq(int timeout, Byte txPower, WirelessInterface antenna, Boolean halfPower);
    IPendingScalarRequest<TrimmDeviceRsp> SendTrimmDeviceReq(int timeout, TrimmingMode mode, Byte sysFroCoarse, Byte sysFroFine, Byte bbFroCoarse, Byte bbFroFine);
    IPendingScalarRequest<SetTunnelModeRsp> SendSetTunnelModeReq(int timeout, Boolean enable);
    /// <summary>
    /// This method takes two timeouts. The leading int timeout is the one every Send...Req here
    /// takes, while timeoutMs is a separate UInt32 field sent in the request alongside the data.
    /// </summary>
    IPendingScalarRequest<TunnelSendRsp> SendTunnelSendReq(int timeout, UInt32 timeoutMs, Byte[] data);
    IPendingScalarRequest<TunnelReceiveRsp> SendTunnelReceiveReq(int timeout);
    IPendingScalarRequest<BerRxEndlessRsp> SendBerRxEndlessReq(int timeout);
    IPendingScalarRequest<GetBerRxStatisticsRsp> SendGetBerRxStatisticsReq(int timeout);
  }

}
