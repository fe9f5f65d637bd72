/*
 * Builds a link-layer client for a requested interface type. It hands that client the link layer,
 * identifier generator, log, exception factory and callbacks that the client is built with.
 */
using System;

namespace Norlebex.Wap.Papi.Protocols.Common
{
    public interface IProtocolFactory
    {
        Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient Create(System.Type ifType,
            Norlebex.Wap.Papi.LinkLayer.ILinkLayer linkLayer, IIdGenerator idGen,
            Norlebex.Wap.Papi.Lib.ILog log, Norlebex.Wap.Papi.Lib.IExceptionFactory exceptionFactory,
            IProtocolCtrlCallbacks callbacks);
    }
}
