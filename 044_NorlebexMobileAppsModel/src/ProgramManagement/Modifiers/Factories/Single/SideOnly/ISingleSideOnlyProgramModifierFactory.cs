/*
 * Single-modifier factory that needs only the action side descriptor to create its modifier.
 */
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly
{
    /// <summary>
    /// Covariant, like its base interface.
    /// </summary>
    public interface ISingleSideOnlyProgramModifierFactory<out TProgramModifier> : ISingleProgramModifierFactory<TProgramModifier>
        where TProgramModifier : IProgramModifier
    {
        TProgramModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor);
    }
}
