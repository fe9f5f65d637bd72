/*
 * Base for factories of one modifier type: it names that type, builds a binaural modifier from
 * left and right ones, and offers a null modifier.
 */
using System;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single
{
    /// <summary>
    /// Covariant in TProgramModifier, so it can be held as a factory of IProgramModifier.
    /// </summary>
    public interface ISingleProgramModifierFactory<out TProgramModifier> where TProgramModifier : IProgramModifier
    {
        Type ProgramModifierType { get; }

        TProgramModifier CreateBinauralProgramModifier(
            IProgramModifierActionSideDescriptor actionSideDescriptor,
            IProgramModifier left, IProgramModifier right);

        TProgramModifier NullProgramModifier { get; } 
    }
}
