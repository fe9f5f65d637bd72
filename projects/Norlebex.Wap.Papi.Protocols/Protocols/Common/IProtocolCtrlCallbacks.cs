/*
 * Empty base interface from which every master callbacks interface derives.
 */
namespace Norlebex.Wap.Papi.Protocols.Common
{
    public interface IProtocolCtrlCallbacks
    {
    }
}
