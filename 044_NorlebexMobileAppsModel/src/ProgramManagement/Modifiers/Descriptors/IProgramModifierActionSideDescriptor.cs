/*
 * Pairs the action side a modifier belongs to with the side it is executed on.
 */
using Norlebex.MobileApps.Core.Audiological.Shared.Common;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors
{
    public interface IProgramModifierActionSideDescriptor
    {
        ActionSide ModifierActionSide { get; }
        ActionSide ExecutionActionSide { get; }
    }
}
