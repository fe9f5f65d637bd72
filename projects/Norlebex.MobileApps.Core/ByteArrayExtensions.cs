/*
 * Formats a slice of a byte array as lowercase hexadecimal text, two digits per byte.
 */
using System;
using System.Text;

namespace Norlebex.MobileApps.Core
{
    public static class ByteArrayExtensions
    {
        public static string ToString(this byte[] target, Int32 offset, Int32 count)
        {
            Guard.ArgumentNotNull(target, "target");
            Guard.ArgumentIncludesRange(target, offset, count);

            var hex = new StringBuilder(2 * count);
            for (var i = offset; i < (offset + count); i++)
            {
                // The x2 format pads each byte to two characters, so bytes 0x0A and 0xFF give
                // "0aff"; this is why the builder is sized to 2 * count.
                hex.AppendFormat("{0:x2}", target[i]);
            }
            return hex.ToString();
        }
    }
}
