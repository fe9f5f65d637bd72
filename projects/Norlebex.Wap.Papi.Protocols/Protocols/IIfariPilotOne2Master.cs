/*
 * Defines the requesting side of the PilotOne2 protocol: button test mode, button state queries
 * and an LED test mode. Each method returns an IPendingScalarRequest for its response.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariPilotOne2;
    
    public interface IIfariPilotOne2Master : IProtocolCtrl
    {
        IPendingScalarRequest<EnableButtonTestModeRsp> SendEnableButtonTestModeReq(System.Int32 timeout, bool enable);
        IPendingScalarRequest<GetButtonPressStateRsp> SendGetButtonPressStateReq(System.Int32 timeout, ButtonId buttonId);
        /// <summary>
        /// Instead of naming an LED and a colour, this test mode takes a UInt32 switchingTimeMs.
        /// </summary>
        IPendingScalarRequest<LedTestModeRsp> SendLedTestModeReq(System.Int32 timeout, bool enable, System.UInt32 switchingTimeMs);
    }
}
