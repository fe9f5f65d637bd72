/*
 * Turns a stream's contents into a compressed or a decompressed byte array.
 */
using System.IO;

namespace Norlebex.MobileApps.FittingSerialization.Core.Compression
{
    public interface IStreamCompressor
    {
        byte[] Compress(Stream stream);

        byte[] Decompress(Stream stream);
    }
}
