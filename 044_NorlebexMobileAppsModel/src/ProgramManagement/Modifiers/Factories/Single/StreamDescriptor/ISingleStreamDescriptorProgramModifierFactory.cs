/*
 * Single-modifier factory whose modifier is built from the action side descriptor and a stream
 * descriptor.
 */
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.StreamDescriptor
{
    /// <summary>
    /// Covariant in TProgramModifier, so factories of different modifier types can share one
    /// collection typed on IProgramModifier.
    /// </summary>
    public interface
        ISingleStreamDescriptorProgramModifierFactory<out TProgramModifier> :
            ISingleProgramModifierFactory<TProgramModifier> where TProgramModifier : IProgramModifier
    {
        TProgramModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor,
                                               IStreamDescriptor streamDescriptor);
    }
}
