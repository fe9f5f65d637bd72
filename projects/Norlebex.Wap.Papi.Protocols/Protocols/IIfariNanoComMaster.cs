/*
 * Defines the requesting side of the NanoCom protocol: button test mode, button state queries and
 * an LED test. Each method returns an IPendingScalarRequest for its response.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariNanoCom;
    
    public interface IIfariNanoComMaster : IProtocolCtrl
    {
        IPendingScalarRequest<EnableButtonTestModeRsp> SendEnableButtonTestModeReq(System.Int32 timeout, bool enable);
        IPendingScalarRequest<GetButtonPressStateRsp> SendGetButtonPressStateReq(System.Int32 timeout, ButtonId buttonId);
        /// <summary>
        /// Unlike ComPilot2 and ICube2, this LED test takes only a Color, with no LED id and no
        /// brightness.
        /// </summary>
        IPendingScalarRequest<LedTestRsp> SendLedTestReq(System.Int32 timeout, bool enable, Color color);
    }
}
