/*
 * Describes how one program modifier type is configured: the generic argument is captured as a
 * Type, together with a reset mode, an override behaviour and a set of dependent items that can
 * nest into a tree. One constructor takes the dependents as a params array. The other takes no
 * dependents and defaults the override behaviour to None. Both constructors check the enum
 * arguments through Guard.ArgumentIsDefined.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration
{
    public sealed class ProgramModifierConfigurationItem<TProgramModifier> : IProgramModifierConfigurationItem
        where TProgramModifier : class, IProgramModifier
    {
        #region Fields

        private readonly Type _programModifier;
        private readonly ProgramModifierResetMode _resetMode;
        private readonly ProgramModifierOverrideBehaviour _overrideBehaviour;
        private readonly IEnumerable<IProgramModifierConfigurationItem> _dependentModifierConfigurationItems;

        #endregion

        #region Constructors

        public ProgramModifierConfigurationItem(ProgramModifierResetMode resetMode,
            ProgramModifierOverrideBehaviour overrideBehaviour, params IProgramModifierConfigurationItem[] dependentModifierConfigurationItems)
        {
            // Captures the generic argument as a Type so code that only holds the non-generic
            // interface can still tell which modifier type the item configures.
            _programModifier = typeof(TProgramModifier);
            _resetMode = Guard.ArgumentIsDefined(resetMode, "resetMode");
            _overrideBehaviour = Guard.ArgumentIsDefined(overrideBehaviour, "overrideBehaviour");
            // A call without extra arguments passes an empty array here, not null. An explicit
            // null array is still rejected by Guard.
            _dependentModifierConfigurationItems = Guard.ArgumentNotNull(dependentModifierConfigurationItems, "dependentModifierConfigurationItems");
        }

        /// <summary>
        /// Calls with one or two arguments bind to this constructor rather than the params one,
        /// because C# prefers a normal-form match over a params expansion. Only calls that list
        /// dependents reach the first constructor.
        /// </summary>
        public ProgramModifierConfigurationItem(ProgramModifierResetMode resetMode,
            ProgramModifierOverrideBehaviour overrideBehaviour = ProgramModifierOverrideBehaviour.None)
        {
            _programModifier = typeof(TProgramModifier);
            _resetMode = Guard.ArgumentIsDefined(resetMode, "resetMode");
            _overrideBehaviour = Guard.ArgumentIsDefined(overrideBehaviour, "overrideBehaviour");
            _dependentModifierConfigurationItems = Enumerable.Empty<IProgramModifierConfigurationItem>();
        }

        #endregion

        #region IProgramModifierConfigurationItem Members

        public Type ProgramModifierType
        {
            get { return _programModifier; }
        }

        public ProgramModifierResetMode ResetMode
        {
            get { return _resetMode; }
        }

        public ProgramModifierOverrideBehaviour OverrideBehaviour
        {
            get { return _overrideBehaviour; }
        }

        public IEnumerable<IProgramModifierConfigurationItem> DependentProgramModifierConfigurationItems
        {
            get { return _dependentModifierConfigurationItems; }
        }

        #endregion
    }
}
