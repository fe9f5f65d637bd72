/*
 * Declares the neckloop request callbacks. Each receives the IIfariNeckloopSlave that took the
 * request.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariNeckloop;
    
    public interface IIfariNeckloopSlaveCallbacks : Common.IProtocolCtrlCallbacks
    {
        void IsNeckloopPluggedReq(IIfariNeckloopSlave sender, IsNeckloopPluggedReq msg);
        void SelfTuningReq(IIfariNeckloopSlave sender, SelfTuningReq msg);
    }
}
