using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly
{
    /// <summary>
    /// Describes a factory which creates program modifier independed on a specific norlebex instrument instance feature.
    /// </summary>
    public interface ISingleSideOnlyProgramModifierFactory<out TProgramModifier> : ISingleProgramModifierFactory<TProgramModifier> 
        where TProgramModifier : IProgramModifier
    {
        /// <summary>
        /// Creates a program modifier independed from the <see cref="Norlebex.MobileApps.Model.Common.Side">side</see>.
        /// </summary>
        /// <param name="actionSideDescriptor">The <see cref="IProgramModifierActionSideDescriptor">action side descriptor</see>.</param>
        /// <returns>A new program modifier.</returns>
        TProgramModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor);
    }
}
