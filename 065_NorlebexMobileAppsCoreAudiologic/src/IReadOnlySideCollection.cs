/*
 * Declares a read-only, equatable collection indexed by Side and enumerated as side-to-item pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Norlebex.MobileApps.Core.Audiological.Shared.Common
{
    public interface IReadOnlySideCollection<T> :
        IEnumerable<KeyValuePair<Side, T>>,
        IEquatable<IReadOnlySideCollection<T>>
    {
        T this[Side side] { get; }
    }
}
