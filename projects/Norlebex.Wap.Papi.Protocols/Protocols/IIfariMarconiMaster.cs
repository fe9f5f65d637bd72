/*
 * Defines the requesting side of the Marconi protocol: test mode, continuous-wave and BER transmit
 * and receive runs, remote-control commands, pings, trimming and transmit power configuration.
 * Every method takes the same leading timeout and returns an IPendingScalarRequest typed to its
 * response message.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariMarconi;
    
    public interface IIfariMarconiMaster : IProtocolCtrl
    {
        IPendingScalarRequest<EnableTestModeRsp> SendEnableTestModeReq(System.Int32 timeout, bool enabled, bool reset);
        /// <summary>
        /// txPower is a single byte. The antenna is given as a WirelessInterface here, while
        /// SendSendRcCommandReq uses a separate Antenna type.
        /// </summary>
        IPendingScalarRequest<ContinuousWaveTxRsp> SendContinuousWaveTxReq(System.Int32 timeout, bool enable, byte txPower, WirelessInterface antenna, bool halfPower);
        /// <summary>
        /// DelayMs and DurationMs are UInt32 fields sent in the request, distinct from the leading
        /// timeout parameter that every method has.
        /// </summary>
        IPendingScalarRequest<BerTxRsp> SendBerTxReq(System.Int32 timeout, byte txPower, WirelessInterface antenna, bool halfPower, System.UInt32 DelayMs, System.UInt32 DurationMs);
        IPendingScalarRequest<BerRxRsp> SendBerRxReq(System.Int32 timeout, System.UInt32 DelayMs, System.UInt32 DurationMs);
        /// <summary>
        /// The doubled name comes from prefixing Send to the message name SendRcCommand. value is a
        /// signed byte, while option is unsigned.
        /// </summary>
        IPendingScalarRequest<SendRcCommandRsp> SendSendRcCommandReq(System.Int32 timeout, RcCmdId cmdId, sbyte value, byte option, RcHiSide hiSide, DestLinkLayerAddr destLinkLayerAddr, Antenna antenna);
        /// <summary>
        /// These three requests carry no fields beyond the timeout.
        /// </summary>
        IPendingScalarRequest<SendHpPingRsp> SendSendHpPingReq(System.Int32 timeout);
        IPendingScalarRequest<AutomaticTrimmingRsp> SendAutomaticTrimmingReq(System.Int32 timeout);
        IPendingScalarRequest<GetTrimmingDataRsp> SendGetTrimmingDataReq(System.Int32 timeout);
        IPendingScalarRequest<SetConfigTxPowerRsp> SendSetConfigTxPowerReq(System.Int32 timeout, byte txPower);
    }
}
