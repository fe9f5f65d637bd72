/*
 * Builds action-side descriptors for program modifiers from the current fitting data. When the
 * caller supports a cros override and the fitting's HiAssignmentType is Cros, actions execute on
 * the right side; otherwise they execute on the side they come from.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors
{
    public sealed class ProgramModifierActionSideDescriptorFactory : IProgramModifierActionSideDescriptorFactory
    {
        private readonly IFittingDataManager _fittingDataManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramModifierActionSideDescriptorFactory" /> class.
        /// </summary>
        /// <param name="fittingDataManager">The Fitting data provider.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Thrown if the fitting description is null.</exception>
        public ProgramModifierActionSideDescriptorFactory(IFittingDataManager fittingDataManager)
        {
            _fittingDataManager = Guard.ArgumentNotNull(fittingDataManager, nameof(fittingDataManager));
        }

        /// <see cref="IProgramModifierActionSideDescriptorFactory.CreateActionSideDescriptor" />
        public IProgramModifierActionSideDescriptor CreateActionSideDescriptor(ActionSide modifierActionSide, bool isCrosOverrideSupported)
        {
            // The fitting description is read on every call, so each descriptor reflects the
            // fitting data at the moment it is created.
            var hiAssignmentType = _fittingDataManager.FittingDescription.HiAssignmentType;
            if (isCrosOverrideSupported && hiAssignmentType == HiAssignmentType.Cros)
            {
                // Both conditions must hold: for example, Left with the override supported and a
                // Cros assignment gives modifier side Left and execution side Right.
                return new ProgramModifierActionSideDescriptor(modifierActionSide, ActionSide.Right);
            }

            // The one-argument constructor copies the modifier side into the execution side, so
            // Left gives Left for both.
            return new ProgramModifierActionSideDescriptor(modifierActionSide);
        }
    }
}
