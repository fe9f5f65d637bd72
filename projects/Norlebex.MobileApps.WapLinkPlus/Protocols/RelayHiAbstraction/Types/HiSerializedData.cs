using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types
{
    /// <summary>
    /// Represent serialized data structure
    /// </summary>
    public struct HiSerializedData
    {
        private readonly byte[] _elements;
        private readonly byte _iterator;
        private readonly byte _iteratorLength;
        private readonly byte _length;

        /// <summary>
        /// Initializes a new instance of the <see cref="HiSerializedData"/> struct.
        /// </summary>
        /// <param name="elements">All serialized value elements with one element per byte.</param>
        /// <param name="iterator">The iterator.</param>
        /// <param name="iteratorLength">Length of the iterator.</param>
        /// <param name="length">The length.</param>
        public HiSerializedData(byte[] elements, byte iterator, byte iteratorLength, byte length)
        {
            // Only elements is validated; iterator, iteratorLength and length accept any byte, and
            // length is not compared with elements.Length.
            Guard.ArgumentNotNull(elements, "elements");

            // The array is shared, not copied, so this struct does not make its contents read-only
            // even though its fields are readonly.
            _elements = elements;
            _iterator = iterator;
            _iteratorLength = iteratorLength;
            _length = length;
        }

        /// <summary>
        /// Gets all serialized value elements with one element per byte.
        /// </summary>
        public byte[] Elements
        {
            get { return _elements; }
        }

        /// <summary>
        /// Gets the iterator.
        /// </summary>
        public byte Iterator
        {
            get { return _iterator; }
        }

        /// <summary>
        /// Gets the length of the iterator.
        /// </summary>
        public byte IteratorLength
        {
            get { return _iteratorLength; }
        }

        /// <summary>
        /// Gets the length.
        /// </summary>
        public byte Length
        {
            // Length is a byte, so it can express at most 255 whatever the size of Elements.
            get { return _length; }
        }
    }
}
