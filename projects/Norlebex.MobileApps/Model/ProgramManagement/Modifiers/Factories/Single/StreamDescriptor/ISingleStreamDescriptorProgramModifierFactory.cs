using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.StreamDescriptor
{
    /// <summary>
    /// Describes a factor which creates a program modifier with a given StreamDescriptor.
    /// </summary>
    public interface ISingleStreamDescriptorProgramModifierFactory<out TProgramModifier> : ISingleProgramModifierFactory<TProgramModifier>
        where TProgramModifier : IProgramModifier
    {
        /// <summary>
        /// Creates a program modifier with a given <see cref="IStreamDescriptor"/>.
        /// </summary>
        /// <param name="actionSideDescriptor">The <see cref="IProgramModifierActionSideDescriptor">action side descriptor</see>.</param>
        /// <param name="streamDescriptor">The corresponding <see cref="IStreamDescriptor"/>.</param>
        /// <returns>The new program modifier.</returns>
        TProgramModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IStreamDescriptor streamDescriptor);
    }
}
