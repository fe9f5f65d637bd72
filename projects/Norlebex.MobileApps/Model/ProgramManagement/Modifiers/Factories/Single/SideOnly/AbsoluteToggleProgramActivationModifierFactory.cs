using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Toggle;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly
{
    /// <summary>
    /// Absolute toggle program modifier factory. This factory may create side only program modifiers.
    /// </summary>
    /// <seealso cref="SingleProgramModifierFactoryBase{AbsoluteToggleProgramActivationModifier,IAbsoluteToggleProgramActivationModifier}" />
    /// <seealso cref="ISingleSideOnlyProgramModifierFactory{IAbsoluteToggleProgramActivationModifier}" />
    public sealed class AbsoluteToggleProgramActivationModifierFactory : SingleProgramModifierFactoryBase<AbsoluteToggleProgramActivationModifier, IAbsoluteToggleProgramActivationModifier>, ISingleSideOnlyProgramModifierFactory<IAbsoluteToggleProgramActivationModifier>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AbsoluteToggleProgramActivationModifierFactory" /> class.
        /// </summary>
        /// <param name="programRelay">The program relay.</param>
        /// <exception cref="System.ArgumentNullException">programRelay.</exception>
        public AbsoluteToggleProgramActivationModifierFactory(IUserActionToggleProgramControlRelay programRelay)
            : base(AbsoluteToggleProgramActivationModifier.NullInstance)
        {
            // One relay is shared by all modifiers this factory creates. A null relay fails here
            // instead of later, when the first modifier is created.
            _programRelay = Guard.ArgumentNotNull(programRelay, nameof(programRelay));
        }

        #region Public API

        /// <summary>
        /// Creates the program modifier.
        /// </summary>
        /// <param name="actionSideDescriptor">The action side descriptor.</param>
        /// <returns>A new absolute toggle program modifier.</returns>
        /// <exception cref="System.ArgumentNullException">actionSideDescriptor.</exception>
        public IAbsoluteToggleProgramActivationModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            // Validated here because the private creation helper does not check it.
            Guard.ArgumentNotNull(actionSideDescriptor, nameof(actionSideDescriptor));
            // Each call returns a new modifier instance. Nothing is cached per side.
            return CreateAbsoluteToggleProgramActivationModifier(actionSideDescriptor);
        }

        /// <summary>
        /// Creates the special binaural program modifier.
        /// </summary>
        /// <param name="actionSideDescriptor">The action side descriptor.</param>
        /// <param name="left">The modifier for the left side.</param>
        /// <param name="right">The modifier for the right side.</param>
        /// <returns>A special modifier implementation.</returns>
        protected override IAbsoluteToggleProgramActivationModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor,
                                                                                                  AbsoluteToggleProgramActivationModifier left,
                                                                                                  AbsoluteToggleProgramActivationModifier right)
        {
            // A single absolute toggle modifier is built for the descriptor's side, through the
            // same helper as CreateProgramModifier.
            return CreateAbsoluteToggleProgramActivationModifier(actionSideDescriptor);
        }
        #endregion Public API

        /// <summary>
        /// Single construction point, so every modifier from this factory uses the factory's relay.
        /// </summary>
        private IAbsoluteToggleProgramActivationModifier CreateAbsoluteToggleProgramActivationModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            return new AbsoluteToggleProgramActivationModifier(actionSideDescriptor, _programRelay);
        }

        #region Instance Data
        private readonly IUserActionToggleProgramControlRelay _programRelay;
        #endregion Instance Data
    }
}
