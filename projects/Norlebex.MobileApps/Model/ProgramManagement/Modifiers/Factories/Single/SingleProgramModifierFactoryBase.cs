/*
 * Base for a single factory tied to one modifier interface and one concrete class. It holds a
 * required null instance that acts as the "nothing created" sentinel. It reports the interface
 * type as ProgramModifierType, which collections use for lookup and the uniqueness check. Binaural
 * inputs are screened before the protected overload runs.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single
{
    public abstract class SingleProgramModifierFactoryBase<TProgramModifierConcrete, TProgramModifierInterface> : ISingleProgramModifierFactory<TProgramModifierInterface> 
        where TProgramModifierConcrete : class, TProgramModifierInterface
        where TProgramModifierInterface : class, IProgramModifier
    {
        private readonly TProgramModifierInterface _nullInstance;

        /// <summary>
        /// Derived classes implement the combination here. It is reached only with two non-null,
        /// non-sentinel instances of the concrete class.
        /// </summary>
        protected abstract TProgramModifierInterface CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, TProgramModifierConcrete left, TProgramModifierConcrete right);

        protected SingleProgramModifierFactoryBase(TProgramModifierInterface nullInstance)
        {
            _nullInstance = Guard.ArgumentNotNull(nullInstance, "nullInstance");
        }

        public TProgramModifierInterface CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IProgramModifier left, IProgramModifier right)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
            Guard.ArgumentNotNull(left, "left");
            Guard.ArgumentNotNull(right, "right");

            // The `as` casts turn a modifier of another class into null. That yields the sentinel,
            // which tells a collection this factory does not fit the pair.
            TProgramModifierConcrete l = left as TProgramModifierConcrete;
            TProgramModifierConcrete r = right as TProgramModifierConcrete;
            if (l == null || r == null)
            {
                return NullProgramModifier;
            }

            // Reference comparison: if either side is the null instance, the pair cannot be
            // combined.
            if (l == NullProgramModifier || r == NullProgramModifier)
            {
                return NullProgramModifier;
            }

            return CreateBinauralProgramModifier(actionSideDescriptor, l, r);
        }

        public TProgramModifierInterface NullProgramModifier
        {
            get { return _nullInstance; }
        }

        /// <summary>
        /// The interface type is reported, not the concrete class, so two factories for the same
        /// interface are rejected as duplicates by a collection factory.
        /// </summary>
        public Type ProgramModifierType { get { return typeof(TProgramModifierInterface); } }
    }
}
