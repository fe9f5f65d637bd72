namespace Norlebex.Wap.Papi.LinkLayer
{
    /// <summary>
    /// Wire sizes in bytes of the basic types.
    /// </summary>
    public static class SizeOf
    {
        public const uint UInt16 = 2;
        public const uint UInt32 = 4;
    }
}
