using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors
{
    /// <summary>
    /// Describes the action side of a modifier.
    /// </summary>
    public interface IProgramModifierActionSideDescriptor
    {
        /// <summary>
        /// Gets the preferred <see cref="ActionSide"/> for the modifier.
        /// </summary>
        ActionSide ModifierActionSide { get; }

        /// <summary>
        /// Gets the execution <see cref="ActionSide"/> for the modifier.
        /// </summary>
        ActionSide ExecutionActionSide { get; }
    }
}
