using System;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;

namespace Norlebex.MobileApps.Model.ProgramManagement
{
    /// <summary>
    /// A program whose settings are changed through its program modifiers.
    /// </summary>
    public interface IModifiableProgram : IDisposable
    {
        TProgramModifier GetModifier<TProgramModifier>() where TProgramModifier : class, IProgramModifier;

        TProgramModifier GetModifier<TProgramModifier>(ActionSide actionSide) where TProgramModifier : class, IProgramModifier;
    }
}
