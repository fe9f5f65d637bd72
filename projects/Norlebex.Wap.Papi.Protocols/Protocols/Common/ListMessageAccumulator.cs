/*
 * Supports accumulating list messages that arrive as fragments of items. AccumulateFragments joins
 * fragment arrays, in the order given, into one array of the announced total length.
 * NextFragmentStart gives the item index where the following fragment should begin.
 */
using System;
using System.Collections.Generic;

namespace Norlebex.Wap.Papi.Protocols.Common
{
    public partial class ListMessageAccumulator<MessageT, ItemT> where MessageT : class, IListMessage<ItemT>
    {
        public int PendingMessagesCount { get { return _fragments.Count; } }

        internal static ItemT[] AccumulateFragments(uint totalLength, IEnumerable<ItemT[]> fragments)
        {
            // Fragments are copied back to back; if together they hold more items than
            // totalLength, Array.Copy throws because the destination is too short.
            var result = new ItemT[totalLength];
            var totalSize = 0;
            foreach (var fragmentData in fragments)
            {
                Array.Copy(fragmentData, 0, result, totalSize, fragmentData.Length);
                totalSize += fragmentData.Length;
            }

            // Fewer items than announced are rejected: totalLength 5 with fragments of 3 and 1
            // items fails with "5 vs. 4".
            if (totalSize < totalLength)
            {
                throw new ArgumentException(Format.Invariant("total length mismatch ({0} vs. {1})", totalLength, totalSize));
            }

            return result;
        }

        /// <summary>
        /// Buffered fragments grouped by an int key; PendingMessagesCount counts keys, not
        /// fragments.
        /// </summary>
        readonly Dictionary<int, List<MessageT>> _fragments = new Dictionary<int, List<MessageT>>();
    }


    public static class ListMessageExtensions
    {
        public static uint NextFragmentStart<T>(this IListMessage<T> message)
        {
            Guard.ArgumentNotNull(message, "message");
            // A fragment starting at 10 with 4 items gives 14.
            return message.FragmentStart + (uint)message.FragmentData.Length;
        }
    }
}
