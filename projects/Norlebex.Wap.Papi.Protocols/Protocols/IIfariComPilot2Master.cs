/*
 * Defines the requesting side of the ComPilot2 protocol: button test mode, button state queries
 * and LED tests. Each method takes a timeout first and returns a typed IPendingScalarRequest.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariComPilot2;
    
    public interface IIfariComPilot2Master : IProtocolCtrl
    {
        IPendingScalarRequest<EnableButtonTestModeRsp> SendEnableButtonTestModeReq(System.Int32 timeout, bool enable);
        IPendingScalarRequest<GetButtonPressStateRsp> SendGetButtonPressStateReq(System.Int32 timeout, ButtonId buttonId);
        /// <summary>
        /// An LED test names the LED, a one-byte brightness (0–255) and a Color.
        /// </summary>
        IPendingScalarRequest<LedTestRsp> SendLedTestReq(System.Int32 timeout, bool enable, LedId ledId, System.Byte brightness, Color color);
    }
}
