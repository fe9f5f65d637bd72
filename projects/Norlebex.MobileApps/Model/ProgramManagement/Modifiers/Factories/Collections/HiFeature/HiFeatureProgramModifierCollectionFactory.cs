/*
 * Builds program modifiers from HI features. The public method checks its arguments, then passes
 * the base class a callback that closes over the feature list. For a given single-feature factory
 * and action side descriptor, that callback offers each feature to the factory. It drops results
 * that are the factory's NullProgramModifier by reference, and when nothing remains it returns a
 * one-element list holding that null modifier.
 */
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature;


namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.HiFeature
{
    public sealed class HiFeatureProgramModifierCollectionFactory : ProgramModifierCollectionFactoryBase<ISingleHiFeatureProgramModifierFactory<IProgramModifier>>, IHiFeatureProgramModifierCollectionFactory
    {
        #region Constructors

        public HiFeatureProgramModifierCollectionFactory(IEnumerable<ISingleHiFeatureProgramModifierFactory<IProgramModifier>> factories, IProgramModifierActionSideDescriptorFactory modifierActionSideDescriptorFactory) : base(factories, modifierActionSideDescriptorFactory)
        {
        }

        #endregion

        #region IHiFeatureProgramModifierCollectionFactory Members

        public IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(IEnumerable<IProgramModifierConfigurationItem> programModifierConfigurationItems, Side side, IEnumerable<IHiFeature> hiFeatures)
        {
            Guard.ArgumentNotNull(hiFeatures, "hiFeatures");
            Guard.ArgumentIsDefined(side, "side");

            // The lambda adapts the private three-argument overload to the base's two-argument
            // callback by capturing hiFeatures.
            return base.CreateProgramModifiers(programModifierConfigurationItems, side,
                (f, d) => CreateProgramModifiers(f, d, hiFeatures));
        }

        #endregion

        #region Methods

        private IEnumerable<IProgramModifier> CreateProgramModifiers(ISingleHiFeatureProgramModifierFactory<IProgramModifier> factory,
            IProgramModifierActionSideDescriptor actionSideDescriptor, IEnumerable<IHiFeature> hiFeatures)
        {
            // The query is deferred: Any() enumerates it once, and each later enumeration of the
            // returned sequence calls CreateProgramModifier again for each feature, producing
            // fresh modifier objects.
            var programModifiers = hiFeatures
                .Select(hiFeature => factory.CreateProgramModifier(actionSideDescriptor, hiFeature))
                .Where(programModifier => !ReferenceEquals(programModifier, factory.NullProgramModifier))
                ;

            // Example: with three features, of which only one is of the type the factory handles,
            // one modifier is returned. With none of that type, the result is the single null
            // modifier.
            if (programModifiers.Any())
            {
                return programModifiers;
            }

            return new List<IProgramModifier> { factory.NullProgramModifier };
        }

        #endregion
    }
}
