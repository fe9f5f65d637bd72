/*
 * Builds modifiers whose creation needs only an action side. Each matched single factory produces
 * exactly one modifier per configuration item. The base class does the factory lookup, builds the
 * side descriptor, drops items that yield the null instance, and wraps the rest with their
 * configuration items.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.SideOnly
{
    public sealed class SideOnlyProgramModifierCollectionFactory : ProgramModifierCollectionFactoryBase<ISingleSideOnlyProgramModifierFactory<IProgramModifier>>,
                                                                   ISideOnlyProgramModifierCollectionFactory
    {
        public SideOnlyProgramModifierCollectionFactory(IEnumerable<ISingleSideOnlyProgramModifierFactory<IProgramModifier>> factories, 
                                                        IProgramModifierActionSideDescriptorFactory modifierActionSideDescriptorFactory) 
            : base(factories, modifierActionSideDescriptorFactory)
        {
        }

        public IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(IEnumerable<IProgramModifierConfigurationItem> programModifierConfigurationItems, Side side)
        {
            // Side is validated here and again by the base method. An undefined value fails before
            // any item is read.
            Guard.ArgumentIsDefined(side, "side");
            // The method group resolves to the private overload, because only its signature
            // matches the base delegate of factory and descriptor.
            return CreateProgramModifiers(programModifierConfigurationItems,
                                          side,
                                          CreateProgramModifiers);
        }

        private IEnumerable<IProgramModifier> CreateProgramModifiers(ISingleSideOnlyProgramModifierFactory<IProgramModifier> factory, IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            // A one-element list fits the base delegate shape. If this single modifier is the
            // factory's null instance, the base's All check drops the item.
            return new List<IProgramModifier> { factory.CreateProgramModifier(actionSideDescriptor) };
        }
    }
}
