/*
 * Declares the byte sink for one outgoing message: single bytes, blocks, then finalization.
 */
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.Wap.Papi.LinkLayer
{
    public interface IStreamWriter
    {
        void WriteByte(byte value);

        void WriteBlock(byte[] data, int offset, int length);

        void FinalizeMessage();
    }
}
