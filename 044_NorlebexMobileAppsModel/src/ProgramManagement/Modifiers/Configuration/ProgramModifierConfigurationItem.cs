/*
 * Describes how one program modifier type, given as the generic argument, is configured: its reset
 * mode, its override behaviour and the configuration items that depend on it. Both constructors
 * record typeof(TProgramModifier) and pass the two enum values through Guard.ArgumentIsDefined.
 * They differ only in how the dependent items are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration
{
    public sealed class ProgramModifierConfigurationItem<TProgramModifier> : IProgramModifierConfigurationItem 
        where TProgramModifier : class, IProgramModifier
    {
        private readonly Type _programModifier;
        private readonly ProgramModifierResetMode _resetMode;
        private readonly ProgramModifierOverrideBehaviour _overrideBehaviour;
        private readonly IEnumerable<IProgramModifierConfigurationItem> _dependentModifierConfigurationItems;

        /// <summary>
        /// A call with only the two enum arguments binds to the second constructor, because C#
        /// prefers a method that applies in normal form over the expanded form of a params method.
        /// So this constructor runs only when at least one dependent item or an explicit array is
        /// passed, and that array goes through Guard.ArgumentNotNull.
        /// </summary>
        public ProgramModifierConfigurationItem(
            ProgramModifierResetMode resetMode, 
            ProgramModifierOverrideBehaviour overrideBehaviour, 
            params IProgramModifierConfigurationItem[] dependentModifierConfigurationItems)
        {
            _programModifier = typeof(TProgramModifier);
            _resetMode = Guard.ArgumentIsDefined(resetMode, "resetMode");
            _overrideBehaviour = Guard.ArgumentIsDefined(overrideBehaviour, "overrideBehaviour");
            _dependentModifierConfigurationItems =
                Guard.ArgumentNotNull(dependentModifierConfigurationItems, "dependentModifierConfigurationItems");
        }

        public ProgramModifierConfigurationItem(
            ProgramModifierResetMode resetMode,
            ProgramModifierOverrideBehaviour overrideBehaviour)
        {
            _programModifier = typeof(TProgramModifier);
            _resetMode = Guard.ArgumentIsDefined(resetMode, "resetMode");
            _overrideBehaviour = Guard.ArgumentIsDefined(overrideBehaviour, "overrideBehaviour");
            // Stores an empty sequence rather than null, so callers can enumerate
            // DependentProgramModifierConfigurationItems without a check.
            _dependentModifierConfigurationItems = Enumerable.Empty<IProgramModifierConfigurationItem>();
        }

        public Type ProgramModifierType
        {
            get
            {
                return _programModifier;
            }
        }

        public ProgramModifierResetMode ResetMode
        {
            get
            {
                return _resetMode;
            }
        }

        public ProgramModifierOverrideBehaviour OverrideBehaviour
        {
            get
            {
                return _overrideBehaviour;
            }
        }

        public IEnumerable<IProgramModifierConfigurationItem> DependentProgramModifierConfigurationItems
        {
            get
            {
                return _dependentModifierConfigurationItems;
            }
        }
    }
}
