/*
 * Defines the requesting side of the neckloop protocol: a plugged-state query and a self-tuning
 * run. Each returns a typed IPendingScalarRequest.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariNeckloop;
    
    public interface IIfariNeckloopMaster : IProtocolCtrl
    {
        IPendingScalarRequest<IsNeckloopPluggedRsp> SendIsNeckloopPluggedReq(System.Int32 timeout);
        /// <summary>
        /// Self-tuning is parameterised by a HibanVersion value.
        /// </summary>
        IPendingScalarRequest<SelfTuningRsp> SendSelfTuningReq(System.Int32 timeout, HibanVersion hibanVersion);
    }
}
