/*
 * Compresses a stream's contents with GZip into a byte array and expands GZip data back into a
 * byte array, each time buffering the result in a MemoryStream.
 */
using System.IO;
using System.IO.Compression;
using Norlebex.MobileApps.FittingSerialization.Data.Utility;

namespace Norlebex.MobileApps.FittingSerialization.Core.Compression
{
    internal class GZipCompression : IStreamCompressor
    {
        public byte[] Compress(Stream uncompressedStream)
        {
            Guard.ArgumentNotNull(uncompressedStream, "uncompressedStream");

            using (var memoryStream = new MemoryStream())
            {
                // The GZipStream is disposed before ToArray so its last block and footer get
                // written; ToArray still works after this closes memoryStream.
                using (var gzipStream = new GZipStream(memoryStream, CompressionMode.Compress))
                {
                    uncompressedStream.CopyTo(gzipStream);
                }

                return memoryStream.ToArray();
            }
        }

        public byte[] Decompress(Stream compressedStream)
        {
            Guard.ArgumentNotNull(compressedStream, "compressedStream");

            using (var memoryStream = new MemoryStream())
            {
                // Disposing this GZipStream also closes the caller's compressedStream.
                using (var gzipStream = new GZipStream(compressedStream, CompressionMode.Decompress))
                {
                    gzipStream.CopyTo(memoryStream);
                }

                return memoryStream.ToArray();
            }
        }
    }
}
