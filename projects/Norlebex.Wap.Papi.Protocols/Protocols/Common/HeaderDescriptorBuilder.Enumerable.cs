/*
 * Enumerating the builder yields one item: the ToString result, taken at the first MoveNext.
 */
using System.Collections;

namespace Norlebex.Wap.Papi.Protocols.Common
{
    public partial class HeaderDescriptorBuilder : IEnumerable
    {
        IEnumerator IEnumerable.GetEnumerator()
        {
            yield return ToString();
        }
    }
}
