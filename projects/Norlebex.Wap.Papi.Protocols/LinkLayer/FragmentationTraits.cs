namespace Norlebex.Wap.Papi.LinkLayer
{
    /// <summary>
    /// Wire sizes in bytes of the fields of fragmented list messages.
    /// </summary>
    public static class FragmentationTraits
    {
        public const int MSG_ID_SIZE = 1;
        public const int SEQUENCE_ID_SIZE = 2;
        public const int ENUM_SIZE = 1;
        public const int DYNAMIC_ARRAY_SIZE = 1;
        public const int OBJECT_ID_SIZE = 2;
        public const int INT8_ARRAY_ELEM_SIZE = 1;
    }
}
