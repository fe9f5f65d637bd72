/*
 * Builds an action side descriptor from a modifier side and whether the Cros override is
 * supported.
 */
using Norlebex.MobileApps.Core.Audiological.Shared.Common;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors
{
    public interface IProgramModifierActionSideDescriptorFactory
    {
        IProgramModifierActionSideDescriptor CreateActionSideDescriptor(ActionSide modifierActionSide, bool isCrosOverrideSupported);
    }
}
