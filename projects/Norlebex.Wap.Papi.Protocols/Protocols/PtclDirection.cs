/*
 * Byte-sized role tag for master, slave or both, numbered 0, 1 and 2.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public enum PtclDirection : byte
    {
        Master = 0,
        Slave,
        MasterSlave,
    } ;
}
