/*
 * Holds framing and link-id constants: two marker bytes, an 8-byte header, a 2-byte CRC, and
 * version 1. Steady link ids run 1–14, link control is 15, and dynamic ids are 16–255.
 */
namespace Norlebex.Wap.Papi.LinkLayer
{
    public static class LinkLayerConstants
    {
        public const byte Marker1 = 0xA5;

        public const byte Marker2 = 0x5A;

        public const int MarkerSize = 2;

        public const int HeaderSize = 8;

        public const int CrcSize = 2;

        public const byte CurrentVersion = 1;

        public const byte SteadyLinkIdMin = 1;

        public const byte SteadyLinkIdMax = 14;

        public const byte LinkControlLinkId = 15;

        public const byte DynamicLinkIdMin = 16;

        public const byte DynamicLinkIdMax = 255;
    }
}
