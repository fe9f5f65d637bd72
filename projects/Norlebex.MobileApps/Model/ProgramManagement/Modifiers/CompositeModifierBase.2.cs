#region Usings

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common.Modifiers;

#endregion

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// Composite modifier base
    /// </summary>
    /// <typeparam name="TModifierOne">Type of the first modifier.</typeparam>
    /// <typeparam name="TModifierTwo">Type of the second modifier.</typeparam>
    public class CompositeModifierBase<TModifierOne, TModifierTwo> : CompositeModifierBase
        where TModifierOne : class, IModifier
        where TModifierTwo : class, IModifier
    {
         #region Private Fields

        /// <summary>
        /// This typed copy of the first modifier is kept alongside the untyped list in the base
        /// class. Derived classes read it without casting.
        /// </summary>
        private readonly TModifierOne _modifierOne;
        private readonly TModifierTwo _modifierTwo;

        #endregion

        #region CTOR

        /// <summary>
        /// Empty constructor for deriving classes which may utilize their own constructor with typed modifiers.
        /// </summary>
        protected CompositeModifierBase()           
        {
        }

        /// <summary>
        /// Constructor with modifiers to compose from.
        /// </summary>
        /// <param name="modifierOne">Modifier One.</param>
        /// <param name="modifierTwo">Modifier Two.</param>
        public CompositeModifierBase(TModifierOne modifierOne, TModifierTwo modifierTwo)
            : base(modifierOne, modifierTwo)
        {
            // The base constructor has already rejected null modifiers, so this guard only
            // re-checks and keeps the typed reference.
            _modifierOne = Guard.ArgumentNotNull(modifierOne, "modifierOne");
            _modifierTwo = Guard.ArgumentNotNull(modifierTwo, "modifierTwo");
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Modifier One
        /// </summary>
        protected TModifierOne ModifierOne
        {
            // This is null for instances built with the parameterless constructor, which null
            // instances use.
            get { return _modifierOne; }
        }

        /// <summary>
        /// Modifier Two
        /// </summary>
        protected TModifierTwo ModifierTwo
        {
            get { return _modifierTwo; }
        }

        #endregion
    }
}
