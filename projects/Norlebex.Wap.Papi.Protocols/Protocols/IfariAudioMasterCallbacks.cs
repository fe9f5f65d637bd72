/*
 * Empty audio master callbacks class, also an IProtocolCtrlCallbacks; no added members.
 */
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.Wap.Papi.Protocols
{
    public class IfariAudioMasterCallbacks : IIfariAudioMasterCallbacks, IProtocolCtrlCallbacks
    {
    }
}
