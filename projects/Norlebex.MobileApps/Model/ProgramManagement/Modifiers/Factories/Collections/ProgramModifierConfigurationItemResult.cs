/*
 * An immutable pair of a created program modifier and the configuration item it came from. Both
 * are required to be non-null at construction, so every result carries a real modifier and its
 * item. Collection factories return these so that later binaural pairing can read the item's reset
 * mode and override behaviour.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections
{
    public sealed class ProgramModifierConfigurationItemResult : IProgramModifierConfigurationItemResult
    {
        private readonly IProgramModifierConfigurationItem _programModifierConfigurationItem;
        private readonly IProgramModifier _programModifier;

        public ProgramModifierConfigurationItemResult(IProgramModifierConfigurationItem programModifierConfigurationItem, IProgramModifier programModifier)
        {
            _programModifierConfigurationItem = Guard.ArgumentNotNull(programModifierConfigurationItem, "programModifierConfigurationItem");
            _programModifier = Guard.ArgumentNotNull(programModifier, "programModifier");
        }

        public IProgramModifierConfigurationItem ProgramModifierConfigurationItem
        {
            get { return _programModifierConfigurationItem; }
        }

        public IProgramModifier ProgramModifier
        {
            get { return _programModifier; }
        }
    }
}
