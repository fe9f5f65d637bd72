/*
 * Declares a bool-returning TryHandle method for the two neckloop requests and their two
 * responses.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariNeckloop;
    
    public interface IIfariNeckloopMessageHandler
    {
        bool TryHandleIsNeckloopPluggedReq(IsNeckloopPluggedReq msg);
        bool TryHandleSelfTuningReq(SelfTuningReq msg);

        /// <summary>
        /// These handlers match the two requests above.
        /// </summary>
        bool TryHandleIsNeckloopPluggedRsp(IsNeckloopPluggedRsp msg);
        bool TryHandleSelfTuningRsp(SelfTuningRsp msg);
    }
}
