/*
 * Declares the ICube2 request callbacks. Each one receives the IIfariICube2Slave that took the
 * request.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariICube2;
    
    public interface IIfariICube2SlaveCallbacks : Common.IProtocolCtrlCallbacks
    {
        void EnableButtonTestModeReq(IIfariICube2Slave sender, EnableButtonTestModeReq msg);
        void GetButtonPressStateReq(IIfariICube2Slave sender, GetButtonPressStateReq msg);
        void LedTestReq(IIfariICube2Slave sender, LedTestReq msg);
    }
}
