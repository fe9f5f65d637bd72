/*
 * Read-only value holding the serialized data from a GetObjects response: the element bytes plus
 * three single-byte values named Iterator, IteratorLength and Length.
 */
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiAbstraction.Types
{
    // ReSharper disable once InconsistentNaming
    public struct HiSerializedData
    {
        /// <summary>
        /// default(HiSerializedData) skips the constructor, so this field can still be null despite
        /// the guard.
        /// </summary>
        private readonly byte[] _elements;
        private readonly byte _iterator;
        private readonly byte _iteratorLength;
        private readonly byte _length;

        public HiSerializedData(byte[] elements, byte iterator, byte iteratorLength, byte length)
        {
            // Only the array is checked, and the three bytes accept any value from 0 to 255. The
            // array reference is stored as given, so later writes to that array show up through
            // Elements.
            Guard.ArgumentNotNull(elements, "elements");
            _elements = elements;
            _iterator = iterator;
            _iteratorLength = iteratorLength;
            _length = length;
        }

        public byte[] Elements
        {
            get
            {
                return _elements;
            }
        }

        public byte Iterator
        {
            get
            {
                return _iterator;
            }
        }

        public byte IteratorLength
        {
            get
            {
                return _iteratorLength; 
            }
        }

        public byte Length
        {
            get
            {
                return _length;
            }
        }
    }
}
