/*
 * Defines the requesting side of the Wipro protocol: test mode, continuous-wave transmit and a
 * high-bandwidth ping. Each method returns an IPendingScalarRequest for its response.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariWipro;
    
    public interface IIfariWiproMaster : IProtocolCtrl
    {
        IPendingScalarRequest<EnableTestModeRsp> SendEnableTestModeReq(System.Int32 timeout, bool enabled, bool reset);
        IPendingScalarRequest<ContinuousWaveTxRsp> SendContinuousWaveTxReq(System.Int32 timeout, bool enable);
        /// <summary>
        /// The repetition count is a single byte, so it ranges from 0 to 255.
        /// </summary>
        IPendingScalarRequest<HighBandwidthPingRsp> SendHighBandwidthPingReq(System.Int32 timeout, System.Byte noOfRepetitions);
    }
}
