/*
 * Generic shape for a list sent in fragments: the whole list's length, where this fragment starts,
 * and its elements, of which only the elements can be replaced.
 */
using System;

namespace Norlebex.Wap.Papi.Protocols.Common
{
    public interface IListMessage<T>
    {
        UInt32 TotalLength { get; }
        UInt32 FragmentStart { get; }
        T[] FragmentData { get; set; }
    }
}
