using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors
{
    /// <summary>
    /// Describes a factory for <see cref="IProgramModifierActionSideDescriptor"/>.
    /// </summary>
    public interface IProgramModifierActionSideDescriptorFactory
    {
        /// <summary>
        /// Creates a new action side descriptor.
        /// </summary>
        /// <param name="modifierActionSide">The modifier action side.</param>
        /// <param name="isCrosOverrideSupported">Indicates whether the override of the cros feature is supported.</param>
        /// <returns>The modifier action side descriptor.</returns>
        IProgramModifierActionSideDescriptor CreateActionSideDescriptor(ActionSide modifierActionSide, bool isCrosOverrideSupported);
    }
}
