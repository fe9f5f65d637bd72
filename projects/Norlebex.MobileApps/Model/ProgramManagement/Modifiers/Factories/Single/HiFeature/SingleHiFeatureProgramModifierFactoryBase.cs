/*
 * Base class for factories that turn one concrete HI feature type into a program modifier.
 * CreateProgramModifier checks both arguments and casts the feature with as. Features of any other
 * type yield NullProgramModifier, and matching ones go to the subclass's CreateModifier. The
 * collection factory drops results equal to NullProgramModifier by reference, so unmatched
 * features contribute nothing there.
 */
using System;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature
{
    public abstract class SingleHiFeatureProgramModifierFactoryBase<TProgramModifierConcrete, TProgramModifierInterface, THiFeature> : 
        SingleProgramModifierFactoryBase<TProgramModifierConcrete, TProgramModifierInterface>
        where TProgramModifierConcrete : class, TProgramModifierInterface
        where TProgramModifierInterface : class, IProgramModifier
        where THiFeature : class, IHiFeature
    {
        #region Constructors

        /// <summary>
        /// The instance is handed to the base class, and CreateProgramModifier returns the
        /// NullProgramModifier for features of another type, so subclasses must supply the object
        /// callers compare against.
        /// </summary>
        protected SingleHiFeatureProgramModifierFactoryBase(TProgramModifierInterface nullInstance) : base(nullInstance)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Receives a feature that has already been cast and is never null; features of other types
        /// never reach this method.
        /// </summary>
        protected abstract TProgramModifierInterface CreateModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, THiFeature feature);

        #endregion

        #region ISingleHiFeatureProgramModifierFactory<IProgramModifier> Members

        public TProgramModifierInterface CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IHiFeature hiFeature)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
            Guard.ArgumentNotNull(hiFeature, "hiFeature");

            // Null features are rejected by the guard above, so a null result here can only mean
            // the feature is not a THiFeature.
            var feature = (hiFeature as THiFeature);

            if (feature == null)
            {
                return NullProgramModifier;
            }

            return CreateModifier(actionSideDescriptor, feature);
        }

        #endregion
    }
}
