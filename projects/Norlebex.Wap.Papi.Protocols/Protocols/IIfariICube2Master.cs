/*
 * Defines the requesting side of the ICube2 protocol. Its three methods have the same signatures
 * as the ComPilot2 ones but use the IfariICube2 message types.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariICube2;
    
    public interface IIfariICube2Master : IProtocolCtrl
    {
        IPendingScalarRequest<EnableButtonTestModeRsp> SendEnableButtonTestModeReq(System.Int32 timeout, bool enable);
        IPendingScalarRequest<GetButtonPressStateRsp> SendGetButtonPressStateReq(System.Int32 timeout, ButtonId buttonId);
        /// <summary>
        /// An LED test names the LED, a one-byte brightness (0–255) and a Color.
        /// </summary>
        IPendingScalarRequest<LedTestRsp> SendLedTestReq(System.Int32 timeout, bool enable, LedId ledId, System.Byte brightness, Color color);
    }
}
