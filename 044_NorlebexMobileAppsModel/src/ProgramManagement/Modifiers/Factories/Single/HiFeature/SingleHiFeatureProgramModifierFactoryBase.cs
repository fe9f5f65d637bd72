/*
 * Gives single-feature modifier factories a common entry point that accepts any feature but builds
 * a modifier only when the feature is of type THiFeature. Subclasses pass their null modifier to
 * the base constructor and implement CreateModifier for the typed feature. CreateProgramModifier
 * does the type test and chooses between them.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature
{
    public abstract class SingleHiFeatureProgramModifierFactoryBase<TProgramModifierConcrete, TProgramModifierInterface, THiFeature> : SingleProgramModifierFactoryBase<TProgramModifierConcrete, TProgramModifierInterface> 
        where TProgramModifierConcrete : class, TProgramModifierInterface
        where TProgramModifierInterface : class, IProgramModifier
        where THiFeature : class, IHiFeature
    {
        #region methods

        protected abstract TProgramModifierInterface CreateModifier(
            IProgramModifierActionSideDescriptor actionSideDescriptor, 
            THiFeature feature);

        #endregion

        #region construction and disposing

        protected SingleHiFeatureProgramModifierFactoryBase(TProgramModifierInterface nullInstance)
            : base(nullInstance)
        {
        }

        #endregion

        #region program modifier creation

        public TProgramModifierInterface CreateProgramModifier(
            IProgramModifierActionSideDescriptor actionSideDescriptor, IHiFeature hiFeature)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
            Guard.ArgumentNotNull(hiFeature, "hiFeature");

            // For a feature of another type the as cast yields null and NullProgramModifier is
            // returned, which the collection factory then filters out. CreateModifier never
            // receives a feature of the wrong type.
            var concreteTypedFeature = hiFeature as THiFeature;
            return concreteTypedFeature == null
                ? NullProgramModifier 
                : CreateModifier(actionSideDescriptor, concreteTypedFeature);
        }

        #endregion
    }
}
