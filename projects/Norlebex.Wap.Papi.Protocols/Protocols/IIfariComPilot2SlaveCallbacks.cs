/*
 * Declares the ComPilot2 request callbacks. Each callback passes along the IIfariComPilot2Slave
 * that received the request, so the reply can be sent through it.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariComPilot2;
    
    public interface IIfariComPilot2SlaveCallbacks : Common.IProtocolCtrlCallbacks
    {
        void EnableButtonTestModeReq(IIfariComPilot2Slave sender, EnableButtonTestModeReq msg);
        void GetButtonPressStateReq(IIfariComPilot2Slave sender, GetButtonPressStateReq msg);
        void LedTestReq(IIfariComPilot2Slave sender, LedTestReq msg);
    }
}
