/*
 * Defines the requesting side of the battery protocol. Each Send...Req takes a timeout first, then
 * the request fields, and returns an IPendingScalarRequest typed to the matching response message.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariBattery;
    
    public interface IIfariBatteryMaster : IProtocolCtrl
    {
        /// <summary>
        /// The enable and charging values are passed as two independent flags.
        /// </summary>
        IPendingScalarRequest<EnableChargerTestModeRsp> SendEnableChargerTestModeReq(System.Int32 timeout, bool enable, bool charging);
        IPendingScalarRequest<GetGasGaugeMonitoringStateRsp> SendGetGasGaugeMonitoringStateReq(System.Int32 timeout);
        IPendingScalarRequest<CheckChargerStatusRsp> SendCheckChargerStatusReq(System.Int32 timeout);
    }
}
