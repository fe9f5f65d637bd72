/*
 * Declares one TryHandle method for every battery message, both the three requests and their three
 * responses. Each method takes the decoded message and returns a bool.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariBattery;
    
    public interface IIfariBatteryMessageHandler
    {
        /// <summary>
        /// The request handlers come first, and each has a matching response handler in the group
        /// below.
        /// </summary>
        bool TryHandleEnableChargerTestModeReq(EnableChargerTestModeReq msg);
        bool TryHandleGetGasGaugeMonitoringStateReq(GetGasGaugeMonitoringStateReq msg);
        bool TryHandleCheckChargerStatusReq(CheckChargerStatusReq msg);

        bool TryHandleEnableChargerTestModeRsp(EnableChargerTestModeRsp msg);
        bool TryHandleGetGasGaugeMonitoringStateRsp(GetGasGaugeMonitoringStateRsp msg);
        bool TryHandleCheckChargerStatusRsp(CheckChargerStatusRsp msg);
    }
}
