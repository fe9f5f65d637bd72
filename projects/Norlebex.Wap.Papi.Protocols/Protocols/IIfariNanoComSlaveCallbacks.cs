/*
 * Declares the NanoCom request callbacks. Each one receives the IIfariNanoComSlave that took the
 * request.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariNanoCom;
    
    public interface IIfariNanoComSlaveCallbacks : Common.IProtocolCtrlCallbacks
    {
        void EnableButtonTestModeReq(IIfariNanoComSlave sender, EnableButtonTestModeReq msg);
        void GetButtonPressStateReq(IIfariNanoComSlave sender, GetButtonPressStateReq msg);
        void LedTestReq(IIfariNanoComSlave sender, LedTestReq msg);
    }
}
