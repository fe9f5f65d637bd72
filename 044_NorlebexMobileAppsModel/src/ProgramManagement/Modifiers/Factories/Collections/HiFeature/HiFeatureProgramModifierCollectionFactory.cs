/*
 * Builds program modifiers from a hearing instrument's features. It uses a set of single-feature
 * factories, which it hands to the base class together with an action-side descriptor factory. The
 * public method checks its feature and side arguments and then defers to the base overload. It
 * passes a callback that, for one factory and descriptor, asks that factory for a modifier per
 * feature.
 */
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.HiFeature
{
    public sealed class HiFeatureProgramModifierCollectionFactory : 
        ProgramModifierCollectionFactoryBase<ISingleHiFeatureProgramModifierFactory<IProgramModifier>>, 
        IHiFeatureProgramModifierCollectionFactory
    {
        public HiFeatureProgramModifierCollectionFactory(
            IEnumerable<ISingleHiFeatureProgramModifierFactory<IProgramModifier>> factories,
            IProgramModifierActionSideDescriptorFactory modifierActionSideDescriptorFactory)
            : base(factories, modifierActionSideDescriptorFactory)
        {
        }

        public IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(
            IEnumerable<IProgramModifierConfigurationItem> programModifierConfigurationItems,
            Side side,
            IEnumerable<IHiFeature> hiFeatures)
        {
            Guard.ArgumentNotNull(hiFeatures, "hiFeatures");
            Guard.ArgumentIsDefined(side, "side");

            return CreateProgramModifiers(
                programModifierConfigurationItems,
                side,
                (f, d) => CreateProgramModifiers(f, d, hiFeatures));
        }

        private IEnumerable<IProgramModifier> CreateProgramModifiers(
            ISingleHiFeatureProgramModifierFactory<IProgramModifier> factory,
            IProgramModifierActionSideDescriptor actionSideDescriptor,
            IEnumerable<IHiFeature> hiFeatures)
        {
            // The query is deferred: Any() below runs it until the first match, and every later
            // enumeration by the caller runs it again, calling CreateProgramModifier once per
            // feature each time. Results equal to the factory's NullProgramModifier are dropped.
            var programModifiers = 
                from feature in hiFeatures
                select factory.CreateProgramModifier(actionSideDescriptor, feature)
                into programModifier
                where programModifier != factory.NullProgramModifier
                select programModifier;

            // The result is never empty. With features [A, B] where the factory handles only B, it
            // yields [modifier for B]. When the factory handles none, it yields a one-item list
            // holding NullProgramModifier.
            return programModifiers.Any() ? programModifiers : new List<IProgramModifier>(new[] { factory.NullProgramModifier });
        }
    }
}
