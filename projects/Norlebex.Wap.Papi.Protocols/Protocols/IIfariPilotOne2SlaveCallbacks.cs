/*
 * Declares the PilotOne2 request callbacks. Each one receives the IIfariPilotOne2Slave that took
 * the request.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariPilotOne2;
    
    public interface IIfariPilotOne2SlaveCallbacks : Common.IProtocolCtrlCallbacks
    {
        void EnableButtonTestModeReq(IIfariPilotOne2Slave sender, EnableButtonTestModeReq msg);
        void GetButtonPressStateReq(IIfariPilotOne2Slave sender, GetButtonPressStateReq msg);
        void LedTestModeReq(IIfariPilotOne2Slave sender, LedTestModeReq msg);
    }
}
