namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors
{
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Model.Common;
    using Norlebex.MobileApps.Model.Fitting;

    /// <summary>
    /// Factory that creates per program instance a specific implementation of <see cref="IProgramModifierActionSideDescriptor"/>.
    /// </summary>
    public sealed class ProgramModifierActionSideDescriptorFactory : IProgramModifierActionSideDescriptorFactory
    {
        #region Private Fields

        private readonly IFittingDataManager _fittingDataManager;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramModifierActionSideDescriptorFactory"/> class.
        /// </summary>
        /// <param name="fittingDataManager">The fitting data manager. Cannot be <c>null</c>.</param>
        public ProgramModifierActionSideDescriptorFactory(IFittingDataManager fittingDataManager)
        {
            _fittingDataManager = Guard.ArgumentNotNull(fittingDataManager, "fittingDataManager");
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the program modifier action side descriptor.
        /// </summary>
        /// <param name="modifierActionSide">The execution action side.</param>
        /// <param name="isCrosOverrideSupported">if set to <c>true</c> [is cros override supported].</param>
        /// <returns>
        /// New <see cref="IProgramModifierActionSideDescriptor"/> instance.
        /// </returns>
        public IProgramModifierActionSideDescriptor CreateActionSideDescriptor(ActionSide modifierActionSide, bool isCrosOverrideSupported)
        {
            // The execution side is redirected to the cros side only when the program supports the
            // override and the fitting is BiCros. In every other case, for example Bi-Cros without
            // override support, the execution side stays equal to the modifier side.
            if (isCrosOverrideSupported && _fittingDataManager.FittingDescription.HiAssignmentType == HiAssignmentType.BiCros)
            {
                // The modifier's own side is kept for describing it, while its action is sent to
                // the cros side.
                return new ProgramModifierActionSideDescriptor(modifierActionSide, ActionSide.Cros);
            }

            return new ProgramModifierActionSideDescriptor(modifierActionSide);
        }

        #endregion //Public Methods
    }
}
