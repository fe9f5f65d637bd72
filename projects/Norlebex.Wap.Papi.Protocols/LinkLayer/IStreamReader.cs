/*
 * Declares a byte source for parsing, read one byte at a time.
 */
using System.Collections.Generic;

using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.Wap.Papi.LinkLayer
{
    public interface IStreamReader
    {
        IEnumerable<byte> Stream { get; }

        byte NextByte();
    }
}
