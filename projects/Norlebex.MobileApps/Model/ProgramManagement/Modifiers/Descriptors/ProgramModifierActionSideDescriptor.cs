namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors
{
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Model.Common;

    /// <summary>
    /// Describes the action side of a program modifier and the side on which it executes its action.
    /// </summary>
    public sealed class ProgramModifierActionSideDescriptor : IProgramModifierActionSideDescriptor
    {
        #region Private Fields

        private readonly ActionSide _modifierActionSide;

        private readonly ActionSide _executionActionSide;

        #endregion //Private Fields

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramModifierActionSideDescriptor"/> class.
        /// </summary>
        /// <param name="modifierActionSide">The modifier action side.</param>
        public ProgramModifierActionSideDescriptor(ActionSide modifierActionSide)
        {
            _modifierActionSide = Guard.ArgumentIsDefined(modifierActionSide, "modifierActionSide");
            // Without a cros-specific side, the action executes on the same side that the modifier
            // describes.
            _executionActionSide = _modifierActionSide;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramModifierActionSideDescriptor"/> class.
        /// </summary>
        /// <param name="modifierActionSide">The modifier action side.</param>
        /// <param name="crosActionSide">The cros affected side by program modifier.</param>
        public ProgramModifierActionSideDescriptor(ActionSide modifierActionSide, ActionSide crosActionSide)
        {
            _modifierActionSide = Guard.ArgumentIsDefined(modifierActionSide, "modifierActionSide");
            // Both sides are validated separately; the execution side may differ from the modifier
            // side.
            _executionActionSide = Guard.ArgumentIsDefined(crosActionSide, "crosActionSide");
        }

        #endregion //Constructors and Destructors

        #region Public Properties

        /// <summary>
        /// Gets the modifier action side.
        /// Represents the action side of the program modifier.
        /// </summary>
        /// <value>
        /// The modifier action side.
        /// </value>
        public ActionSide ModifierActionSide
        {
            get
            {
                return _modifierActionSide;
            }
        }

        /// <summary>
        /// Gets the execution action side.
        /// It represents to which side the program modifier needs to execute its action.
        /// </summary>
        /// <value>
        /// Execution action side.
        /// </value>
        public ActionSide ExecutionActionSide
        {
            get
            {
                return _executionActionSide;
            }
        }

        #endregion //Public Properties
    }
}
