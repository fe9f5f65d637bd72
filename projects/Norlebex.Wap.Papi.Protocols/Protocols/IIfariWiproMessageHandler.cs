/*
 * Declares a bool-returning TryHandle method for each Wipro request and each of the matching
 * responses.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariWipro;
    
    public interface IIfariWiproMessageHandler
    {
        bool TryHandleEnableTestModeReq(EnableTestModeReq msg);
        bool TryHandleContinuousWaveTxReq(ContinuousWaveTxReq msg);
        bool TryHandleHighBandwidthPingReq(HighBandwidthPingReq msg);

        /// <summary>
        /// These response handlers mirror the request handlers above.
        /// </summary>
        bool TryHandleEnableTestModeRsp(EnableTestModeRsp msg);
        bool TryHandleContinuousWaveTxRsp(ContinuousWaveTxRsp msg);
        bool TryHandleHighBandwidthPingRsp(HighBandwidthPingRsp msg);
    }
}
