/*
 * Builds modifiers whose creation needs an action side and a stream descriptor. The same stream
 * descriptor is passed to every matched single factory, one modifier per configuration item.
 * Lookup, side descriptors, null-instance filtering and wrapping come from the base class.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.StreamDescriptor;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.StreamDescriptor
{
    public sealed class StreamDescriptorProgramModifierCollectionFactory : ProgramModifierCollectionFactoryBase<ISingleStreamDescriptorProgramModifierFactory<IProgramModifier>>,
                                                                            IStreamDescriptorProgramModifierCollectionFactory
    {
        public StreamDescriptorProgramModifierCollectionFactory(IEnumerable<ISingleStreamDescriptorProgramModifierFactory<IProgramModifier>> factories, 
                                                                IProgramModifierActionSideDescriptorFactory modifierActionSideDescriptorFactory)
            : base(factories, modifierActionSideDescriptorFactory)
        {
        }

        public IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(IEnumerable<IProgramModifierConfigurationItem> programModifierConfigurationItems, Side side, IStreamDescriptor streamDescriptor)
        {
            // The stream descriptor is checked up front, so a null one throws even when the item
            // list is empty.
            Guard.ArgumentNotNull(streamDescriptor, "streamDescriptor");
            Guard.ArgumentIsDefined(side, "side");

            // The lambda captures streamDescriptor and adapts the three-argument overload to the
            // base's two-argument delegate. Each item's factory receives the same descriptor.
            return CreateProgramModifiers(programModifierConfigurationItems,
                                          side,
                                          (f, d) => CreateProgramModifiers(f, d, streamDescriptor));
        }

        private IEnumerable<IProgramModifier> CreateProgramModifiers(ISingleStreamDescriptorProgramModifierFactory<IProgramModifier> factory, 
                                                                     IProgramModifierActionSideDescriptor actionSideDescriptor, 
                                                                     IStreamDescriptor streamDescriptor)
        {
            // A one-element list fits the base delegate. A null-instance result makes the base
            // discard the item.
            return new List<IProgramModifier> { factory.CreateProgramModifier(actionSideDescriptor, streamDescriptor) };
        }
    }
}
