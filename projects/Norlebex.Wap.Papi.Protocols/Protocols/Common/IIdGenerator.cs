/*
 * Declares a source of 16-bit identifiers, one returned per call to Next.
 */
namespace Norlebex.Wap.Papi.Protocols.Common
{
    public interface IIdGenerator
    {
        ushort Next();
    }
}
