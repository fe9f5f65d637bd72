/*
 * Feature whose setting is one value of a struct type, given together with the values it may take.
 */
using System;
using System.Collections.Generic;

namespace Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal
{
    public interface IHiEnumFeature<T> : IHiFeature
        where T : struct
    {
        T Value { get; }
        IEnumerable<T> Range { get; }
    }
}
