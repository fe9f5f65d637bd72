using System.Collections.Generic;
using System.Linq;
using Norlebex.Wap.Papi.Lib;

namespace Norlebex.Wap.Papi.Protocols.Common
{
    public partial class ListMessageAccumulator<MessageT, ItemT>
    {
        /// <summary>
        /// Adds one fragment of the message with the given key. Returns the first fragment holding the whole
        /// list once the last fragment is in, otherwise null. A fragment at offset 0 starts the message anew;
        /// one that does not follow the previous fragment drops what was collected.
        /// </summary>
        public MessageT AddFragment(int key, MessageT fragment, ILog log)
        {
            Guard.ArgumentNotNull(fragment, "fragment");
            Guard.ArgumentNotNull(log, "log");

            List<MessageT> fragments;
            if (fragment.FragmentStart == 0)
            {
                fragments = new List<MessageT>();
                _fragments[key] = fragments;
            }
            else if (!_fragments.TryGetValue(key, out fragments) || fragments.Last().NextFragmentStart() != fragment.FragmentStart)
            {
                log.WarnFormat("dropping list message '{0}' because fragment at '{1}' is out of order", key, fragment.FragmentStart);
                _fragments.Remove(key);
                return null;
            }

            fragments.Add(fragment);
            if (fragment.NextFragmentStart() < fragment.TotalLength)
            {
                return null;
            }

            _fragments.Remove(key);
            var message = fragments[0];
            message.FragmentData = AccumulateFragments(fragment.TotalLength, fragments.Select(f => f.FragmentData));
            return message;
        }
    }
}
