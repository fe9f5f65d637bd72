/*
 * Disposable lookup of program modifiers by their type, either for a given action side or without
 * one, plus calls to reset or keep modifier state.
 */
using System;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers
{
    public interface IProgramModifierCollectionManager : IDisposable
    {
        /// <summary>
        /// TProgramModifier must be a reference type implementing IProgramModifier.
        /// </summary>
        TProgramModifier GetProgramModifier<TProgramModifier>(ActionSide actionSide) where TProgramModifier : class, IProgramModifier;
        TProgramModifier GetProgramModifier<TProgramModifier>() where TProgramModifier : class, IProgramModifier;
        void ResetState();
        void KeepState();
    }
}
