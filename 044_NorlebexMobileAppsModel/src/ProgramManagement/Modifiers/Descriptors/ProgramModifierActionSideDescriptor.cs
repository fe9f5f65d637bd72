using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors
{
    /// <summary>
    /// The ProgramModifierActionSideDescriptor holds two parameters:
    /// 1. ModifierActionSide: This is to inform which ear (left, right or simultaneous) the actions is triggered from.
    /// In other words, the 'derived action side' of the modifier.
    /// 2. ExecutionActionSide: This is the preferred action side which the actions should be executed on.
    /// In other words, the 'preferred action side' of the modifier.
    /// </summary>
    /// <see cref="IProgramModifierActionSideDescriptor"/>
    public sealed class ProgramModifierActionSideDescriptor : IProgramModifierActionSideDescriptor
    {
        /// <summary>
        /// Side the action is triggered from.
        /// </summary>
        private readonly ActionSide _modifierActionSide;
        /// <summary>
        /// Side the action is executed on, equal to the triggering side unless a cros side is
        /// given.
        /// </summary>
        private readonly ActionSide _executionActionSide;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramModifierActionSideDescriptor"/> class.
        /// </summary>
        /// <param name="modifierActionSide">IS of the manager.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Thrown if one or more parameters are out of allowable ranges.</exception>
        public ProgramModifierActionSideDescriptor(ActionSide modifierActionSide)
        {
            // Rejects values that are not defined members of the enumeration.
            _modifierActionSide = Guard.ArgumentIsDefined(modifierActionSide, nameof(modifierActionSide));
            // Without a cros side, execution happens on the same side the action came from.
            _executionActionSide = _modifierActionSide;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramModifierActionSideDescriptor" /> class.
        /// </summary>
        /// <param name="modifierActionSide">IS of the manager.</param>
        /// <param name="crosActionSide">The ear side of the cros part.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Thrown if one or more parameters are out of allowable ranges.</exception>
        public ProgramModifierActionSideDescriptor(ActionSide modifierActionSide, ActionSide crosActionSide)
        {
            _modifierActionSide = Guard.ArgumentIsDefined(modifierActionSide, nameof(modifierActionSide));
            // Both sides are checked separately, so either one can be the cause of the range
            // error.
            _executionActionSide = Guard.ArgumentIsDefined(crosActionSide, nameof(crosActionSide));
        }

        /// <see cref="IProgramModifierActionSideDescriptor.ModifierActionSide" />
        public ActionSide ModifierActionSide => _modifierActionSide;

        /// <see cref="IProgramModifierActionSideDescriptor.ExecutionActionSide" />
        public ActionSide ExecutionActionSide => _executionActionSide;
    }
}
