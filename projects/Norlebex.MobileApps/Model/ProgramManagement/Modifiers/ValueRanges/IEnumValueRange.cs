/*
 * Set of allowed values of a struct type T, with a default, a current value and a validity flag.
 */
using System.Collections.Generic;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges
{
    public interface IEnumValueRange<T> where T : struct
    {
        bool IsValid { get; }

        IEnumerable<T> Range { get; }

        T DefaultValue { get; }

        T CurrentValue { get; }
    }
}
